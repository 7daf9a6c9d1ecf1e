/*
 * Marks the end of a chapter. When the player touches this trigger, it rolls three crystal values,
 * requests an autosave from GameDataManager, and calls GameSet.GameOver(0) one real-time second
 * later. Other scripts set the egg and crystal flags through the setters and read the stored
 * values, including the Inspector chapter number, through the getters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JudgeWin : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector and returned unchanged by getChapter.
    /// </summary>
    public int whichChapter = 0;

    private bool jadeEgg;//玉石蛋
    private int lightWeapon;
    private bool momEgg;//母
    private bool CarolineEgg;
    private bool dadEgg;//父
    private bool colorfulCristal;//彩石
    private int iceWeapon;
    private bool magicCollect;//降魔宝石
    private int cristalNumberA;
    private int cristalNumberB;
    private int cristalNumberC;

    private bool isAlreadyWin;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setJadeEgg(bool jadeEgg)
    {
        this.jadeEgg = jadeEgg;
    }

    public void setDadEgg(bool dadEgg)
    {
        this.dadEgg = dadEgg;
    }
    
    
    public void setMomEgg(bool momEgg)
    {
        this.momEgg = momEgg;
    }

    public void setColorfulCristal(bool colorfulCristal)
    {
        this.colorfulCristal = colorfulCristal;
    }

    //触发触发器
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // gainCristal runs before autoSave, so the new crystal values are already stored when
            // the save is requested; GameOver follows a second later.
            StartCoroutine(WinPanel());
            gainCristal();
            GameObject.Find("GameSet").GetComponent<GameDataManager>().autoSave();
            
        }
    }

    IEnumerator WinPanel()
    {
        //延迟1秒敌人消失Boss通关
        yield return new WaitForSecondsRealtime(1f);
        // WaitForSecondsRealtime ignores Time.timeScale, so this still runs while the game is
        // paused.
        GameObject.Find("GameSet").GetComponent<GameSet>().GameOver(0);
    }
    //通关随机获得降魔结晶
    private void gainCristal()
    {
        // Random.value lies in 0 to 1 inclusive, so i spans 0 to 33 and each result is 0 or 1. For
        // example, 0.1 gives 3.3, which rounds to 3, giving 1; 0.5 gives 16.5, which RoundToInt
        // rounds to the even 16, giving 0.
        float i = Random.value * 33;
        cristalNumberA = Mathf.RoundToInt(i) % 2;
        i = Random.value * 33;
        cristalNumberB = Mathf.RoundToInt(i) % 2;
        i = Random.value * 33;
        cristalNumberC = Mathf.RoundToInt(i) % 2;
        Debug.Log(cristalNumberA + "Debug.Log(cristalNumberA);");
        Debug.Log(cristalNumberB + "Debug.Log(cristalNumberB);");
        Debug.Log(cristalNumberC + "Debug.Log(cristalNumberC);");
    }
    public int getCristalNumberA()
    {
        return cristalNumberA;
    }
    public int getCristalNumberB()
    {
        return cristalNumberB;
    }
    public int getCristalNumberC()
    {
        return cristalNumberC;
    }
    public bool getJadeEgg()
    {
        return jadeEgg;
    }
    public bool getDadEgg()
    {
        return dadEgg;
    }
    public bool getMomEgg()
    {
        return momEgg;
    }
    public bool getColorfulCristal()
    {
        return colorfulCristal;
    }
    public int getIceWeapon()
    {
        return iceWeapon;
    }
    public int getLightWeapon()
    {
        return lightWeapon;
    }
    public int getChapter()
    {
        return whichChapter;
    }

}
