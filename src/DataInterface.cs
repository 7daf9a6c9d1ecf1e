/*
 * Spends player resources on upgrades triggered by UI actions. Each upgrade method fetches the
 * shared PlayerInformation from the GameDataManager on the GameSet object, checks a level or cost,
 * changes the counts and then calls autoSave; a failed check only writes a log message. The get
 * methods read whatever PlayerInformation was last fetched, so they reflect the most recent
 * upgrade call or, before one, the value assigned to the public field.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataInterface : MonoBehaviour
{

    public PlayerInformation playerInformation;


    // Use this for initialization
    void Start()
    {

    }
    public void combineMagicContract()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        // Needs at least four fragments; the fragment count itself is not reduced here.
        if (playerInformation.magicContractSplit >= 4)
        {
            GameObject.Find("GameSet").GetComponent<DialogueData>().setMagicContract(true);
            GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
        }
        else
            Debug.Log("碎片不足！！！");
    }

    /// <summary>
    /// The level and crystal count are ref parameters, so the caller's own variables change. For
    /// example, 5 crystals with 3 needed leave 2 and raise the level by one, while too few crystals
    /// change nothing.
    /// </summary>
    public void updateWeapon(ref int weaponLevel, ref int cristalHave, int cristalNeeded)
    {
        if (cristalHave - cristalNeeded >= 0)
        {
            cristalHave -= cristalNeeded;
            weaponLevel += 1;
            GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
        }
        else
        { Debug.Log("水晶不足"); }

    }

    public void updateFire()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();

        // Only levels 1 through 5 can upgrade; any other level takes the else branch.
        if (playerInformation.fireWeapon <= 5 && playerInformation.fireWeapon > 0)
        {
            Debug.Log("原来的火系武器等级 ：" + playerInformation.fireWeapon);
            // Moving up from levels 1, 2, 3, 4 and 5 costs 3, 6, 7, 8 and 10 fire crystals, and
            // each success writes the new crystal count and the next cost into the upgrade panel
            // labels.
            switch (playerInformation.fireWeapon)
            {
                case 0:
                    Debug.Log("尚未获得火系法杖");
                    break;
                case 1:
                    if (playerInformation.A_cristalNumber - 3 >= 0)
                    {
                        playerInformation.A_cristalNumber -= 3;
                        playerInformation.fireWeapon += 1;
                        // These labels are found by hierarchy path, and Find skips inactive
                        // objects, so the panel must be active when this runs.
                        GameObject.Find("我的武器/火/升级/当前数量").GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                        GameObject.Find("我的武器/火/升级/所需数量").GetComponent<Text>().text = "/6";
                        GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
                    }
                    else
                    {
                        Debug.Log("火系水晶不足");
                    }
                    break;
                case 2:
                    // Example: with 9 crystals at level 2, this branch leaves 3 crystals, sets
                    // level 3 and shows /7 as the next cost.
                    if (playerInformation.A_cristalNumber - 6 >= 0)
                    {
                        playerInformation.A_cristalNumber -= 6;
                        playerInformation.fireWeapon += 1;
                        GameObject.Find("我的武器/火/升级/当前数量").GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                        GameObject.Find("我的武器/火/升级/所需数量").GetComponent<Text>().text = "/7";
                        GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
                    }
                    else
                    {
                        Debug.Log("火系水晶不足");
                    }
                    break;
                case 3:
                    if (playerInformation.A_cristalNumber - 7 >= 0)
                    {
                        playerInformation.A_cristalNumber -= 7;
                        playerInformation.fireWeapon += 1;
                        GameObject.Find("我的武器/火/升级/当前数量").GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                        GameObject.Find("我的武器/火/升级/所需数量").GetComponent<Text>().text = "/8";
                        GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
                    }
                    else
                    {
                        Debug.Log("火系水晶不足");
                    }
                    break;
                case 4:
                    if (playerInformation.A_cristalNumber - 8 >= 0)
                    {
                        playerInformation.A_cristalNumber -= 8;
                        playerInformation.fireWeapon += 1;
                        GameObject.Find("我的武器/火/升级/当前数量").GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                        GameObject.Find("我的武器/火/升级/所需数量").GetComponent<Text>().text = "/10";
                        GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
                    }
                    else
                    {
                        Debug.Log("火系水晶不足");
                    }
                    break;
                case 5:
                    if (playerInformation.A_cristalNumber - 10 >= 0)
                    {
                        playerInformation.A_cristalNumber -= 10;
                        playerInformation.fireWeapon += 1;
                        GameObject.Find("我的武器/火/升级/当前数量").GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                        // Level 6 is the last fire level reachable here, so the label shows a
                        // top-level text instead of a cost.
                        GameObject.Find("我的武器/火/升级/所需数量").GetComponent<Text>().text = "/已到达顶级";
                        GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
                    }
                    else
                    {
                        Debug.Log("火系水晶不足");
                    }
                    break;
            }

            Debug.Log("现在的火系武器等级 ：" + playerInformation.fireWeapon);
        }
        else
        { Debug.Log("火系法杖已经顶级！！！"); }

    }

    public void updateLight()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        // No crystals are spent here; any level up to 5 rises by one, so 6 is the highest these
        // methods reach.
        if (playerInformation.lightWeapon <= 5)
        {
            playerInformation.lightWeapon += 1;
            GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
        }
        else
        { Debug.Log("电系法杖已经顶级！！！"); }

    }
    public void updateIce()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        if (playerInformation.iceWeapon <= 5)
        {
            playerInformation.iceWeapon += 1;
            GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
        }
        else
        { Debug.Log("冰系法杖已经顶级！！！"); }

    }
    /// <summary>
    /// This and the other getters read the cached playerInformation and do not fetch it again.
    /// </summary>
    public int getFireWeapon()
    {
        return playerInformation.fireWeapon;

    }
    public int getIceWeapon()
    {
        return playerInformation.iceWeapon;

    }
    public int getLightWeapon()
    {
        return playerInformation.lightWeapon;

    }
    public int getFireCristal()
    {
        return playerInformation.A_cristalNumber;
    }
    public int getIceCristal()
    {
        return playerInformation.B_cristalNumber;
    }
    public int getLightCristal()
    {
        return playerInformation.C_cristalNumber;
    }
    public void showInThePanel()
    {

    }
}
