/*
 * Unlocks chapter buttons and shows crowns on the map from the PlayerInformation held by the
 * GameSet object's GameDataManager. Start opens the first chapter, and Update then polls progress
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MapTools : MonoBehaviour
{
    [Header("ChapterButton")]
    public Button[] chaperButton;
    [Header("Crown image")]
    public GameObject[] crown;
    private PlayerInformation playerInformation;
    void Start()
    {
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        chaperButton[0].interactable = true;
    
    }

    // Update is called once per frame
    void Update()
    {
        // Each chapter field must equal its own number to count; chapterN unlocks button N and
        // shows crown N-1. Nothing here locks a button or hides a crown again, so the arrays need
        // at least eight entries each.
        if (playerInformation.chapter1 == 1)
        {
            chaperButton[1].interactable = true;
            crown[0].SetActive(true);
        }
        if (playerInformation.chapter2 == 2)
        {
            chaperButton[2].interactable = true;
            crown[1].SetActive(true);
        }
        if (playerInformation.chapter3 == 3)
        {
            chaperButton[3].interactable = true;
            crown[2].SetActive(true);
        }
        if (playerInformation.chapter4== 4)
        {
            chaperButton[4].interactable = true;
            crown[3].SetActive(true);
        }
        if (playerInformation.chapter5 == 5)
        {
            chaperButton[5].interactable = true;
            crown[4].SetActive(true);
        }
        if (playerInformation.chapter6 == 6)
        {
            chaperButton[6].interactable = true;
            crown[5].SetActive(true);
        }
        if (playerInformation.chapter7 == 7)
        {
            chaperButton[7].interactable = true;
            crown[6].SetActive(true);
        }
        // Chapter 8 only shows its crown, because no ninth button is unlocked.
        if (playerInformation.chapter8 == 8)
        {
            crown[7].SetActive(true);
        }
    }
}
