/*
 * Holds references to dialogue panels, text fields, buttons, chapter title images and an XML story
 * asset. It swaps the speaker portrait by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Xml.Serialization;

public class StoryTools : MonoBehaviour
{
    //变量
    [Header("GamePanel")]
    public GameObject DialoguePanel;
    public GameObject[] StoryPanel;
    public GameObject[] OptionsPanel;
    public GameObject[] ItemPanel;
    public GameObject[] ResultPanel;

    [Header("Image Objects")]
    public Image roleA;
    public Image chaptername;
    public Sprite[] storyhead;
    public Sprite[] storyname;

    [Header("Text Objects")]
    //XML
    public TextAsset storyfile;   
    public Text NameA;
    public Text DialogueText;
    public Text Choice;
    public Button Continuetalk;
    public Button[] OptionButton;


    //具体换图
    public void RoleChange(string role)
    {
        // Matches the speaker's name exactly and case-sensitively to a storyhead index from 0 to
        // 9, so "Quinn" shows storyhead[2]. An unlisted name keeps the previous portrait, so
        // storyhead needs ten sprites in this order.
        switch (role)
        {
            case "Jade":
                roleA.sprite = storyhead[0];
                break;
            case "妈妈":
                roleA.sprite = storyhead[1];
                break;
            case "Quinn":
                roleA.sprite = storyhead[2];
                break;
            case "黑鸟":
                roleA.sprite = storyhead[3];
                break;
            case "Caroline":
                roleA.sprite = storyhead[4];
                break;
            case "黑影":
                roleA.sprite = storyhead[5];
                break;
            case "爸爸":
                roleA.sprite = storyhead[6];
                break;
            case "守卫":
                roleA.sprite = storyhead[7];
                break;
            case "Erick":
                roleA.sprite = storyhead[8];
                break;
            case "讲故事的老爷爷":
                roleA.sprite = storyhead[9];
                break;

        }
    }
}
