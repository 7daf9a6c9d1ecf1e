using UnityEngine;
using UnityEngine.UI;

public class EnemyHUD : MonoBehaviour
{
    public Slider enemyHUD;
    public Transform HUDplace;
    // Start is called before the first frame update
    void Start()
    {
        enemyHUD.value = GetComponent<EnemyHealth>().HP;
    }

    // Update is called once per frame
    void Update()
    {
        enemyHUD.value = GetComponent<EnemyHealth>().HP;
        HUDfollow();
    }

    void HUDfollow()
    {
        Vector3 EnemyHUD = Camera.main.WorldToScreenPoint(HUDplace.transform.position);
        enemyHUD.transform.position = EnemyHUD;
    }
}
