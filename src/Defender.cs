/*
 * Destroys any object tagged BirdWave or BlueWave that enters this object's 2D trigger and logs
 * each block, leaving other tags alone.
 */
using UnityEngine;

public class Defender : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "BirdWave")
        {
            Destroy(other.gameObject);   
            Debug.Log("防御");
        }else  if (other.gameObject.tag == "BlueWave")
        {
            Destroy(other.gameObject);
            Debug.Log("防御");
        }

    }
}
