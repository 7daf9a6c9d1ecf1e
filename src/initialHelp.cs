using UnityEngine;

public class initialHelp : MonoBehaviour
{
    public GameObject gameSet;
    private PlayerInformation playerInformation;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SetActive(false);
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        bool ch = playerInformation.carolinHelp;
        if (ch == true)
        {
            this.gameObject.SetActive(true);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
