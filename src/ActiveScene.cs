/*
 * Holds inspector-assigned arrays of chapter buttons and story buttons and has no behavior of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveScene : MonoBehaviour
{
    [Header("总章节列表")]
    public Button[] chapterbutton;

    //章节剧情
    public Button[] storybutton;
}
