using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    private Animator bulletanimator;
    // Start is called before the first frame update
    void Start()
    {
        bulletanimator = GetComponent<Animator>();
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * -80);
        Destroy(this.gameObject,3f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            Debug.Log("hit");
            bulletanimator.SetTrigger("Touch");
            Destroy(this.gameObject,0.3f);
            Destroy(GameObject.FindGameObjectWithTag("Enemy"));
        }
    }
}
