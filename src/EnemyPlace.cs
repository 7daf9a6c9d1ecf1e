/*
 * Spawns waves of enemies when the Player reaches marker triggers. Entering a marker sets a static
 * flag shared by all instances and passes true to the camera's setIsMove. Each instance checks the
 * flag once per second of fixed time and clears it afterwards, so the first instance to tick
 * spawns the wave from its own enemy and enemyPlace arrays. The lowest-numbered
 * confirmPlayerPositon object still in the scene picks the wave layout, and its nextQueue counts
 * the waves left. At zero that marker is destroyed, so later waves use the next marker; the fourth
 * marker also calls GameSet.EnterWin(0).
 */
using UnityEngine;

public class EnemyPlace : MonoBehaviour
{
    [Header("输入章节")]
    public int ChapterID;
    [Header("Enemy")]
    public Rigidbody2D[] enemy;
    [Header("enemy place")]
    public Transform[] enemyPlace;

    private float clock = 0f;
    /// <summary>
    /// The flag is static, so a touch on any marker is seen by every EnemyPlace in the scene.
    /// </summary>
    private static bool enemyFlag = false;
    /// <summary>
    /// Waves left at this marker; the default of 1 gives one wave, after which the marker is
    /// removed.
    /// </summary>
    public int nextQueue = 1;
    void FixedUpdate()
    {
        clock += 1f * Time.deltaTime;
        if(clock > 1f)
        {
            Appearenemy(enemyFlag);
            // The flag is cleared after every tick, so each touch spawns at most one wave, from
            // the instance that ticks first.
            enemyFlag = false;
            clock = 0f;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            enemyFlag = true;
            GameObject.FindWithTag("MainCamera").GetComponent<Camerafollow>().setIsMove(enemyFlag);
        }
    }

    GeneratePlace findGeneratePlace()
    {
        // Markers are checked in order from 1 to 4, and each branch is reached only when every
        // lower marker is gone, so the lowest existing marker is chosen. Its number and nextQueue
        // go into the GeneratePlace; null is returned when no marker is left.
        GeneratePlace generatePlace = new GeneratePlace();
        
        if(GameObject.Find("confirmPlayerPositon1") != null)
        {
            generatePlace.setQueue(GameObject.Find("confirmPlayerPositon1").GetComponent<EnemyPlace>().nextQueue);
            generatePlace.setNumber(1);
        }
        else if(GameObject.Find("confirmPlayerPositon1") == null && GameObject.Find("confirmPlayerPositon2") != null)
        {
            generatePlace.setQueue(GameObject.Find("confirmPlayerPositon2").GetComponent<EnemyPlace>().nextQueue);
            generatePlace.setNumber(2);
        }
        else if(GameObject.Find("confirmPlayerPositon2") == null && GameObject.Find("confirmPlayerPositon3") != null)
        {
            generatePlace.setQueue(GameObject.Find("confirmPlayerPositon3").GetComponent<EnemyPlace>().nextQueue);
            generatePlace.setNumber(3);
        }
        else if(GameObject.Find("confirmPlayerPositon3") == null && GameObject.Find("confirmPlayerPositon4") != null)
        {
            generatePlace.setQueue(GameObject.Find("confirmPlayerPositon4").GetComponent<EnemyPlace>().nextQueue);
            generatePlace.setNumber(4);
        }
        else
        {
            return null;
        }
        return generatePlace;
    }

    private void Appearenemy(bool enemyflag)
    {
        // This runs on every tick even when the flag is false, so the marker lookup happens once
        // per second.
        GeneratePlace generatePlace = findGeneratePlace();        
        if(enemyflag && generatePlace.getNumber() == 1)
        {
            // Marker 1 spawns four enemies at enemyPlace slots 0 to 3. Markers 2 and 3 use slots 4
            // to 7 and 8 to 11, and marker 4 uses three slots, 12 to 14. So enemyPlace needs at
            // least 15 entries and enemy at least 4.
            Rigidbody2D enemy1 = Instantiate(enemy[0],enemyPlace[0].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[0],enemyPlace[1].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[1],enemyPlace[2].transform.position,transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            enemy1 = Instantiate(enemy[2],enemyPlace[3].transform.position,transform.rotation);
            enemy[2].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            // This lowers the marker's own count. For example, nextQueue 2 gives a wave on each of
            // two player touches before the marker is destroyed 0.01 seconds later.
            GameObject.Find("confirmPlayerPositon1").GetComponent<EnemyPlace>().nextQueue--;
             
            if(GameObject.Find("confirmPlayerPositon1").GetComponent<EnemyPlace>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon1"),0.01f);
            }
        }
        else if(enemyflag && generatePlace.getNumber() == 2)
        {
            Rigidbody2D enemy1 = Instantiate(enemy[0],enemyPlace[4].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[1],enemyPlace[5].transform.position,transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[2],enemyPlace[6].transform.position,transform.rotation);
            enemy[2].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[0],enemyPlace[7].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            GameObject.Find("confirmPlayerPositon2").GetComponent<EnemyPlace>().nextQueue--;
            if(GameObject.Find("confirmPlayerPositon2").GetComponent<EnemyPlace>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon2"),0.01f);
            }
        }
        else if(enemyflag && generatePlace.getNumber() == 3)
        {
            Rigidbody2D enemy1 = Instantiate(enemy[0],enemyPlace[8].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[1],enemyPlace[9].transform.position,transform.rotation);
            enemy[1].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[2],enemyPlace[10].transform.position,transform.rotation);
            enemy[2].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            enemy1 = Instantiate(enemy[0],enemyPlace[11].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            GameObject.Find("confirmPlayerPositon3").GetComponent<EnemyPlace>().nextQueue--;
            if(GameObject.Find("confirmPlayerPositon3").GetComponent<EnemyPlace>().nextQueue <= 0)
            {
                Destroy(GameObject.Find("confirmPlayerPositon3"),0.01f);
            }
        }
        else if(enemyFlag && generatePlace.getNumber() == 4)
        {
            Rigidbody2D enemy1 = Instantiate(enemy[3],enemyPlace[12].transform.position,transform.rotation);
            enemy[3].GetComponent<Rigidbody2D>().AddForce(Vector2.right * -40);

            enemy1 = Instantiate(enemy[0],enemyPlace[13].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            enemy1 = Instantiate(enemy[0],enemyPlace[14].transform.position,transform.rotation);
            enemy[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 40);

            GameObject.Find("confirmPlayerPositon4").GetComponent<EnemyPlace>().nextQueue--;
            if(GameObject.Find("confirmPlayerPositon4").GetComponent<EnemyPlace>().nextQueue <= 0)
            {
                // When the last marker reaches zero, EnterWin(0) is called on GameSet before the
                // marker is removed.
                GameObject.Find("GameSet").GetComponent<GameSet>().EnterWin(0);
                Destroy(GameObject.Find("confirmPlayerPositon4"),0.01f);
            }
            Debug.Log("进入最后一波敌人状态");
        }
    }

    public int chapterid()
    {
        return ChapterID;
    }
}
