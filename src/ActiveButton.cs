/*
 * Button handlers for changing scenes, toggling panels and quitting. Scene changes go through
 * SceneManager by name or by build index, and the panel methods only flip the active state of
 * whatever GameObject the button passes in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActiveButton : MonoBehaviour
{
    DialogueBox dialogueBox;
    AudioTools audioTools;

    //进入关卡
    public void ActiveMap()
    {
        SceneManager.LoadSceneAsync("LoadingScene");
        // Runs in the same frame the load is requested, so createOrLoad executes while the current
        // scene is still active.
        GameObject.Find("GameSet").GetComponent<GameDataManager>().createOrLoad();
    }

    //进入人物界面
    public void ActivePerson()
    {
        SceneManager.LoadSceneAsync("LoadingScene");
        SceneManager.LoadScene("Person");
    }

    //开启战斗界面
    public void ReActiveFight(int chapter)
    {
        // The argument is a build index from the build settings, not a scene name.
        SceneManager.LoadScene(chapter);
    }

    //退出游戏
    public void ExitGame()
    {
        // Quits only if Escape went down in the same frame this method is called.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    //打开选项界面
    public void OpenSet(GameObject option)
    {
        //在各种有确定性的界面里打开
        option.SetActive(true);
    }

    //关闭选项界面
    public void CloseSet(GameObject option)
    {
        //在各种有确定性的界面里关闭
        option.SetActive(false);
    }

    //激活什么都没有得界面
    public void ActiveNone(GameObject none)
    {
        none.SetActive(true);
    }

    //关闭什么都没有得界面
    public void CloseNone(GameObject none)
    {
        none.SetActive(false);
    }

    //下一章（剧情界面）
    public void NextChapter(int chapter)
    {
        SceneManager.LoadScene("Map");
        dialogueBox = GameObject.Find("DialogueBox").GetComponent<DialogueBox>();
        chapter = dialogueBox.StoryPlace();
        DialogueBox.nextStory = chapter + 1;
    }

    //返回地图
    public void ReturnMap()
    {
        SceneManager.LoadScene("Map");
    }
}
