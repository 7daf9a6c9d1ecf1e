/*
 * Plays the game's music and sound effects through two AudioSources, and keeps four sound toggles
 * as two on/off pairs. Slot 0 of BKmusic carries looping background music, taken from the story or
 * fight clips. Slot 1 plays one-shot interface and fight effects. UI events pass an index to the
 * Change methods to pick a clip, call ToggleController to flip a toggle pair, and call
 * VolumeChange to write a slider value into the mixer. Start sets the opening story track and the
 * default toggle state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Serialization;

public class AudioTools : MonoBehaviour
{
    //变量
    [Header("音效")]
    public AudioMixer audioMixer;
    /// <summary>
    /// Index 0 is the music source and index 1 the effect source; every method here reaches both by
    /// index.
    /// </summary>
    [Header("BKMusic")]
    public AudioSource[] BKmusic;
    private bool isPlayBK=true;

    [Header("UI音效")]
    public AudioClip[] UIsound;
    [Header("打击音效")]
    public AudioClip[] UIfight;

    [Header("故事音乐")]
    public AudioClip[] Storymusic;
    private DialogueBox dialogueBox;
    private bool isstoryPlay;

    [Header("战斗音乐")]
    public AudioClip[] Fightmusic;

    //对话设置
    private bool toggleChange;
    private int soundid;
    [Header("VolumeSlider")]
    public Slider[] volumeSlider;
    /// <summary>
    /// Four toggles used as two exclusive pairs, 0 with 1 and 2 with 3; Start and ToggleController
    /// always leave one toggle of a pair on and the other off.
    /// </summary>
    [Header("VolumeToggle")]
    public Toggle[] soundToggle;

    void Start()
    {
       
        // Starts story track 0 on the music source; loop is set after Play and still makes the
        // running clip repeat.
        BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[0];
        BKmusic[0].Play();
        BKmusic[0].loop = true;

        // Default state is the first toggle of each pair on and the second off, the same as
        // ToggleController cases 0 and 1.
        soundToggle[0].isOn = true;
        soundToggle[1].isOn = false;
        soundToggle[2].isOn = true;
        soundToggle[3].isOn = false;
    }

    //UI音乐
    public void ChangeUI(int UInum)
    {
       
        // Ids 0 to 4 pick UIsound[id]; any other id assigns nothing, so the Play below replays
        // whatever clip the effect source already holds.
        switch (UInum)
        {
            case 0:
            BKmusic[1].GetComponent<AudioSource>().clip = UIsound[0];
            break;
            case 1:
            BKmusic[1].GetComponent<AudioSource>().clip = UIsound[1];
            break;
            case 2:
            BKmusic[1].GetComponent<AudioSource>().clip = UIsound[2];
            break;
            case 3:
            BKmusic[1].GetComponent<AudioSource>().clip = UIsound[3];
            break;
            case 4:
            BKmusic[1].GetComponent<AudioSource>().clip = UIsound[4];
            break;
        }
        BKmusic[1].Play();

    }

    //切换音乐
    public void ChangeStory(int storyid)
    {
        // Ids 0 to 4 select Storymusic[id]; for any other id the current music clip restarts from
        // the beginning instead.
        switch (storyid)
        {
            case 0:
            BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[0];
            break;
            case 1:
            BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[1];
            break;
            case 2:
            BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[2];
            break;
            case 3:
            BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[3];
            break;
            case 4:
            BKmusic[0].GetComponent<AudioSource>().clip = Storymusic[4];
            break;
        }
        BKmusic[0].Play();
        BKmusic[0].loop = true;
    }

    //切换特效音乐
    public void ChangePower(int powerid)
    {
        // Ids 0 to 11 choose UIfight[id] for the effect source; an unknown id replays its previous
        // clip, as in ChangeUI.
        switch (powerid)
        {
            case 0:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[0];
            break;
            case 1:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[1];
            break;
            case 2:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[2];
            break;
            case 3:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[3];
            break;
            case 4:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[4];
            break;
            case 5:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[5];
            break;
            case 6:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[6];
            break;
            case 7:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[7];
            break;
            case 8:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[8];
            break;
            case 9:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[9];
            break;
            case 10:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[10];
            break;
            case 11:
            BKmusic[1].GetComponent<AudioSource>().clip = UIfight[11];
            break;
        }
        BKmusic[1].Play();
    }
   
    /// <summary>
    /// Play sits inside each case, so an id outside 0 to 6 leaves the current music untouched
    /// instead of restarting it as ChangeStory does.
    /// </summary>
    public void ChangeFight(int fightid)
    {
        
        switch (fightid)
        {
            case 0:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[0];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 1:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[1];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 2:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[2];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 3:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[3];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 4:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[4];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 5:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[5];
                BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
            case 6:
            BKmusic[0].GetComponent<AudioSource>().clip = Fightmusic[6]; BKmusic[0].Play();
                BKmusic[0].loop = true;
                break;
        }
    }
    #region
    //切换孩子
    public void ToggleController(int toggleid)
    {
        // Cases 0 and 2 set the first pair and cases 1 and 3 the second; for example
        // ToggleController(2) turns toggle 0 off and toggle 1 on.
        switch (toggleid)
        {
            //音乐开关
            case 0:
                soundToggle[0].isOn = true;
                soundToggle[1].isOn = false;
                break;
            case 1:
                soundToggle[2].isOn = true;
                soundToggle[3].isOn = false;
                break;
            case 2:
                soundToggle[0].isOn = false;
                soundToggle[1].isOn = true;
                break;
            case 3:
                soundToggle[2].isOn = false;
                soundToggle[3].isOn = true;
                break;
        }
    }
    
    //修改声音
    public void VolumeChange(float volume)
    {
        // The slider value goes unscaled to the mixer's exposed BKVolume parameter; SetFloat
        // returns false when that parameter is not exposed, and that result is ignored here.
        audioMixer.SetFloat("BKVolume", volume);
    }
    #endregion
}
