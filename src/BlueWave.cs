/*
 * Same lifecycle as the bird wave but with no animation trigger: destroyed after 3 seconds, or 0.3
 * seconds after touching the Player, and shrunk by 0.9 per frame after a hit while the player's
 * DefenceFlag() is true.
 */
using UnityEngine;

public class BlueWave : MonoBehaviour
{
    private Animator blueWave;
    private bool touchFlag = false;
    // Start is called before the first frame update
    void Start()
    {
        blueWave = GetComponent<Animator>();
        Destroy(this.gameObject, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.Find("Player").GetComponent<PlayerHealth>().DefenceFlag() && touchFlag)
        {
            touchMirror();
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            // This is the only place the flag is set, so shrinking starts only after a player hit.
            touchFlag = true;
            Debug.Log("蓝色光波击中玩家");
            Destroy(this.gameObject,0.3f);
        }
    }

    private void touchMirror()
    {
        Vector3 localScale = transform.localScale;
        localScale.x *= 0.9f;
        localScale.y *= 0.9f;
        transform.localScale = localScale;
    }
}
