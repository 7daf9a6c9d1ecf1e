/*
 * Moves the player and sets their facing from the cross-platform input axes each frame. Walking is
 * blocked while HP is zero or less, while PlayerHealth reports a heal or hurt, or while
 * PlayerAttack reports any attack or area attack in progress; otherwise any nonzero axis walks.
 * The walk flag and axis values feed the Animator, and the sprite is mirrored by flipping
 * localScale.x whenever horizontal input or the A and D keys change direction.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerMovement : MonoBehaviour {

    public float walkingspeed = 2.5f;       //行走速度
    private Animator animator;              //动画状态机
    private bool isWalking;                 //是否正在走路
    private bool isWalking2;

    public enum PlayerFaceTo {              //左右朝向
        LEFT,
        RIGHT
    }
    /// <summary>
    /// Tracks the current facing so the scale flips only on a change, not every frame.
    /// </summary>
    private PlayerFaceTo playerFaceTo = PlayerFaceTo.RIGHT;
    private bool allowtomove = true;                    //是否允许移动标志位
    private float dectectTime;
    private Vector2 touchOrigin = -Vector2.one;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();            //初始时获取动画状态
        
    }

    /// <summary>
    /// Returns true when facing left.
    /// </summary>
    public bool getPlayerFaceTo()
    {
        if (playerFaceTo == PlayerFaceTo.LEFT)
            return true;
        else
            return false;
    }

    // Update is called once per frame
    void Update () {
        float horizontal = CrossPlatformInputManager.GetAxisRaw("Horizontal");
        float vertical = CrossPlatformInputManager.GetAxisRaw("Vertical");

        {
            // 当角色死亡时，无法移动
            if (GameObject.Find("Player").GetComponent<PlayerHealth>().HPSlider.value <= 0)
            {
                isWalking = false;
            }
                
            // 当角色治疗时，无法移动
            else if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
            {
                isWalking = false;
            }
            // 当玩家受伤与发动技能时不可移动
            else if (GameObject.Find("Player").GetComponent<PlayerHealth>().HurtFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().FireFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().FireAOEFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().IceFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().IceAOEFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().ThunderFlag()||
                GameObject.Find("Player").GetComponent<PlayerAttack>().ThunderAOEFlag()){
                isWalking = false;
            }
            //正常情况
            else
            {
                //两个方向的绝对值相加大于0 时执行
                isWalking = Mathf.Abs(horizontal) + Mathf.Abs(vertical) > 0;
            }
            //走路动画状态
            animator.SetBool("isWalking", isWalking);


        }
         if (isWalking)

        {
			animator.SetFloat ("x", horizontal);
			animator.SetFloat ("y", vertical);
			// The input is normalized so diagonals are not faster: (1, 1) becomes about (0.707,
			// 0.707), and at walkingspeed 2.5 the player covers 2.5 units per second in any
			// direction.
			transform.position += new Vector3(horizontal,vertical,0).normalized*walkingspeed*Time.deltaTime;
		}


        // Facing updates even while walking is blocked. Holding A and D together turns the player
        // left here and back right in the next block, so they end facing right.
        if (horizontal < 0 || Input.GetKey(KeyCode.A))
        {
            //如果角色朝右运动 
            if (playerFaceTo == PlayerFaceTo.RIGHT)
            {
                Vector3 scale = transform.localScale;
                scale.x *= -1;
                transform.localScale = scale;
                playerFaceTo = PlayerFaceTo.LEFT;
            }
        }

        if (horizontal > 0 || Input.GetKey(KeyCode.D))
        {
            //如果角色朝左运动 
            if (playerFaceTo != PlayerFaceTo.RIGHT)
            {
                Vector3 scale = transform.localScale;
                scale.x *= -1;
                transform.localScale = scale;
                playerFaceTo = PlayerFaceTo.RIGHT;
            }
        }


    }
}
