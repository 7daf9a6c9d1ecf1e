/*
 * Writes one saved crystal count into this object's Text at scene start. whichWeapon 1 shows
 * A_cristalNumber, 2 shows B, 3 shows C, and any other value leaves the text unchanged. The value
 * is read once, so later saves do not update it.
 */
using UnityEngine;
using UnityEngine.UI;

public class initialCristalNum : MonoBehaviour
{
    public GameObject gameSet;
    private PlayerInformation playerInformation;
    public int whichWeapon = 1;  //1代表冰   2代表炎   3代表雷
    // Start is called before the first frame update
    void Start()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        switch (whichWeapon)
        {
            case 1:
                GetComponent<Text>().text = playerInformation.A_cristalNumber.ToString();
                break;
            case 2:
                GetComponent<Text>().text = playerInformation.B_cristalNumber.ToString();
                break;
            case 3:
                GetComponent<Text>().text = playerInformation.C_cristalNumber.ToString();
                break;
            default:
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
