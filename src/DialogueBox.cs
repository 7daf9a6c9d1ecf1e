/*
 * Runs a chapter's dialogue. ActiveStory opens the chapter and sets storyID, Update reloads the
 * Dialogue with that ID every frame, and Talking or DialogueSkip show its speaker/text pairs
 * through dialogue_index. When the lines run out, storyID picks either an options panel or a
 * two-button choice. ClickOption answers a button by opening item or result panels, or by moving
 * storyID to a follow-up dialogue. The static nextStory carries a chapter into Start after a scene
 * reload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class DialogueBox : StoryTools
{

    Dialogue dialogue;
    DialogueContainer container;
    /// <summary>
    /// Next line to show; line i is Source[2i] (speaker) and Source[2i+1] (text). A value equal to
    /// Source.Length / 2 means the lines just ended, and ClickOption sets Length / 2 + 1 to mark
    /// that an item or result panel was opened.
    /// </summary>
    int dialogue_index;
    int currentID;
    int fightid;
    /// <summary>
    /// ID of the Dialogue that Update keeps loading; it starts at 1, and ClickOption moves it to
    /// follow-up IDs 9 to 14.
    /// </summary>
    private int storyID = 1;
    //重新载入地图后要打开的剧情
    public static int nextStory;


    /// <summary>
    /// The panel and title come from index inputID, but the dialogue ID is inputID + 1, so
    /// ActiveStory(2) shows StoryPanel[2] and loads dialogue 3 on the next Update.
    /// </summary>
    public void ActiveStory(int inputID)
    {
        currentID = inputID;
        storyID = inputID + 1;
        StoryPanel[inputID].SetActive(true);
        chaptername.sprite=storyname[inputID];
        chaptername.gameObject.SetActive(true);
        Destroy(chaptername,1);
        DialoguePanel.SetActive(true);
        Continuetalk.gameObject.SetActive(true);
        // OptionsPanel[3] stays up while lines play; every end-of-lines branch in Talking and
        // DialogueSkip hides it.
        OptionsPanel[3].SetActive(true);
        Debug.Log("进入第"+storyID+"章");
    }


    /// <summary>
    /// Keeps the last dialogue whose ID matches; with no match the previous one stays.
    /// </summary>
    public void LoadStory(int chapterID)
    {
        foreach (Dialogue dialogue in container.dialogues)
        {
            if (dialogue.ID == chapterID)
            {
                SetDialogue(dialogue);
            }
        }
    }

    private void SetDialogue(Dialogue chapter)
    {
        dialogue = chapter;
    }

    void Start()
    {
        container = DialogueContainer.Load(storyfile);
        NameA.text = string.Empty;
        DialogueText.text = string.Empty;
        if (nextStory > 0)
        {
            ActiveStory(nextStory);
            nextStory = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, a storyID change in ClickOption takes effect on the next
        // frame.
        LoadStory(storyID);
    }


    public void DialogueSkip()
    {
        // Jumps to the last line. With Source.Length 10 (5 lines) the index becomes 4, Source[8]
        // and Source[9] are shown, and it ends at 5, the "just ended" value that LoadChoices
        // checks.
        dialogue_index = dialogue.Source.Length / 2 - 1;
        LoadDialogues(dialogue_index);
        dialogue_index = dialogue_index + 1;
        //剧情需要选项
        if ((storyID > 0 && storyID < 4) || (storyID >= 8 && storyID <= 9))
        {
            //选项面板关
            OptionsPanel[3].SetActive(false);
            LoadPanels(0);
        }
        else if (storyID == 10)
        {
            //选项面板关
            OptionsPanel[3].SetActive(false);
            LoadPanels(2);
        }
        //剧情需要选择
        else if ((storyID < 8 && storyID >= 4) || (storyID >= 11 && storyID <= 14))
        {
            
            OptionsPanel[3].SetActive(false);
            LoadChoices(storyID);
        }
        Debug.Log("跳过对话");
    }
    public void Talking()
    {
        // Once dialogue_index reaches the line count, every further call falls through to the
        // storyID branches. IDs 1–3 and 8–9 get LoadPanels(0), 10 gets LoadPanels(2), 4–7 and
        // 11–14 get a choice, and other IDs get nothing.
        if (dialogue_index < dialogue.Source.Length / 2)
        {
            LoadDialogues(dialogue_index);
            dialogue_index = dialogue_index + 1;
            Debug.Log("目前对话行:" + dialogue_index);
            Debug.Log("总对话数:" + dialogue.Source.Length / 2);
        }
        //剧情需要选项
        else if ((storyID > 0 && storyID < 4) || (storyID >= 8 && storyID <= 9))
        {
            //选项面板关
            OptionsPanel[3].SetActive(false);
            LoadPanels(0);
        }
        else if (storyID == 10)
        {
            //选项面板关
            OptionsPanel[3].SetActive(false);
            LoadPanels(2);
        }
        //剧情需要选择
        else if ((storyID < 8 && storyID >= 4) || (storyID >= 11 && storyID <= 14))
        {
            
            OptionsPanel[3].SetActive(false);
            LoadChoices(storyID);
        }

    }

    /// <summary>
    /// Uses the dialogue_index field rather than the index parameter; both callers pass that same
    /// value.
    /// </summary>
    void LoadDialogues(int index)
    {
        //Load char and dialogue text
        NameA.text = dialogue.Source[dialogue_index * 2];
        DialogueText.text = dialogue.Source[dialogue_index * 2 + 1];
        //Change Role
        RoleChange(NameA.text);
        Debug.Log("storyID:" + storyID);
        
    }

    /// <summary>
    /// The storyID blocks are separate ifs, so when a case changes storyID, the block for the new
    /// ID also runs in this call with the same option. Example: storyID 6 with option 2 switches to
    /// 11 with index 0. The 11 block's case 2 then fails its index check and only closes
    /// ItemPanel[1] and ResultPanel[1].
    /// </summary>
    public void ClickOption(int option)
    {
        if (storyID == 4)
        {
            switch (option)
            {
                case 0:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[0].gameObject.SetActive(true);
                    // With 5 lines the marker is 6. Talking treats it as finished, and LoadChoices
                    // then shows OptionsPanel[0] instead of reopening the choice.
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[0].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    ItemPanel[0].gameObject.SetActive(false);
                    ResultPanel[0].gameObject.SetActive(false);
                    LoadPanels(0);
                    break;
            }
        }
        if (storyID == 5)
        {
            switch (option)
            {
                case 0:
                    //这里用输入ID的方式加载special的剧情 从指定的位置开始剧情
                    storyID = 9;
                    dialogue_index = 0;
                    DialoguePanel.SetActive(true);
                    OptionsPanel[1].gameObject.SetActive(false);
                    break;
                case 1:
                    storyID = 10;
                    dialogue_index = 0;
                    DialoguePanel.SetActive(true);
                    OptionsPanel[1].gameObject.SetActive(false);
                    break;
            }
        }
        if (storyID == 6)
        {
            switch (option)
            {
                case 0:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[0].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[1].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    storyID = 11;
                    dialogue_index = 0;
                    DialoguePanel.SetActive(true);
                    ItemPanel[0].gameObject.SetActive(false);
                    ResultPanel[1].gameObject.SetActive(false);

                    break;
            }
        }
        if (storyID == 11)
        {
            switch (option)
            {
                case 0:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[1].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[1].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    // Moves to dialogue 12 only after an outcome panel has set the marker;
                    // otherwise option 2 just closes the panels.
                    if (dialogue_index == dialogue.Source.Length / 2 + 1)
                    {
                        storyID = 12;
                        dialogue_index = 0;
                    }
                    DialoguePanel.SetActive(true);
                    ItemPanel[1].gameObject.SetActive(false);
                    ResultPanel[1].gameObject.SetActive(false);
                    break;



            }
        }
        if (storyID == 12)
        {
            switch (option)
            {
                case 0:
                    // Advances to dialogue 13 only when dialogue_index is exactly 4; at any other
                    // position option 0 does nothing.
                    if (dialogue_index == 4)
                    {

                        OptionsPanel[1].gameObject.SetActive(false);
                        DialoguePanel.SetActive(true);
                        storyID = 13;
                        dialogue_index = 0;
                    }

                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[2].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    ItemPanel[2].gameObject.SetActive(false);
                    DialoguePanel.SetActive(true);

                    break;

            }
        }
        if (storyID == 13)
        {
            switch (option)
            {
                case 0:
                    if (dialogue_index == 2)
                    {
                        OptionsPanel[1].gameObject.SetActive(false);
                        ItemPanel[3].gameObject.SetActive(true);
                        dialogue_index = dialogue.Source.Length / 2 + 1;
                    }
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[2].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;

                case 2:
                    ItemPanel[3].gameObject.SetActive(false);
                    ResultPanel[2].gameObject.SetActive(false);
                    LoadPanels(0);
                    break;
            }
        }
        if (storyID == 7)
        {
            switch (option)
            {
                case 0:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[3].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[4].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    // Same marker check as dialogue 11. After switching to 14, the 14 block below
                    // runs option 2 and closes ItemPanel[3] and ResultPanel[4].
                    if (dialogue_index == dialogue.Source.Length / 2 + 1)
                    {
                        storyID = 14;
                        dialogue_index = 0;
                    }

                    DialoguePanel.SetActive(true);
                    ItemPanel[4].gameObject.SetActive(false);
                    ResultPanel[3].gameObject.SetActive(false);
                    break;
            }
        }
        if (storyID == 14)
        {
            switch (option)
            {
                case 0:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ItemPanel[3].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 1:
                    OptionsPanel[1].gameObject.SetActive(false);
                    ResultPanel[4].gameObject.SetActive(true);
                    dialogue_index = dialogue.Source.Length / 2 + 1;
                    break;
                case 2:
                    DialoguePanel.SetActive(true);
                    ItemPanel[3].gameObject.SetActive(false);
                    ResultPanel[4].gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Option[0] is the prompt, and Option[1] and Option[2] are the button labels. The choice panel
    /// opens only when the lines have just ended; any other index value shows OptionsPanel[0].
    /// </summary>
    void LoadChoices(int choiceID)
    {
        //Core
        Choice.text = dialogue.Option[0];
        OptionButton[0].gameObject.GetComponentInChildren<Text>().text = dialogue.Option[1];
        OptionButton[1].gameObject.GetComponentInChildren<Text>().text = dialogue.Option[2];
        if (dialogue_index == dialogue.Source.Length / 2)
        {
            LoadPanels(1);
        }
        else
        {
            LoadPanels(0);
        }

        Debug.Log("当前按键输入数值" + dialogue_index);
    }

    /// <summary>
    /// Only case 2 turns OptionsPanel[2] on, and no case turns it off; unknown IDs change nothing.
    /// </summary>
    void LoadPanels(int panelID)
    {
        switch (panelID)
        {
            case 0:
                OptionsPanel[0].gameObject.SetActive(true);
                OptionsPanel[1].gameObject.SetActive(false);
                DialoguePanel.SetActive(true);
                break;
            case 1:
                OptionsPanel[0].gameObject.SetActive(false);
                OptionsPanel[1].gameObject.SetActive(true);
                DialoguePanel.SetActive(false);
                break;
            case 2:
                OptionsPanel[0].gameObject.SetActive(false);
                OptionsPanel[1].gameObject.SetActive(false);
                OptionsPanel[2].gameObject.SetActive(true);
                DialoguePanel.SetActive(true);
                break;
        }

    }

    /// <summary>
    /// Loads build index chapter + currentID, so chapter 3 after ActiveStory(2) loads scene 5.
    /// </summary>
    public void ActiveFight(int chapter)
    {
        fightid = chapter+currentID;
        SceneManager.LoadScene(fightid);
    }
    public int StoryPlace()
    {
        return currentID;
    } 

}
