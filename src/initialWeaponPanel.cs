/*
 * Fills one UI Text on a weapon panel with either a crystal figure or the weapon's ownership
 * status. Start takes the shared PlayerInformation from the GameDataManager on the object named
 * GameSet and uses whichComponent to call cristalNumber or equipOrNot. Each of these picks the
 * level of the weapon chosen by whichWeapon and passes it to judgeWeapon or hasWeapon, which write
 * the text. The text is set only once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class initialWeaponPanel : MonoBehaviour
{
    /// <summary>
    /// 1 fire, 2 ice, 3 light; whichComponent chooses crystals (1) or ownership (2). For either
    /// field, a value outside its cases leaves the text untouched.
    /// </summary>
    public int whichWeapon = 1;
    //1为火焰系武器，2为冰霜系武器，3为闪光系武器
    public int whichComponent = 1;
    //1为水晶数量，2为装备与否
    public bool isOwnNumber = true;
    //true为统计的数值信息，false为显示的永久性数字
    public GameObject gameSet;
    /// <summary>
    /// Assigned in Start before any writer runs; all the writers read level and crystal fields from
    /// it.
    /// </summary>
    private PlayerInformation playerInformation;

    // Start is called before the first frame update
    void Start()
    {
        // Throws if the scene has no object named GameSet carrying a GameDataManager.
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        switch (whichComponent)
        {
            case 1:
                {
                    cristalNumber();
                    break;
                }
            case 2:
                {
                    equipOrNot();
                    break;
                }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //判断应该显示什么样的数据
    private void cristalNumber()
    {
        // Only chooses which weapon level to pass on; the crystal count that is written later
        // comes from the same field for every weapon.
        switch (whichWeapon)
        {
            case 1:
                {
                    judgeWeapon(playerInformation.fireWeapon);
                    break;
                }
            case 2:
                {
                    judgeWeapon(playerInformation.iceWeapon);
                    break;
                }
            case 3:
                {
                    judgeWeapon(playerInformation.lightWeapon);
                    break;
                }
        }
    }

    //判断应该显示数据的哪一部分
    private void equipOrNot()
    {
        switch (whichWeapon)
        {
            case 1:
                {
                    hasWeapon(playerInformation.fireWeapon);
                    break;
                }
            case 2:
                {
                    hasWeapon(playerInformation.iceWeapon);
                    break;
                }
            case 3:
                {
                    hasWeapon(playerInformation.lightWeapon);
                    break;
                }
        }
    }

    //判断水晶该显示的情况
    private void judgeWeapon(int weapon)
    {
        // Writes the owned count when isOwnNumber is true, otherwise a fixed suffix for the level.
        // The owned count always comes from A_cristalNumber, whichever weapon's level was passed.
        // The suffixes are level 0 "/-", 1 "/3", 2 "/6", 3 "/7", 4 "/8", 5 "/10", and 6 a
        // max-level text. For example, a level-2 weapon with 4 crystals gives "4" on a count label
        // and "/6" on a suffix label.
        switch (weapon)
        {
            case 0:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/-";
                    }
                    break;
                }
            case 1:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/3";
                    }
                    break;
                }
            case 2:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/6";
                    }
                    break;
                }
            case 3:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/7";
                    }
                    break;
                }
            case 4:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/8";
                    }
                    break;
                }
            case 5:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        gameObject.GetComponent<Text>().text = "/10";
                    }
                    break;
                }
            case 6:
                {
                    if (isOwnNumber)
                    {
                        gameObject.GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                    }
                    else
                    {
                        // Level 6 gets text instead of a number, matching the top level the stat
                        // display handles.
                        gameObject.GetComponent<Text>().text = "/已经满级";
                    }
                    break;
                }
        }
    }

    //装备状况数据
    private void hasWeapon(int weapon)
    {
        // Any nonzero level counts as owned, so negative or out-of-range levels also show the
        // equipped text; only 0 shows the not-obtained text.
        if(weapon == 0)
        {
            gameObject.GetComponent<Text>().text = "未获得";
        }
        else
        {
            gameObject.GetComponent<Text>().text = "已装备";
        }
    }
}
