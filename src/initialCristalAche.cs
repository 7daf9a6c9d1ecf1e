/*
 * Shows this medal at scene start only if the saved crystal total reaches its tier. Start hides
 * the object and sums the A, B and C crystal counts from a fresh load; D is not counted.
 * cristalAchievements then re-enables the object according to achieveFlag.
 */
using UnityEngine;
using UnityEngine.UI;

public class initialCristalAche : MonoBehaviour
{
    public GameObject gameSet;

    private PlayerInformation playerInformation;

    public int achieveFlag = 1;

    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SetActive(false);
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        int a = playerInformation.A_cristalNumber;
        int b= playerInformation.B_cristalNumber;
        int c = playerInformation.C_cristalNumber;
        int cristalSum = a + b + c;
        cristalAchievements(cristalSum);
    }
    /// <summary>
    /// Tiers: a sum of 1–4 shows flag 1, 5–7 shows flags up to 2, and 8 or more shows flags up to
    /// 3. A sum of 6 shows flags 1 and 2; a sum of 0 shows none.
    /// </summary>
    void cristalAchievements(int cristalSum)
    {
        print(cristalSum);
        //1 - 4 第7个勋章出现
        if (cristalSum >= 1 && cristalSum < 5)
        {
            if (achieveFlag == 1)
            {
                this.gameObject.SetActive(true);
            }

        }
        //5 - 7 第7,8 个勋章出现
        else if (cristalSum >= 5 && cristalSum < 8)
        {
            if (achieveFlag <= 2)
            {
                this.gameObject.SetActive(true);
            }
        }
        //8+ 第7,8,9个勋章出现
        else if (cristalSum >= 8)
        {
            if (achieveFlag <= 3)
            {
                this.gameObject.SetActive(true);
            }
        }
    }
   

        // Update is called once per frame
        void Update()
    {
        
    }
}
