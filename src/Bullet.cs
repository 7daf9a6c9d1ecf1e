using UnityEngine;

//本脚本挂载在Bullet预制体身上，做数据更改
public class Bullet : MonoBehaviour
{
    //可以触发弹射的子弹请勾选他
    public bool isFly = false;

    //子弹碰撞后的消失时间
    public float nomalDestoryTime;
    //子弹打到怪物身上销毁的时间
    public float touchDestoryTime;

    private Animator bulletanimator;

    // Start is called before the first frame update
    void Start()
    {
        bulletanimator = GetComponent<Animator>();
        //更改子弹方向
        if (GameObject.Find("Player").GetComponent<PlayerMovement>().getPlayerFaceTo())
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
        //子弹在nomalDestoryTime秒后销毁
        Destroy(this.gameObject, nomalDestoryTime);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //移动碰撞操作
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(this.gameObject,touchDestoryTime);
            //如果是雷电此子弹弹飞一定距离
            if (isFly)
            {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * -70);
            }
            
        }
    }
}
