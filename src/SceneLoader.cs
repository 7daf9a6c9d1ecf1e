/*
 * Drives the loading screen's progress bar and label from an async scene load. The shown
 * percentage rises by at most one point per frame, so the bar climbs smoothly instead of jumping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    private AsyncOperation asyncOperation;
    private int nowProgress;
    private int toProgress;
    public Text LoadText;
    public Slider LoadSlider;

    // Start is called before the first frame update
    void Start()
    {
        //跳转场景
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        asyncOperation = SceneManager.LoadSceneAsync("Map");
        // With activation held back, Unity reports progress only up to 0.9 and then waits; Update
        // releases the load once the shown value reaches 100.
        asyncOperation.allowSceneActivation = false;
        yield return asyncOperation;
    }

    // Update is called once per frame
    void Update()
    {
        if (nowProgress < 100)
        {
            LoadValue();
        }
        else if (nowProgress == 100)
        {
            asyncOperation.allowSceneActivation = true;//当进度为100时，显示为Map的地图
        }
    }

    private void LoadValue()
    {
        if (nowProgress < toProgress)//AsyncOperation.progress：只有我们在使用AsyncOperation异步加载场景时才会用到，用来获取加载进度。
        {
            ++nowProgress;
        }

        // Between 0.1 and 0.9 the target follows the real progress, so 0.45 gives a target of 45.
        // From 0.9 upward the target jumps straight to 100, and the bar then climbs to it one
        // point per frame.
        if (asyncOperation.progress < 0.9f && asyncOperation.progress > 0.1f)
        {
            toProgress = (int)(asyncOperation.progress * 100);
            LoadSlider.value = nowProgress / 100f;
            LoadText.text = "加载进度:" + LoadSlider.value * 100f + "%";
        }
        else if (asyncOperation.progress < 0.1f)
        {
            LoadText.text = "加载中……";
        }
        else
        {
            toProgress = 100;
            LoadSlider.value = nowProgress / 100f;
            LoadText.text = "加载进度:" + LoadSlider.value * 100f + "%";
        }
    }
}
