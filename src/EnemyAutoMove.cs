/*
 * Moves an enemy toward the Player in ticks of just over 0.1 seconds. Each tick picks IDLE beyond
 * 12 units or FORWARD within that range, steps toward the Player when FORWARD, and mirrors the
 * sprite to face the Player. While GameSet.isStop is true, no move happens and the tick counter
 * keeps growing. EnemySword reads isFacingRight to orient its attack.
 */
using UnityEngine;

public class EnemyAutoMove : MonoBehaviour
{
    public float moveSpeed = 20f;
    private float maxDistance = 12f;
    private Transform targetTransform;
    private Transform enemyTransform;
    private Vector3 targetPosition;
    [HideInInspector]public float myTime;
    public EnemyStates EnemyState = EnemyStates.IDLE;
    private Animator birdAnimator;
    /// <summary>
    /// This must match the sprite's starting orientation, because changeDirection flips only when
    /// this flag disagrees with the wanted side.
    /// </summary>
    public bool isFacingRight;
    void Awake()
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
        myTime += 1*Time.deltaTime;
        if(myTime > 0.1f)
        {
            if(GameObject.Find("GameSet").GetComponent<GameSet>().isStop)
            {
                EnemyStop();
            }
            else
            {
                EnemyState = ChangeState(targetTransform,enemyTransform);
                MoveToPlayer(targetTransform,enemyTransform,moveSpeed);
                myTime = 0f;
                changeDirection();
            }
        }
    }

    void changeDirection()
    {
        bool ifRight = GameObject.Find("Gametools").GetComponent<GameTools>().GetDirection(targetTransform,enemyTransform);
    
        // Negating localScale.x twice restores it; the flag stops the flip from repeating on every
        // tick.
        if(ifRight && !isFacingRight)
        {
            Vector3 localScale = transform.localScale;
            localScale.x *= -1;
            transform.localScale = localScale;
            isFacingRight = true;
            Debug.Log("enemy右转");
        }
        else if(!ifRight && isFacingRight)
        {
            Vector3 localScale = transform.localScale;
            localScale.x *= -1;
            transform.localScale = localScale;
            isFacingRight = false;
            Debug.Log("enemy左转");
        }
    }

    public enum EnemyStates
    {
        AHEAD = 0,
        IDLE = 1,
        FORWARD = 2,
    }

    private EnemyStates ChangeState(Transform targetTransform,Transform enemyTransform)
    {
        float distance = GameObject.Find("Gametools").GetComponent<GameTools>().GetDistance(targetTransform,enemyTransform);
        // The test is strictly greater, so at exactly 12 units the enemy still advances. Only IDLE
        // or FORWARD is ever returned, never AHEAD.
        if(distance > maxDistance)
        {
            return EnemyStates.IDLE;
        }
        return EnemyStates.FORWARD;
    }

    private void MoveToPlayer(Transform targetTransform,Transform enemyTransform,float moveSpeed)
    {
        // For example, moveSpeed 20 and a 0.02 second fixed step give 0.4 units per tick;
        // MoveTowards never passes the Player's position.
        var step = moveSpeed * Time.deltaTime;
        if(EnemyState.Equals(EnemyStates.FORWARD))
        {
            transform.position = Vector3.MoveTowards(enemyTransform.position,targetTransform.position,step);
        }
        else if(EnemyState.Equals(EnemyStates.IDLE))
        {
            EnemyIdle(moveSpeed);
        }
    }
    
    void EnemyStop()
    {
        transform.position = transform.position;
    }

    private void EnemyIdle(float moveSpeed)
    {
        var check = Random.value*33;var checks = Mathf.RoundToInt(check)%4;
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "EnemyMoveBox" && EnemyState.Equals(EnemyStates.FORWARD))
        {

        }
        else if(other.gameObject.tag == "EnemyMoveBox" && EnemyState.Equals(EnemyStates.IDLE))
        {
            // Entering an EnemyMoveBox while IDLE stops the Rigidbody2D; in FORWARD the box has no
            // effect.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        }
    }

    private void OnTriggerStay2D(Collider2D other) 
    {
        if(other.gameObject.tag == "EnemyMoveBox" && EnemyState.Equals(EnemyStates.FORWARD))
        {
        }
        else if(other.gameObject.tag == "EnemyMoveBox" && EnemyState.Equals(EnemyStates.IDLE))
        {
        }
    }
}
