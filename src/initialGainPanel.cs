/*
 * Fills this object's Text on the victory screen from the JudgeWin component on WinPlace, read
 * once in Start. whichIcon 1, 2 and 3 show the A, B and C crystals gained as "X n". whichIcon 0
 * and 4 show a fixed "X 1" count when isSpecialThingNum is set; otherwise they show the name of
 * the egg or weapon for the current chapter.
 */
using UnityEngine;
using UnityEngine.UI;

public class initialGainPanel : MonoBehaviour
{
    /// <summary>
    /// Selects the count label rather than the item name for whichIcon 0 and 4; it is ignored for 1
    /// to 3.
    /// </summary>
    public bool isSpecialThingNum;
    public int whichIcon=1; //1,2,3 代表三个碎片。  0代表特殊的蛋    4代表特殊的武器
    private int gainHowMuchA;
    private int gainHowMuchB;
    private int gainHowMuchC;
    private int chapter;
    bool jadeEgg;
    int lightWeapon;
    bool momEgg;
    bool CarolineEgg;
    bool dadEgg;
    bool colorfulCristal;
    int iceWeapon;
    bool magicCollect;


    // Start is called before the first frame update
    void Start()
    {
        gainHowMuchA = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberA();
        gainHowMuchB = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberB();
        gainHowMuchC = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberC();
        chapter = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        Debug.Log(gainHowMuchA+"Debug.Log(cristalNumberA);");
        Debug.Log(gainHowMuchB + "Debug.Log(cristalNumberB);"); 
        Debug.Log(gainHowMuchC + "Debug.Log(cristalNumberC);");

        // A whichIcon outside 0 to 4 leaves the text unchanged.
        switch (whichIcon)
        {
            //特殊的蛋
            case 0:
                if (isSpecialThingNum)
                {
                    GetComponent<Text>().text = "X 1";
                }
                else
                switch (chapter)
                {
                    // Chapters 1 to 4 each name an egg; chapters 5 to 7 and any other chapter
                    // leave the existing text.
                    case 1:
                        GetComponent<Text>().text = "Jade的鸟蛋";
                        break;
                    case 2:
                        GetComponent<Text>().text = "妈妈的鸟蛋";
                        break;
                    case 3:
                        GetComponent<Text>().text = "Caroline的鸟蛋";
                        break;
                    case 4:
                        GetComponent<Text>().text = "爸爸的鸟蛋";
                        break;
                    case 5:
                        
                        break;
                    case 6:
                       
                        break;
                    case 7:
                        break;
                }
                break;
            //冰魔法水晶显示
            case 1:
                GetComponent<Text>().text = "X " + gainHowMuchA.ToString();
                break;
            //火魔法水晶显示
            case 2:
                GetComponent<Text>().text = "X " + gainHowMuchB.ToString();
                break;
            //雷魔法水晶显示
            case 3:
                GetComponent<Text>().text = "X " + gainHowMuchC.ToString();
                break;
            //特殊的武器
            case 4:
                if (isSpecialThingNum)
                {
                    GetComponent<Text>().text = "X 1"; 
                }
                else
                switch (chapter)
                {
                    // Only chapters 1 and 6 name a weapon; every other chapter leaves the text as
                    // it was.
                    case 1:
                       GetComponent<Text>().text = "惊雷法杖";
                        break;
                    case 2:
                       
                        break;
                    case 3:
                        
                        break;
                    case 4:
                       
                        break;
                    case 5:
                      
                        break;
                    case 6:
                        GetComponent<Text>().text = "冰封法杖";
                        break;
                    case 7:
                       
                        break;
                }
                break;
            
        }
    }
    void Update()
    {
        
    }
}
