/*
 * Keeps the player's HP on a slider and runs three timed states each physics step: a 0.3-second
 * hurt animation after a wave hit, a three-second defence mirror that blocks wave damage, and a
 * one-second heal that adds HP on every step. Defence and heal are requested through
 * setDefenceTrigger and setCureTrigger. Each is then gated by its own cooldown and by 40 MP taken
 * from the PlayerAttack MP slider, which refills at backData per second. Heal and defence strength
 * come from the equipped weapon's level via PlayerWeapon.confirmWeapon, and reaching zero HP plays
 * the death animation and ends the game through GameSet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerHealth : MonoBehaviour
{
    public Slider HPSlider;                             //HP血量UI
    public float birdWaveDamage = 80f;                    //鸟杀波伤害值
    public float blueWaveDamage = 120f;                    //蓝fIRE伤害值
    public bool healthbar;                              //是否看血量条
    public GameObject defenceMirror;
    private Animator animator;                          //动画状态机
    private float MaxHP = 600f;                         //传说中的最大血量
    private bool isCountDefence;
    private bool isCountCure;
    /// <summary>
    /// Seconds since the last heal; it grows every step, and a heal may start only once it passes
    /// 4.
    /// </summary>
    private float healCoolDown = 0.0f;                    //治疗cd
    private bool cure_trigger = false;                    //治疗发动
    private bool isCure = false;                          //正在治疗
    /// <summary>
    /// Fraction of current HP added per heal step, replaced by chooesWeaponOfCureData.
    /// </summary>
    private float cureData = 0.005f;                         //治疗倍率                                   
    private float cureAnimClock = 0.0f;                //治疗动作计时器
    private bool isDefence;                              //正在防卫
    private bool defenceTrigger;                         //防卫发动
    /// <summary>
    /// Seconds since the last defence; a defence may start only once it passes 5.
    /// </summary>
    private float defenceCoolDown;                        //防卫cd
    private float defenceAnimClock;                       //防卫动作计时器
    private float backData = 10f;                       //回蓝倍率
    private float defData;                                   //防御减伤倍率
    private bool isHurt = false;                        //正在受伤
    private bool hurt_trigger = false;                  //准备受伤
    private float hurtAnimClock = 0.0f;
    private bool isDead = false;                        //已经死亡
    
    /// <summary>
    /// For each weapon, the base heal fraction and the factor applied once per level above 1.
    /// </summary>
    private float fireCure=0.0015f;
    private float fireCurDevelop=1f;
    private float iceCure=0.0014f;
    private float iceCurDevelop=1.05f;
    private float lightCure=0.0012f;
    private float lightCurDevelop=1.1f;

    /// <summary>
    /// For each weapon, the base defence value and the factor applied once per level above 1.
    /// </summary>
    private float fireDef=90f;
    private float fireDefDevelop=1.15f;
    private float iceDef=100f;
    private float iceDefDevelop=1.25f;
    private float lightDef=70f;
    private float lightDefDevelop=1f;

    public PlayerInformation playerInformation;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        // playerInformation must be fetched before the two data methods run, since both read
        // weapon levels from it.
        playerInformation=GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        chooesWeaponOfCureData();
        chooesWeaponOfDefenceData();
    }

    private void FixedUpdate()
    {
        defenceCoolDown += 1.0f * Time.deltaTime;
        healCoolDown += 1.0f * Time.deltaTime;
        {//玩家受伤动画  
            // The trigger set by OnTriggerEnter2D is consumed here, so several hits in one step
            // start a single hurt animation, though each hit still takes its damage.
            if (hurt_trigger == true)
            {
                isHurt = true;
                animator.SetBool("isHurt", isHurt);
                GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(11);
                hurt_trigger = false;
            }
            if (isHurt == true)
            {
                hurtAnimClock += 1.0f * Time.deltaTime;
                if (hurtAnimClock > 0.3f)
                {
                    isHurt = false;
                    animator.SetBool("isHurt", isHurt);
                    hurtAnimClock = 0.0f;
                }
            }
        }
        {//玩家防御动画
            // With at least 40 MP, the icon fill shows cooldown progress; below that, it stays
            // full.
            if (GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value >= 40f)
            {
                DefenceCool();
            }
            else
            {
                GameObject.Find("Player").GetComponent<PlayerAttack>().skillicon[1].fillAmount = 1.0f;
            }
            // A request is cleared whether or not it fires, so a press during cooldown or without
            // MP is dropped rather than queued.
            if (defenceTrigger == true)
            {
                if (defenceCoolDown > 5.0f)
                {
                    isDefence = true;
                    if (GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value >= 40f)
                    {
                        Defence();
                        isCountDefence = true;
                        defenceCoolDown = 0.0f;
                    }
                    else
                    {
                        isDefence = false;
                        isCountDefence = false;
                    }
                }
                defenceTrigger = false;  
            }
            // The 40 MP cost is taken once, in the same step the defence starts.
            if (isCountDefence == true)
            {
                GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value -= 40f;
                isCountDefence = false;
            }
            if (isDefence == true)
            {
                //玩家防出动画
                defenceAnimClock += Time.deltaTime;
                // After three seconds the mirror is hidden; SetActive follows isDefence while it
                // is true and once more as it turns false.
                if(defenceAnimClock>3.0f){
                    isDefence = false;
                    defenceAnimClock = 0.0f;
                }
                defenceMirror.SetActive(isDefence);                  
            }
        }
        {//玩家治疗动画
            if (GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value >= 40f)
            {
                CureCool();
            }
            else
            {
                GameObject.Find("Player").GetComponent<PlayerAttack>().skillicon[2].fillAmount = 1.0f;
            }
            if (cure_trigger == true)
            {
                if (healCoolDown > 4.0f)
                {
                    // A heal applies Healing once here and then again on each step of the
                    // one-second animation below.
                    isCure = true;
                    if (GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value >= 40f)
                    {
                        Healing();
                        isCountCure = true;
                        healCoolDown = 0.0f;
                    }
                    else
                    {
                        isCure = false;
                        isCountCure = false;
                    }
                }
                cure_trigger = false;
            }
            if (isCountCure == true)
            {
                GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value -= 40f;
                isCountCure = false;
            }
            if (isCure == true)
            {
                //玩家治疗动画
                cureAnimClock += 1.0f * Time.deltaTime;
                Healing();
                if (cureAnimClock > 1.0f)
                {
                    isCure = false;
                    cureAnimClock = 0.0f;
                }
                animator.SetBool("isCure",isCure);
            }
        }
        ReMPSlider();
        Dead();
    }

    public void Defence()
    {

        defenceMirror.SetActive(true);
    }

    public void setDefenceTrigger()
    {
        defenceTrigger = true;
    }

    private void DefenceCool()
    {
        // Example: 2 seconds into the 5-second cooldown, the fill is 1 - 2/5 = 0.6.
        GameObject.Find("Player").GetComponent<PlayerAttack>().skillicon[1].fillAmount = 1.0f - defenceCoolDown / 5;
    }

    public void setCureTrigger()
    {
        cure_trigger = true;
    }

    private void Healing()//治疗
    {
        // The heal is a fraction of current HP and grows at lower health: above 300 it is
        // cureData, between 150 and 300 it is twice that, and otherwise five times, with exactly
        // 300 landing in the last branch. Example: HP 100 with cureData 0.0015 gains 0.75 on one
        // step.
        if (HPSlider.value > MaxHP / 2)
        {
            HPSlider.value += HPSlider.value*cureData;
        }
        else if (HPSlider.value < MaxHP / 2 && HPSlider.value > MaxHP / 4)
        {
            HPSlider.value += HPSlider.value * cureData*2;
        }
        else
        {
            HPSlider.value += HPSlider.value * cureData*5;
        }

    }

    private void CureCool()
    {
        GameObject.Find("Player").GetComponent<PlayerAttack>().skillicon[2].fillAmount = 1.0f - healCoolDown/4;
    }

    public void chooesWeaponOfCureData(){
        switch(GetComponent<PlayerWeapon>().confirmWeapon()){
            case 0:
            // Base times factor to the power of level minus 1, so ice at level 3 gives 0.0014 x
            // 1.05^2, about 0.00154; an id outside 0 to 2 keeps the old value.
            cureData=fireCure*Mathf.Pow(fireCurDevelop,playerInformation.fireWeapon-1);
            break;
            case 1:
            cureData=iceCure*Mathf.Pow(iceCurDevelop,playerInformation.iceWeapon-1);
            break;
            case 2:
            cureData=lightCure*Mathf.Pow(lightCurDevelop,playerInformation.lightWeapon-1);
            break;
        }
    }

    public void chooesWeaponOfDefenceData(){
        switch(GetComponent<PlayerWeapon>().confirmWeapon()){
            case 0:
            // Fire at level 2 gives 90 x 1.15 = 103.5, and a level-1 weapon gets the base value
            // unchanged.
            defData=fireDef*Mathf.Pow(fireDefDevelop,playerInformation.fireWeapon-1);
            break;
            case 1:
            defData=iceDef*Mathf.Pow(iceDefDevelop,playerInformation.iceWeapon-1);
            break;
            case 2:
            defData=lightDef*Mathf.Pow(lightDefDevelop,playerInformation.lightWeapon-1);
            break;
        }
    }

    void Dead()
    {
        // isDead makes this run only once, so the animation, sound change and coroutine each start
        // a single time.
        if (HPSlider.value <= 0 && !isDead)
        {
            isDead = true;
            animator.SetBool("isDead",true);
            StartCoroutine(LosePanel());
            GameObject.Find("GameSet").GetComponent<AudioTools>().ChangeFight(6);
        }
    }

    IEnumerator LosePanel()
    {
        // The wait uses real time, so it still ends when the time scale is zero.
        yield return new WaitForSecondsRealtime(1f);
        GameObject.Find("GameSet").GetComponent<GameSet>().GameOver(2);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "BirdWave")
        {
            // While the mirror is up, a wave hit changes nothing; otherwise its damage is
            // subtracted at once and the hurt animation is queued.
            if (isDefence)
                HPSlider.value += 0;
            else
            {
                HPSlider.value -= birdWaveDamage;
                hurt_trigger = true;
            }
        }

        else if (other.gameObject.tag == "BlueWave")
        {
            if (isDefence)
                HPSlider.value += 0;
            else
            {
                HPSlider.value -= blueWaveDamage;
                hurt_trigger = true;
            }
        }
    }

    void ReMPSlider()
    {
        // MP refills by backData per second, 10 by default, on every step.
        GameObject.Find("Player").GetComponent<PlayerAttack>().MPSlider.value += backData * Time.deltaTime;
    }

    public bool DefenceFlag()
    {
        return isDefence;
    }

    /// <summary>
    /// CureFlag and HurtFlag are read by PlayerMovement to block walking.
    /// </summary>
    public bool CureFlag()
    {
        return isCure;
    }

    public bool HurtFlag()
    {
        return isHurt;
    }
}
