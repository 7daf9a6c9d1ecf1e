/*
 * Spawns four copies of a ball prefab at this object's position, launches them downward in a
 * sideways fan, and later stops them. Another script calls setFireAOEStage to move the stage
 * counter to 1. The next FixedUpdate spawns and pushes the balls, stage 2 counts about two
 * seconds, and stage 3 zeroes their velocities before the counter returns to idle. The fan goes
 * left when the player's getPlayerFaceTo() is true and right otherwise.
 */
using UnityEngine;

//火焰的范围攻击子弹，附着在FireAOEControl上
public class FireAOE : MonoBehaviour
{

    public Rigidbody2D fireAOEBall;

    //火球位置
    private Transform fireTransform;
    //动画阶段检测
    private int FireAOEStage = 0;
    /// <summary>
    /// Seconds spent in stage 2; it is reset to 0 once it passes 2, so the next cycle counts from
    /// zero.
    /// </summary>
    private float fireAOEAnimStopTime;//0是闲置，1是开始产生动画，2是循环动画，3是消失
    //生成子弹数组
    Rigidbody2D[] fireBalls;

    // Start is called before the first frame update
    void Start()
    {
        fireTransform = transform;
        
    }

    void FixedUpdate()
    {
        if (FireAOEStage == 0)
        {
            ;
        }
        else if (FireAOEStage == 1)
        {
            fireAOE();
            FireAOEStage = 2;
        }
        else if (FireAOEStage == 2)
        {
            // Time.deltaTime inside FixedUpdate is the fixed step, so with a 0.02 s step about a
            // hundred physics ticks pass before this exceeds 2.
            fireAOEAnimStopTime += 1 * Time.deltaTime;
            if (fireAOEAnimStopTime > 2)
            {
                FireAOEStage = 3;
                fireAOEAnimStopTime = 0;
            }
        }
        else if (FireAOEStage == 3)
        {
            //执行停止函数
            fireAOEStop(fireBalls[0], fireBalls[1], fireBalls[2], fireBalls[3]);
            FireAOEStage = 0;
        }
    }
    private void fireAOE()
    {
        fireBalls = instantiateFireBalls();

        //动画和选择子弹的方向同时进行
        if (GameObject.Find("Player").GetComponent<PlayerMovement>().getPlayerFaceTo())
        {
            // Each ball gets a single downward push of 120 to 131. Balls 1 to 3 also get a
            // sideways push of 40, 80 or 120, so the four land at increasing horizontal distance.
            fireBalls[0].AddForce(Vector2.down * 129);
            //生成4个子弹，产生球形范围

            fireBalls[1].AddForce(Vector2.down * 120);
            fireBalls[1].AddForce(Vector2.left * 40);
            //40
            fireBalls[2].AddForce(Vector2.down * 131);
            fireBalls[2].AddForce(Vector2.left * 80);
            //80

            fireBalls[3].AddForce(Vector2.down * 123);
            fireBalls[3].AddForce(Vector2.left * 120);
        }
        else
        {
            // Same fan mirrored to the right.
            fireBalls[0].AddForce(Vector2.down * 129);
            //生成4个子弹，产生球形范围

            fireBalls[1].AddForce(Vector2.down * 120);
            fireBalls[1].AddForce(Vector2.right * 40);
            //40
            fireBalls[2].AddForce(Vector2.down * 131);
            fireBalls[2].AddForce(Vector2.right * 80);
            //80

            fireBalls[3].AddForce(Vector2.down * 123);
            fireBalls[3].AddForce(Vector2.right * 120);
        }

    }




    private void fireAOEStop(Rigidbody2D aBall, Rigidbody2D bBall, Rigidbody2D cBall, Rigidbody2D dBall)
    {
        aBall.velocity = new Vector2(0, 0);
        bBall.velocity = new Vector2(0, 0);
        cBall.velocity = new Vector2(0, 0);
        dBall.velocity = new Vector2(0, 0);
        
    }

    /// <summary>
    /// Creates four clones at one position and rotation; the array order decides which ball gets
    /// which push in fireAOE.
    /// </summary>
    private Rigidbody2D[] instantiateFireBalls()
    {
        Rigidbody2D clone1;
        clone1 = Instantiate(fireAOEBall, fireTransform.position, fireTransform.rotation);

        Rigidbody2D clone2;
        clone2 = Instantiate(fireAOEBall, fireTransform.position, fireTransform.rotation);

        Rigidbody2D clone3;
        clone3 = Instantiate(fireAOEBall, fireTransform.position, fireTransform.rotation);

        Rigidbody2D clone4;
        clone4 = Instantiate(fireAOEBall, fireTransform.position, fireTransform.rotation);

        Rigidbody2D[] clones = { clone1, clone2, clone3, clone4 };

        return clones;
    }
    //hp=0改变动画状态
    public void setFireAOEStage()
    {
        // Takes effect on the next FixedUpdate. Calling it mid-cycle restarts at stage 1, spawns a
        // new set and replaces fireBalls.
        FireAOEStage = 1;
    }
}
