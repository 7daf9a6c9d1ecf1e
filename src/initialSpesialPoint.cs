/*
 * Shows this medal at scene start only if the saved special points reach its tier. Start hides the
 * object and loads the save. specialAchievements then re-enables it when achieveFlag is within the
 * tier's range.
 */
using UnityEngine;

public class initialSpesialPoint : MonoBehaviour
{
    public GameObject gameSet;

    private PlayerInformation playerInformation;

    public int  achieveFlag= 1;

    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SetActive(false);
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        int sp = playerInformation.specialPoints;

        specialAchievements(sp);

    }
    /// <summary>
    /// Tiers: 1–4 points allow flag 1, 5–7 allow up to 2, 8–11 up to 3, 12–13 up to 4, and 14 or
    /// more up to 5. Example: 9 points shows flags 1 to 3; 0 or negative points show none.
    /// </summary>
    void specialAchievements(int sp)
    {
        print(sp);
        //1 - 4 第一个勋章级别
        if (sp >= 1 && sp < 5)
        {
            if (achieveFlag == 1)
            {
                this.gameObject.SetActive(true);
            }

        }
        //5 - 7 第一二个勋章级别
        else if (sp >= 5  && sp < 8)
        {
            if (achieveFlag <= 2)
            {
                this.gameObject.SetActive(true);
            }
        }
        //8 - 11 第一二三个勋章级别
        else if (sp >= 8 && sp < 12)
        {
            if (achieveFlag <= 3)
            {
                this.gameObject.SetActive(true);
            }
        }
        //12 - 13 第一二三四个勋章级别
        else if (sp >= 12 && sp < 14)
        {
            if (achieveFlag <= 4)
            {
                this.gameObject.SetActive(true);
            }
        }
        //最后一个  第一二三四五个勋章级别
        else if (sp >= 14)
        {
            if (achieveFlag <= 5)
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
