/*
 * Keeps the player's progress as one PlayerInformation in an XML file, written by save and read by
 * load through XmlManager. createOrLoad reads the file if present or writes a default record.
 * autoSave merges the outcome of the current run into the loaded record: fight results come from
 * JudgeWin on WinPlace, only when GameSet reports a win, and story flags come from DialogueData on
 * GameSet. It then deletes the old file and saves the result. All methods share the
 * playerInformation field, and load replaces it only when the file deserializes.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{

    /// <summary>
    /// Guards against adding DialogueData's special points twice: the first autoSave adds them and
    /// sets this flag, and nothing in this class clears it.
    /// </summary>
    private bool spointHasChange;

    public PlayerInformation playerInformation;                 // 玩家信息类的实例对象。   存放着玩家的各种信息。
    string dataFileName = "saveItem.Xml";                    // 存储文件的名称。

    XmlManager xmlManager = new XmlManager();               // 用来生成xml文件
    //---------------------------------------以上为基础内容----------------------------------------------//



    //获取玩家的属性信息--------玩家对象-----------------------
    //---------返回玩家的信息对象以获取相关的存储到的属性-------
    public PlayerInformation GetPlayerInformation()
    {
        // Rereads the file on every call, dropping unsaved changes to playerInformation. With no
        // file, load still runs setLoadData, so playerInformation must already be set.
        load();

        return playerInformation;
    }
    //----------获取平台dataPath
    string getDataPath()
    {
        // Android uses persistentDataPath; all other platforms use Application.dataPath.
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.persistentDataPath;
        }
        return Application.dataPath;
    }
    //------------存储信息函数（还会用到保存功能）--
    public void save()
    {
        //------获取文件路径-------
        string filePath = getDataPath() + "/" + dataFileName;

        //-----序列化用的字符串-（）里面的是序列化的对象---
        string saveItemXmlString;

        //-----------生成一个XML文档内容的字符串
        saveItemXmlString = xmlManager.serializeObject(playerInformation, typeof(PlayerInformation));

        //玩家数据信息生成XML---用于保存
        xmlManager.createXML(filePath, saveItemXmlString);  // 生成XML字符串到filePath指向的文件里。
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Each flag or unlock keeps its saved value when already true or nonzero, and is filled from
    /// this run only when false or zero, so earlier unlocks stay set. The old file is deleted
    /// before the new values are built and saved.
    /// </summary>
    public void autoSave()
    {
        //------保存之前读取之前数据，数据来自之前的读取--
        if (playerInformation == null)
            load();
        //-----------删除之前数据---
        delete();
        //----------获取新的参数，并且更新到了新的参数里面，在新创立一个数据保存---
        //判断现在的数据是什么
        bool j = playerInformation.jadeEgg;
        // Egg and crystal flags are taken from JudgeWin only when GameSet reports a win.
        if (j == false)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
                j = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getJadeEgg();
        

        bool d = playerInformation.dadEgg;
        if (d == false)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
                d = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getDadEgg();

        bool m = playerInformation.momEgg;
        if (m == false)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
                m = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getMomEgg();

        bool cc = playerInformation.colorfulCristal;
        if (cc == false)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
                cc = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getColorfulCristal();

        // Story flags come from DialogueData with no win check.
        bool qe = playerInformation.QuinnEgg;
        if (qe == false)
            qe = GameObject.Find("GameSet").GetComponent<DialogueData>().getQuinnEgg();

        // A saved 0 takes DialogueData's value. A saved 2 takes it too, but falls back to 2 when
        // it is 0. Any other saved value is kept. Example: saved 2 with DialogueData 3 gives 3,
        // with DialogueData 0 gives 2, and saved 1 stays 1.
        int mcs = playerInformation.magicContractSplit;
        if (mcs == 0)
            mcs = GameObject.Find("GameSet").GetComponent<DialogueData>().getMagicContractSplit();
        //这里解决无法获得第二片碎片的现象
        else if (mcs == 2)
            
            {
                mcs = GameObject.Find("GameSet").GetComponent<DialogueData>().getMagicContractSplit();
             if (mcs == 0)
                mcs = 2;
            }

        bool mc = playerInformation.magicContract;
        if (mc == false)
            mc = GameObject.Find("GameSet").GetComponent<DialogueData>().getMagicContract();

        bool ch = playerInformation.carolinHelp;
        if (ch == false)
            ch = GameObject.Find("GameSet").GetComponent<DialogueData>().getCarolinHelp();

        


        // A, B and C gain this fight's counts on a win; D is carried over unchanged, as are the
        // three levels below.
        int A = playerInformation.A_cristalNumber;
        int B = playerInformation.B_cristalNumber;
        int C = playerInformation.C_cristalNumber;
        int D = playerInformation.D_cristalNumber;
        if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
        {
            A = A + GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberA();
            B = B + GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberB();
            C = C + GameObject.Find("WinPlace").GetComponent<JudgeWin>().getCristalNumberC();
        }



        int H = playerInformation.HPLevel;
        int a = playerInformation.atkLevel;
        int c = playerInformation.cureLevel;



        // fireWeapon is only carried over; the ice and light weapons are filled when zero after a
        // win.
        int fw = playerInformation.fireWeapon;
        int iw = playerInformation.iceWeapon;
        if (iw == 0&&GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
            iw = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getIceWeapon();
        int lw = playerInformation.lightWeapon;
        if (lw == 0&&GameObject.Find("GameSet").GetComponent<GameSet>().getisWin())
            lw = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getLightWeapon();
        

        // Each chapterN is set only when it is still 0, the run was won and JudgeWin reports
        // chapter N; it then stores N. Winning chapter 3 sets c3 to 3 and leaves the other
        // chapters as saved.
        int c1 = playerInformation.chapter1;
        if (c1 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 1)
            {
                c1 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
                Debug.Log("c1 ="+c1);
            }
           
        int c2 = playerInformation.chapter2;
        if (c2 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 2)
                c2 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c3 = playerInformation.chapter3;
        if (c3 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 3)
                c3 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c4 = playerInformation.chapter4;
        if (c4 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 4)
                c4 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c5 = playerInformation.chapter5;
        if (c5 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 5)
                c5 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c6 = playerInformation.chapter6;
        if (c6 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 6)
                c6 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c7 = playerInformation.chapter7;
        if (c7 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 7)
                c7 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
        int c8 = playerInformation.chapter8;
        if (c8 == 0)
            if (GameObject.Find("GameSet").GetComponent<GameSet>().getisWin() && GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter() == 8)
                c8 = GameObject.Find("WinPlace").GetComponent<JudgeWin>().getChapter();
    
        // sp starts from the saved value; DialogueData's points are added only on the first
        // autoSave of this instance.
        int sp = playerInformation.specialPoints;
        Debug.Log("读取的独特值： "+sp);
        if(!spointHasChange)
        {
            sp = sp + GameObject.Find("GameSet").GetComponent<DialogueData>().getSpecialPoints();
            spointHasChange = true;
        }
        Debug.Log("更改之后的独特值： "+sp);

        //--------------根据得到的信息更新-----------------------------
        playerInformation.updatePlayerInformation(j, qe, d, m, cc, mcs, mc, ch, A, B, C, D, H, a, c, fw, iw, lw, c1, c2, c3, c4, c5, c6, c7, c8, sp);
        Debug.Log("PLAYER: "+playerInformation.A_cristalNumber);
        //---------------保存更改的情况-----------------------
        save();
        Debug.Log("保存数据!");
    }
    //-----------删除之前的数据

    public void delete()
    {

        // Deletes the save file when present; a missing file only logs a message.
        string filePath = getDataPath() + "/" + dataFileName;

        if (xmlManager.hasFile(filePath))
        {
            xmlManager.deleteXML(filePath);

            Debug.Log("删除原有存档，建立新档");

        }
        else
        {

            Debug.Log("直接建立新存档");

        }
    }

    /// <summary>
    /// Loads an existing save, or builds a default record and saves it at once so the file exists
    /// for later loads. In the default, the levels H, a and f start at 1, and everything else
    /// starts at false or 0.
    /// </summary>
    public void createOrLoad()
    {
        string filePath = getDataPath() + "/" + dataFileName;

        if (xmlManager.hasFile(filePath))
        {
            load();

            Debug.Log("已有存档，读取存档");
        }
        else
        {
            // 这里实例化了一个player对象。并且进行了初始化。




            //给各个值赋初值
            bool j = false;

            bool d = false;
            bool m = false;
            bool c = false;
            bool q = false;
            int mcs = 0;
            bool mc = false;
            bool ch = false;
            int A = 0;
            int B = 0;
            int C = 0;
            int D = 0;
            int H = 1;
            int a = 1;
            int f = 1;
            int fw = 0;
            int iw = 0;
            int lw = 0;
            int c1 = 0;
            int c2 = 0;
            int c3 = 0;
            int c4 = 0;
            int c5 = 0;
            int c6 = 0;
            int c7 = 0;
            int c8 = 0;
            int sp = 0;


            // Argument order matters: QuinnEgg is second, after jadeEgg, matching
            // updatePlayerInformation and setLoadData. Swapping two arguments of the same type
            // would still compile.
            playerInformation = new PlayerInformation(j, q, d, m, c, mcs, mc, ch, A, B, C, D, H, a, f, fw, iw, lw, c1, c2, c3, c4, c5, c6, c7, c8, sp);




            save();

            Debug.Log("没有存档，建立新存档");
        }

    }

    //-----------玩家数据读取加载出来-------------
    public void load()
    {

        //-------获取文件的路径---两个中的一个路径
        string filePath = getDataPath() + "/" + dataFileName;

        //-------主要是判断是否有这个知道的文件存在-----------
        if (xmlManager.hasFile(filePath))
        {
            //--------反序列化，返回值要强制转换--------
            string saveItemXmlString = xmlManager.loadXML(filePath);
            // The as cast yields null when the result is not a PlayerInformation, and the check
            // below treats that as no save.
            PlayerInformation savedInformation = xmlManager.deserializeObject(saveItemXmlString, typeof(PlayerInformation)) as PlayerInformation;

            if (savedInformation != null)
            {
                //-----如果有东西--则读取--


                playerInformation = savedInformation;

            }
            else
            {
                //----如果没有东西就提示没有存档---
                Debug.Log("没有存档");
            }


        }

        // Runs even when no file exists, rebuilding whatever playerInformation currently holds; a
        // null field at that point would throw.
        setLoadData();
    }

    /// <summary>
    /// Reloads from disk and logs a few values for inspection.
    /// </summary>
    public void pressLoadButton()
    {
        load();

        printData();
    }

    public void pressSaveButton()
    {
        autoSave();
    }

    /// <summary>
    /// Replaces playerInformation with a new instance built from its own 27 values. Objects that
    /// kept the old reference, such as those from GetPlayerInformation, stop seeing later changes.
    /// </summary>
    public void setLoadData()
    {
        bool j = playerInformation.jadeEgg;

        bool q = playerInformation.QuinnEgg;

        bool d = playerInformation.dadEgg;
        bool m = playerInformation.momEgg;
        bool cc = playerInformation.colorfulCristal;
        int mcs = playerInformation.magicContractSplit;
        bool mc = playerInformation.magicContract;
        bool ch = playerInformation.carolinHelp;
        int A = playerInformation.A_cristalNumber;
        int B = playerInformation.B_cristalNumber;
        int C = playerInformation.C_cristalNumber;
        int D = playerInformation.D_cristalNumber;
        int H = playerInformation.HPLevel;
        int a = playerInformation.atkLevel;
        int c = playerInformation.cureLevel;
        int fw = playerInformation.fireWeapon;
        int iw = playerInformation.iceWeapon;
        int lw = playerInformation.lightWeapon;
        int c1 = playerInformation.chapter1;
        int c2 = playerInformation.chapter2;
        int c3 = playerInformation.chapter3;
        int c4 = playerInformation.chapter4;
        int c5 = playerInformation.chapter5;
        int c6 = playerInformation.chapter6;
        int c7 = playerInformation.chapter7;
        int c8 = playerInformation.chapter8;
        int sp = playerInformation.specialPoints;



        playerInformation = new PlayerInformation(j, q, d, m, cc, mcs, mc, ch, A, B, C, D, H, a, c, fw, iw, lw, c1, c2, c3, c4, c5, c6, c7, c8, sp);
    }

    void printData() {
        Debug.Log("碎片： "+playerInformation.magicContractSplit);
        Debug.Log("calo帮助： " + playerInformation.carolinHelp);
        Debug.Log("独特值： " + playerInformation.specialPoints);


    }

}
