/*
 * Shows one character's introduction page at a time. Start loads every page from the XML asset
 * through CharacterContainer.Load, and each frame the page whose IntroID equals personalID is
 * copied into the Text fields, with its sprite placed in currentrole. NextPage and FormalPage keep
 * personalID within 0 to 6.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CharacterBox : MonoBehaviour
{
    private Character character;
    private CharacterContainer container;

    [Header("人物介绍")]
    //XML文件存放 
    public TextAsset characterfile;
    //人物台词存放
    public Text[] characterName;
    //人物精灵存放
    public Sprite[] spritedata;
    //通过控制ID值来改变对白及精灵
    public Image currentrole;

    [Header("按键")]
    //前翻按键初始化
    public Button forwardButton;
    //后翻按键初始化
    public Button nextButton;

    //ID存储
    private int personalID;
    void Start()
    {
        //读取外部XML文件并进行转化

        container = CharacterContainer.Load(characterfile);

    }
    void Update()
    {
        //通过控制ID值来控制精灵及介绍的读取
        LoadIntro(personalID);
    }
    //人物对白介绍
    public void LoadIntro(int currentID)
    {
        // When several pages share an IntroID, all are applied in list order, so the last match
        // wins.
        foreach (var i in container.persons)
        {
            //判断目前存储的ID 是否与XML文件中的任何ID相符，然后做出精灵的改变
            if (i.IntroID == currentID)
            {
                SetIntro(i);
                // The sprite is indexed by the ID itself, so spritedata needs an entry for every
                // ID from 0 to 6.
                currentrole.sprite = spritedata[currentID];
            }
        }
    }
    //字符转化
    private void SetIntro(Character person)
    {

        character = person;


        // Fills exactly seven lines, so each page needs at least seven text entries and
        // characterName needs at least seven elements.
        for (int i = 0; i <= 6; i++)
        {
            characterName[i].text = character.Text[i];
        }
    }


    //用于显示下一页人物对话
    public void NextPage()
    {
        //程序分支来回切换，（递增减）
        if (personalID < 6)
        {
            this.personalID++;
        }

    }
    //用于显示前一页人物对话
    public void FormalPage()
    {
        //程序分支来回切换，（递增减）
        if (personalID > 0)
        {
            this.personalID--;
        }
    }

}
