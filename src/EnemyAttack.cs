/*
 * Makes an enemy fire a wave at the Player. Every 1.5 seconds of fixed steps, unless GameSet
 * reports isStop, it casts rays left and right; on seeing the Player it plays the Attack animation
 * and spawns a wave pushed toward the side GetDirection reports.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    public Rigidbody2D birdWave;
    public Transform birdFirePosition;
    private Transform targetTransform;
    private Transform enemyTransform;
    private Animator birdAnimator;
    public float attackTime = 3f; 
    private void Awake() 
    {
        enemyTransform = transform;    
    }
    // Start is called before the first frame update
    void Start()
    {
        birdAnimator = GetComponent<Animator>();

        targetTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step. The starting value of 3
        // passes the check on the first step, and a pause leaves the counter unreset, so detection
        // runs on the first unpaused step.
        attackTime += 1*Time.deltaTime;
        
        if(attackTime > 1.5f)
        {
            if(GameObject.Find("GameSet").GetComponent<GameSet>().isStop){}
            else
            {
                DetectPlayer();
                attackTime = 0f;
            }
        }
    }

    void DetectPlayer()
    {
        // Rays of 7.5 units hit only layer 0, and the first collider hit must be tagged Player, so
        // any other layer-0 collider in between blocks the shot.
        RaycastHit2D leftfireInfo = Physics2D.Raycast(birdFirePosition.transform.position,Vector2.left,7.5f,1<<0);
        RaycastHit2D rightfireInfo = Physics2D.Raycast(birdFirePosition.transform.position,Vector2.right,7.5f,1<<0);

        if(leftfireInfo.collider != null && (leftfireInfo.transform.tag == "Player") || (rightfireInfo.collider != null && (rightfireInfo.transform.tag == "Player")))
        {
            Debug.Log("侦测到Player!!!");
            Enemybehavior();
        }
    }

    void Enemybehavior()
    {
        birdAnimator.SetTrigger("Attack");
        confirmFireDirection();
        Debug.Log("enemy attack");
    }

    void confirmFireDirection()
    {
        bool moveRight = GameObject.Find("Gametools").GetComponent<GameTools>().GetDirection(targetTransform,enemyTransform);
        // True sends the wave right and false sends it left; a single AddForce of 120 is its only
        // push.
        if(moveRight)
        {
            Rigidbody2D waveBullet = Instantiate(birdWave,birdFirePosition.transform.position,transform.rotation);
            waveBullet.AddForce(Vector2.right * 120);
        }
        else
        {
            Rigidbody2D waveBullet = Instantiate(birdWave,birdFirePosition.transform.position,transform.rotation);
            waveBullet.AddForce(Vector2.left * 120);
        }
    }
}
