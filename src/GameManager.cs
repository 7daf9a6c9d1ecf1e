/*
 * Keeps one GameManager in the static instance field: the first to wake claims it, and any later
 * copy destroys its own GameObject.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance = null;

    private void Awake()
    {
        //如果场景中不存在全局的物体就初始化
        if (instance == null)
        {
            instance = this;
        }

        // 已存在全局物体时销毁新产生的物体
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
