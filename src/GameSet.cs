/*
 * Runs the battle UI state: the game panels, result screens, a win check and two timed warnings.
 * EnterWin(0) arms the win check, switches the fight music through AudioTools.ChangeFight and
 * shows the boss warning. Update then checks every frame until no object tagged Enemy remains,
 * sets the win flag once and switches to track 5. The pause state lives in isStop; ActivePanel
 * sets it and enemyStop exposes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameSet : MonoBehaviour
{
    [Header("GamePanel")]
    public GameObject[] GamePanel;
    [Header("GameResult")]
    public GameObject[] ResultPanel;
    [Header("WinCircle")]
    public GameObject[] WinCircle;
    [Header("Cloud")]
    public Rigidbody2D[] Cloud;
    [Header("warning")]
    public GameObject[] warning;

    bool iswin;
    bool canwin;
    bool warn;
    bool bosswarn;

    int musicid;
    float warnclock;
    float bosswarnclock;

    //胜利点
    Rigidbody2D winningplace;

    [HideInInspector]
    public bool isStop;
    // Start is called before the first frame update
    void Start()
    {
        GamePanel[0].SetActive(true);
    }

    public void MoveCloud()
    {
        // Uses the default force mode, so this is a single push during the current physics step;
        // the cloud object is destroyed 0.3 s later.
        Cloud[0].AddForce(Vector2.right*40);
        Destroy(Cloud[0].gameObject, 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        if (canwin)
        {
            // The lookup returns null only when no active object carries the Enemy tag, so enemies
            // must already exist when EnterWin(0) is called, or the next frame declares a win.
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                iswin = true;
                WinCircle[0].SetActive(true);
                // Cleared so that the win branch runs only once for each EnterWin(0).
                canwin = false;

                GameObject.Find("GameSet").GetComponent<AudioTools>().ChangeFight(5);

                Debug.Log("enemy all dead");

            }
        }
        if (warn)
        {
            // Accumulates scaled time, so warning[0] stays up just over 0.5 s. Calling EnterWin(1)
            // again while it is showing does not reset warnclock.
            warnclock += Time.deltaTime;
            if (warnclock > 0.5f)
            {
                warning[0].SetActive(false);
                warn = false;
                warnclock = 0;
            }
        }
        if (bosswarn)
        {
            bosswarnclock += Time.deltaTime;
            // The boss warning stays up just over 1 s of scaled time, then the flag and clock are
            // reset for the next use.
            if (bosswarnclock > 1f)
            {
                warning[1].SetActive(false);
                bosswarn = false;
                bosswarnclock = 0;
            }
        }
    }

    public void EnterWin(int can)
    {
        switch (can)
        {
            case 0:
                canwin = true;
                GameObject.Find("GameSet").GetComponent<AudioTools>().ChangeFight(0);
                bosswarn = true;
                warning[1].SetActive(true);
                break;
            case 1:
                warn = true;
                warning[0].SetActive(true);
                break;
        }
    }

    public void ActivePanel(int panelid)
    {
        switch (panelid)
        {
            // Case 0 hides both overlay panels and resumes. Cases 1 and 2 each show one overlay
            // and hide the other. Case 3 shows GamePanel[0] without touching the others. Every
            // case except 0 sets isStop.
            case 0:
                GamePanel[1].SetActive(false);
                GamePanel[2].SetActive(false);
                isStop = false;
                break;
            case 1:
                GamePanel[1].SetActive(true);
                GamePanel[2].SetActive(false);
                isStop = true;
                break;
            case 2:
                GamePanel[1].SetActive(false);
                GamePanel[2].SetActive(true);
                isStop = true;
                break;
            case 3:
                GamePanel[0].SetActive(true);
                isStop = true;
                break;
        }
    }

    public void GameOver(int overid)
    {
        switch (overid)
        {
            case 0:
                ResultPanel[0].SetActive(true);
                break;
            case 1:
                ResultPanel[0].SetActive(false);
                ResultPanel[1].SetActive(true);
                break;
            case 2:
                ResultPanel[2].SetActive(true);
                break;

        }
    }

    public bool getisWin()
    {
        return iswin;
    }

    public bool enemyStop()
    {
        return isStop;
    }
}
