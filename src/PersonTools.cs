/*
 * Drives a profile screen with four pages and two flip-through lists, weapons and achievements,
 * plus a card that appears once enough contract pieces are collected. ActivePanel only stores a
 * page index, and Update applies it every frame by showing one of four panels and hiding the rest.
 * The arrow methods step their own index within fixed bounds and call the matching Change method
 * to show one item. Start fetches player data from the GameSet object's GameDataManager, and only
 * CombineAppoit reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Windows;


public class PersonTools : MonoBehaviour
{
    [Header("Personal Panel")]
    public GameObject[] Panels;
    private int panelID;
    [Header("Weapon")]
    public GameObject[] Weapon;
    private int weaponID;
    [Header("Achievement")]
    public GameObject[] Achieve;
    private int achiID;
    [Header("Cristal")]
    public GameObject[] colorCristal;
    [Header("specialPoint")]
    public GameObject[] specialPoint;
    [Header("Appointment")]
    public GameObject[] appointment;
    [Header("Card")]
    public GameObject[] card;
    private PlayerInformation playerInformation;


    void Start()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        //权限默认
        Panels[panelID].SetActive(true);
    }

    public void ActivePanel(int ID)
    {
        // Takes effect on the next Update; an id outside 0 to 3 is stored but leaves all panels as
        // they are.
        panelID = ID;
    }


    void Update()
    {
        switch (panelID)
        {
            case 0:
                Panels[0].SetActive(true);
                Panels[1].SetActive(false);
                Panels[2].SetActive(false);
                Panels[3].SetActive(false);
                break;
            case 1:
                Panels[0].SetActive(false);
                Panels[1].SetActive(true);
                Panels[2].SetActive(false);
                Panels[3].SetActive(false);
                break;
            case 2:
                Panels[0].SetActive(false);
                Panels[1].SetActive(false);
                Panels[2].SetActive(true);
                Panels[3].SetActive(false);
                break;
            case 3:
                Panels[0].SetActive(false);
                Panels[1].SetActive(false);
                Panels[2].SetActive(false);
                Panels[3].SetActive(true);
                break;
        }
    }

    //Weapon
    public void Upwardweapon()
    {
        // weaponID stays within 0 to 2; a press at the last weapon does nothing.
        if (weaponID < 2)
        {
            weaponID++;
            ChangeWeapon(weaponID);
        }

    }
    public void Formalweapon()
    {
        if (weaponID > 0)
        {
            weaponID--;
            ChangeWeapon(weaponID);
        }
    }
    /// <summary>
    /// Shows Weapon[weaponid] and hides the other two; calling it directly does not update
    /// weaponID, so the next arrow press steps from the stored index.
    /// </summary>
    public void ChangeWeapon(int weaponid)
    {
        switch (weaponid)
        {
            case 0:
                Weapon[0].SetActive(true);
                Weapon[1].SetActive(false);
                Weapon[2].SetActive(false);
                break;
            case 1:
                Weapon[0].SetActive(false);
                Weapon[1].SetActive(true);
                Weapon[2].SetActive(false);
                break;
            case 2:
                Weapon[0].SetActive(false);
                Weapon[1].SetActive(false);
                Weapon[2].SetActive(true);
                break;
        }
    }

    //Achievement
    public void UpwardAchi()
    {
        // The achievement index runs from 0 to 3, one more than for weapons, to cover the four
        // Achieve pages.
        if (achiID < 3)
        {
            achiID++;
            ChangeAchi(achiID);
        }

    }
    public void FormalAchi()
    {
        if (achiID >0)
        {
            achiID--;
            ChangeAchi(achiID);
        }
    }
    public void ChangeAchi(int achiid)
    {
        switch (achiid)
        {
            case 0:
                Achieve[0].SetActive(true);
                Achieve[1].SetActive(false);
                Achieve[2].SetActive(false);
                Achieve[3].SetActive(false);
                break;
            case 1:
                Achieve[0].SetActive(false);
                Achieve[1].SetActive(true);
                Achieve[2].SetActive(false);
                Achieve[3].SetActive(false);
                break;
            case 2:
                Achieve[0].SetActive(false);
                Achieve[1].SetActive(false);
                Achieve[2].SetActive(true);
                Achieve[3].SetActive(false);
                break;
            case 3:
                Achieve[0].SetActive(false);
                Achieve[1].SetActive(false);
                Achieve[2].SetActive(false);
                Achieve[3].SetActive(true);
                break;
        }
    }

    //appointment
    public void CombineAppoit()
    {
        // Needs at least four pieces; then the four appointment objects are hidden and card[0] is
        // shown, otherwise the call changes nothing. The count itself is not reduced.
        if (playerInformation.magicContractSplit >= 4)
        {
            appointment[0].SetActive(false);
            appointment[1].SetActive(false);
            appointment[2].SetActive(false);
            appointment[3].SetActive(false);
            card[0].SetActive(true);
        }
    }
}
