/*
 * Spawns enemy waves when the player walks into one of these triggers. Any entry sets a static
 * flag shared by all instances; each instance polls once per second, and the first to see the flag
 * spawns a wave and clears it. The wave depends on which scene object named confirmPlayerPositon1
 * to 4 still exists, lowest number first. Each wave decrements that object's nextQueue and
 * destroys the object at 0, so the next entry advances to the next wave. Removing the fourth also
 * calls GameSet.EnterWin(0).
 */
using UnityEngine;

public class GenerateEnemy : MonoBehaviour
{
    /// <summary>
    /// setEnemy uses enemy[0] to enemy[2] and enemyPlace[0] to enemyPlace[10]. The instance that
    /// consumes the flag spawns from its own arrays, so each instance needs the slots for any wave
    /// it may run.
    /// </summary>
    [Header("Enemy")]
    public Rigidbody2D[] enemy; //敌人生成
    [Header("enemy place")]
    public Transform[] enemyPlace;//生成地点

    /// <summary>
    /// Seconds since this instance last polled the shared flag; reset after each poll.
    /// </summary>
    float clock = 0;

    /// <summary>
    /// Waves left before this position's object is removed; with the default of 1, one entry spawns
    /// one wave.
    /// </summary>
    public int nextQueue = 1;//下一个出现的波次

    /// <summary>
    /// Static, so it is not tied to the trigger that was touched: whichever instance's clock passes
    /// 1 s first spawns the wave and clears the flag for all of them.
    /// </summary>
    static bool generateFlag = false;

    //遇到trigger即刷
    private void FixedUpdate()
    {
        clock += 1 * Time.deltaTime;
        // A wave therefore appears up to about a second after the player enters. Several entries
        // within that second yield a single wave, since the flag is only a bool.
        if (clock > 1)
        {
            setEnemy(generateFlag);
            generateFlag = false;
            clock = 0;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            generateFlag = true;
            // Each player entry also passes true to the main camera's Camerafollow.setIsMove.
            GameObject.FindWithTag("MainCamera").GetComponent<Camerafollow>().setIsMove(generateFlag);
        }
    }
    /// <summary>
    /// Checks the four names in order and returns the first object that exists, with its nextQueue
    /// and number. For example, with 1 and 2 destroyed and 3 present, it returns number 3. When
    /// none of the four exist it returns null.
    /// </summary>
    private GeneratePlace findGeneratePlace()
    {
        GeneratePlace gp = new GeneratePlace();
        if (GameObject.Find("confirmPlayerPositon1") != null)
        {
            gp.setQueue(GameObject.Find("confirmPlayerPositon1").GetComponent<GenerateEnemy>().nextQueue);
            gp.setNumber(1);
        }
        else if (GameObject.Find("confirmPlayerPositon1") == null && GameObject.Find("confirmPlayerPositon2") != null)
        {
            gp.setQueue(GameObject.Find("confirmPlayerPositon2").GetComponent<GenerateEnemy>().nextQueue);
            gp.setNumber(2);
        }
        else if (GameObject.Find("confirmPlayerPositon2") == null && GameObject.Find("confirmPlayerPositon3") != null)
        {
            gp.setQueue(GameObject.Find("confirmPlayerPositon3").GetComponent<GenerateEnemy>().nextQueue);
            gp.setNumber(3);
        }
        else if (GameObject.Find("confirmPlayerPositon3") == null && GameObject.Find("confirmPlayerPositon4") != null)
        {
            gp.setQueue(GameObject.Find("confirmPlayerPositon4").GetComponent<GenerateEnemy>().nextQueue);
            gp.setNumber(4);
        }
        else
        {
            return null;
        }
        return gp;
    }
    /// <summary>
    /// gp is only dereferenced when GenerateFlag is true, because &amp;&amp; stops at a false flag.
    /// Each position number picks a fixed set of spawn points and prefabs.
    /// </summary>
    private void setEnemy(bool GenerateFlag)
    {
        //获得当前波数和位置的播数
        GeneratePlace gp = findGeneratePlace();

        //左边生成
        if (GenerateFlag == true && gp.getNumber() == 1)
        {
            //第一波
            Rigidbody2D clone1;
            // Enemies spawn at this instance's enemyPlace points, using this object's rotation.
            clone1 = Instantiate(enemy[0], enemyPlace[0].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);
            //生成一个鹰

            Rigidbody2D clone2;
            clone2 = Instantiate(enemy[0], enemyPlace[1].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            // The counter changed is the one on the named position object, found again by name,
            // not the one on this instance.
            GameObject.Find("confirmPlayerPositon1").GetComponent<GenerateEnemy>().nextQueue -= 1;
            //第一波结束消除触发器
            if (GameObject.Find("confirmPlayerPositon1").GetComponent<GenerateEnemy>().nextQueue <= 0)
            {
                // The next poll comes at least a second later, when this object is gone, so
                // findGeneratePlace then moves on to number 2.
                Destroy(GameObject.Find("confirmPlayerPositon1"), 0.01f);
                
            }
        }

        //中
        else if (GenerateFlag == true && gp.getNumber() == 2)
        {
            //第二波
            Rigidbody2D clone1;
            clone1 = Instantiate(enemy[0], enemyPlace[2].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);
            //生成小蓝

            Rigidbody2D clone2;
            clone2 = Instantiate(enemy[1], enemyPlace[3].transform.position, transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            Rigidbody2D clone3;
            clone3 = Instantiate(enemy[0], enemyPlace[4].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            GameObject.Find("confirmPlayerPositon2").GetComponent<GenerateEnemy>().nextQueue -= 1;
            //第二波结束消除触发器
            if (GameObject.Find("confirmPlayerPositon2").GetComponent<GenerateEnemy>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon2"), 0.01f);
            }
        }

        //右
        else if (GenerateFlag == true && gp.getNumber() == 3)
        {
            //第三波
            Rigidbody2D clone1;
            clone1 = Instantiate(enemy[0], enemyPlace[5].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            Rigidbody2D clone2;
            clone2 = Instantiate(enemy[0], enemyPlace[6].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);
            //生成鹰，NPC
            Rigidbody2D clone3;
            clone3 = Instantiate(enemy[1], enemyPlace[7].transform.position, transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);


            GameObject.Find("confirmPlayerPositon3").GetComponent<GenerateEnemy>().nextQueue -= 1;
            //第三波结束消除触发器
            if (GameObject.Find("confirmPlayerPositon3").GetComponent<GenerateEnemy>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon3"), 0.01f);
            }
        }
        //左
        else if (GenerateFlag == true && gp.getNumber() == 4)
        {
            //第四波
            Rigidbody2D clone1;
            clone1 = Instantiate(enemy[0], enemyPlace[8].transform.position, transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);
            //生成小蓝

            Rigidbody2D clone2;
            clone2 = Instantiate(enemy[1], enemyPlace[9].transform.position, transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            Rigidbody2D clone3;
            clone3 = Instantiate(enemy[2], enemyPlace[10].transform.position, transform.rotation);
            enemy[2].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);
            //这一波之后检查boss属性，boss属性是手动的

            GameObject.Find("confirmPlayerPositon4").GetComponent<GenerateEnemy>().nextQueue -= 1;
            //第四波结束消除触发器
            if (GameObject.Find("confirmPlayerPositon4").GetComponent<GenerateEnemy>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon4"), 0.01f);
                // Only the fourth position ends the level, on the same poll that removes its
                // trigger.
                GameObject.Find("GameSet").GetComponent<GameSet>().EnterWin(0);
            }
            Debug.Log("进入最后一波敌人状态");

        }

    }
}
