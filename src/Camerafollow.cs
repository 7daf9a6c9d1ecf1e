/*
 * Drives a side-scrolling camera that eases toward its Target on the x axis and also gates play
 * into stages. When something calls setIsMove(true), the camera stops following and, on each
 * physics step, the wall colliders for the current stage are switched on. After more than a second
 * stopped, it checks each step for any object tagged Enemy. Once none is left, it resumes
 * following and advances destroyFlag, and the next steps switch that stage's walls off again and
 * report to the GameSet object through EnterWin. destroyFlag is the shared state that ties the
 * stop, close and open steps together.
 */
using UnityEngine;

public class Camerafollow : MonoBehaviour {


    public float XSmooth = 8f;
    public float YSmooth = 8f;
    public Transform Target;
    public float XMargin;
    public float YMargin;
    //-------------------------------
    public Vector3 MaxXAndY;
    public Vector3 MinXAndY;
    /// <summary>
    /// Set through setIsMove; when true it halts following and, together with destroyFlag, selects
    /// which walls to close.
    /// </summary>
    private bool isStop;
    /// <summary>
    /// Number of stages cleared so far. Value n closes walls stage(n+1)_1 and _2 while stopped, and
    /// opens stageN_1 and _2 once moving; values above 4 match no branch in either method.
    /// </summary>
    private int destroyFlag;
    /// <summary>
    /// Seconds spent stopped; it is reset only when the enemy check finds none, so the check
    /// repeats every step while enemies remain.
    /// </summary>
    private float delayTime;

    private bool CheckXMargin()
    {
        // True when the camera lags the target by more than XMargin on x, giving a dead zone in
        // which the camera holds still.
        return Mathf.Abs(transform.position.x - Target.position.x) > XMargin;
    }

    private bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - Target.position.y) < YMargin +89 ;
    }

    private void FixedUpdate()
    {       
        if (isStop == true)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this counts seconds of
            // physics time.
            delayTime += 1.0f * Time.deltaTime;
        }
        else
        {
            FollowTarget();
        }
        if (delayTime > 1.0f)
        {
            resumeIfNoEnemy();
        }
        // Both wall methods run on every step and act only when isStop and destroyFlag match one
        // of their cases.
        closeStageWalls();
        openStageWalls();
    }

    private void FollowTarget()
    {
        float x = transform.position.x;
        float y = transform.position.y;

        if (CheckXMargin())
        {
            // Moves a fraction XSmooth times the step of the gap each step: with XSmooth 8 and a
            // 0.02 s step, t is 0.16, so a camera at x 0 with the target at 10 moves to 1.6.
            x = Mathf.Lerp(transform.position.x, Target.position.x, XSmooth * Time.deltaTime);
        }
        if (CheckYMargin())
        {
            y = Mathf.Lerp(transform.position.y, Target.position.y + y, YSmooth * Time.deltaTime);
        }

        // Only x is applied here; the camera keeps its current y and z.
        transform.position = new Vector3(x, transform.position.y, transform.position.z);

    }

    /// <summary>
    /// Passing true stops the follow and starts the stop timer counting in FixedUpdate.
    /// </summary>
    public void setIsMove(bool stopflag)
    {
        isStop = stopflag;
    }

    private void resumeIfNoEnemy()
    {
        bool judgeFlag;
        // Unity converts the found GameObject to bool, so this is false only when no active object
        // tagged Enemy exists.
        judgeFlag = GameObject.FindGameObjectWithTag("Enemy");
        if (judgeFlag == false)
        {
            // judgeFlag is false here, so this resumes following, moves destroyFlag to the next
            // stage and restarts the timer.
            isStop = judgeFlag;
            destroyFlag += 1;
            delayTime = 0.0f;
        }
    }

    private void closeStageWalls()
    {
        if (isStop && destroyFlag == 0)
        {
            // GameObject.Find returns null when no active object has that name, so each wall
            // object must be present and active in the scene.
            GameObject obj1 = GameObject.Find("stage1_1");
            GameObject obj2 = GameObject.Find("stage1_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = true;
            c2.enabled = true;
        }
        if (isStop && destroyFlag == 1)
        {
            GameObject obj1 = GameObject.Find("stage2_1");
            GameObject obj2 = GameObject.Find("stage2_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = true;
            c2.enabled = true;
        }
        if (isStop && destroyFlag == 2)
        {
            GameObject obj1 = GameObject.Find("stage3_1");
            GameObject obj2 = GameObject.Find("stage3_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = true;
            c2.enabled = true;
        }
        if (isStop && destroyFlag == 3)
        {
            GameObject obj1 = GameObject.Find("stage4_1");
            GameObject obj2 = GameObject.Find("stage4_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = true;
            c2.enabled = true;
        }
    }

    private void openStageWalls()
    {
        // Runs on every step while moving with this destroyFlag, so the colliders are disabled and
        // EnterWin(1) is called again on each step until the camera is stopped again.
        if (isStop == false && destroyFlag == 1)
        {
            GameObject obj1 = GameObject.Find("stage1_1");
            GameObject obj2 = GameObject.Find("stage1_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = false;
            c2.enabled = false;
            GameObject.Find("GameSet").GetComponent<GameSet>().EnterWin(1);
        }
        if (isStop == false && destroyFlag == 2)
        {
            GameObject obj1 = GameObject.Find("stage2_1");
            GameObject obj2 = GameObject.Find("stage2_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = false;
            c2.enabled = false;
            GameObject.Find("GameSet").GetComponent<GameSet>().EnterWin(1);
        }
        if (isStop == false && destroyFlag == 3)
        {
            GameObject obj1 = GameObject.Find("stage3_1");
            GameObject obj2 = GameObject.Find("stage3_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = false;
            c2.enabled = false;
            GameObject.Find("GameSet").GetComponent<GameSet>().EnterWin(1);
        }
        // The fourth wall pair is opened without a call to EnterWin.
        if (isStop == false && destroyFlag == 4)
        {
            GameObject obj1 = GameObject.Find("stage4_1");
            GameObject obj2 = GameObject.Find("stage4_2");

            Collider2D c1 = obj1.GetComponent<Collider2D>();
            Collider2D c2 = obj2.GetComponent<Collider2D>();

            c1.enabled = false;
            c2.enabled = false;
        }
    }
}
