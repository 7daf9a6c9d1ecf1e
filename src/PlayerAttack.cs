/*
 * Turns attack requests into projectiles, mana use, sound and animator flags for three elements:
 * fire, ice and thunder. setAttackTrigger and setAOETrigger ask PlayerWeapon which element is
 * selected and raise one request flag. The next Update consumes that flag, fires only if the
 * shared cooldown has run out and PlayerHealth.CureFlag() is false, then holds the matching
 * animator bool for a fixed time. Basic attacks share a 0.8 s cooldown and push a bullet 150 units
 * sideways; area attacks share a 10 s cooldown, cost 40 MP and spawn a prefab destroyed after a
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//这个脚本道理上来讲起名字叫做AttackFunction
public class PlayerAttack : MonoBehaviour
{
    /// <summary>
    /// Indexed by element: 0 fire, 1 ice, 2 thunder, matching weaponFlag.
    /// </summary>
    [Header("AttackBullet")]
    public Rigidbody2D[] BulletPrefab;
    /// <summary>
    /// Same element order; each area attack spawns at the BulletTransform with its own index.
    /// </summary>
    [Header("AttackAOE")]
    public Rigidbody2D[] AOEPrefab;
    //生成子弹在生成在朝向的前方的什么位置，挂在transform上

    [Header("TransformPlace")]
    public Transform[] BulletTransform;//0是FireTransform，1是IceTransform，2是ThunderTransform

    /// <summary>
    /// Serves as the mana pool. Area attacks need a value above 0 and subtract 40 from it, and the
    /// cooldown icon only animates at 40 or more.
    /// </summary>
    [Header("Energy")]
    public Slider MPSlider;

    /// <summary>
    /// Only skillicon[0] is written, as the area-attack cooldown display.
    /// </summary>
    [Header("Cooldown")]
    public Image[] skillicon;

    private PlayerMovement playerMovement;

    /// <summary>
    /// Overwritten from PlayerWeapon.confirmWeapon() on every request; values other than 0 to 2
    /// make the request do nothing.
    /// </summary>
    private int weaponFlag = 0;//0是火，1是冰，2是雷

    private Animator animator;

    //冷却时间
    private float cooldown = 0;
    //FireCommon 冷却时间
    private float commAttackCoolDown = 0;
    //设置动画复原计时
    private float commAttackAnimClock = 0;
    //火焰的冷却，未设置
    private float fireCoolDown = 0;
    //攻击模式设置
    private bool isFire, isFireAOE;
    //设置射击Trigger
    private bool fireAOETrigger, fireAttackTrigger;
    //设置范围回复3S
    private float fireAOEAnimClock = 0;

    /// <summary>
    /// Ice and thunder follow the fire pattern: an is-flag that drives the animator, a request flag
    /// consumed by Update, and an area-animation timer.
    /// </summary>
    private bool isIce, isIceAOE;
    private bool iceAOETrigger, iceAttackTrigger;
    private float iceAOEAnimClock = 0;

    private bool isThunder, isThunderAOE;
    private bool thunderAOETrigger, thunderAttackTrigger;
    private float thunderAOEAnimClock = 0;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    //冷却时间的计算
    private void CoolDown()
    {
        // These timers grow every frame without an upper bound, so after a long idle they stay
        // above their thresholds until an attack resets them.
        commAttackCoolDown += Time.deltaTime;
        fireCoolDown += Time.deltaTime;

        cooldown += Time.deltaTime;
    }



     /// <summary>
     /// After 0.5 s of real time, shows the remaining share of the 10 s area cooldown. For example,
     /// cooldown 4 gives 1 - 4/10 = 0.6. Anything past 10 goes negative, which Image clamps to 0.
     /// </summary>
     IEnumerator Firecool()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        skillicon[0].fillAmount = 1 - cooldown / 10;
    }

    // Update is called once per frame
    void Update()
    {
        CoolDown();
        //范围冷却开始计时
        if (MPSlider.value >= 40)
        {
            // A new coroutine starts every frame while MP is 40 or more, and each writes once half
            // a second later. After MP drops below 40, coroutines still pending can overwrite the
            // fill of 1 for up to half a second.
            StartCoroutine(Firecool());
        }else
        {
            skillicon[0].fillAmount = 1;
        }

        //普通攻击的行为判断

        //火焰
        if (fireAttackTrigger)
        {
            //检测冷却时间,冷却时间一到发生攻击
            if (commAttackCoolDown > 0.8)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isFire = false;
                }
                else
                {
                    isFire = true;
                    FireAttack();
                }
                
                // The cooldown resets whether or not the attack was blocked, so a blocked request
                // still costs the 0.8 s wait.
                commAttackCoolDown = 0;
                
            }
            
            // The request is cleared even when the cooldown was not ready, so an early press is
            // dropped rather than queued.
            fireAttackTrigger = false;
        }
        if (isFire)
        {
            // commAttackAnimClock is shared by all three basic attacks; the bool stays true until
            // the clock passes 0.8 s.
            commAttackAnimClock += Time.deltaTime;
            //0.8s后是攻击动画复原否则仍处于攻击动画状态
            if (commAttackAnimClock > 0.8)
            {
                isFire = false;
                commAttackAnimClock = 0;
            }
            // Written every frame while active, including the frame it turns false, which is how
            // the animator leaves the attack state.
            animator.SetBool("isFire", isFire);
        }

        //冰
        if (iceAttackTrigger)
        {
            //检测冷却时间,冷却时间一到发生攻击
            if (commAttackCoolDown > 0.8)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isIce = false;
                }
                else
                {
                    isIce = true;
                    IceAttack();
                }

                // Uses the same commAttackCoolDown as fire, so any basic attack blocks all three
                // for 0.8 s.
                commAttackCoolDown = 0;

            }

            iceAttackTrigger = false;
        }

        if (isIce)
        {
            commAttackAnimClock += Time.deltaTime;
            //0.8s后是攻击动画复原否则仍处于攻击动画状态
            if (commAttackAnimClock > 0.8)
            {
                isIce = false;
                commAttackAnimClock = 0;
            }
            animator.SetBool("isIce", isIce);
        }


        //雷电
        if (thunderAttackTrigger)
        {
            //检测冷却时间,冷却时间一到发生攻击
            if (commAttackCoolDown > 0.8)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isThunder = false;
                }
                else
                {
                    isThunder = true;
                    ThunderAttack();
                }

                commAttackCoolDown = 0;

            }

            thunderAttackTrigger = false;
        }

        if (isThunder)
        {
            commAttackAnimClock += Time.deltaTime;
            //0.8s后是攻击动画复原否则仍处于攻击动画状态
            if (commAttackAnimClock > 0.8)
            {
                isThunder = false;
                commAttackAnimClock = 0;
            }
            animator.SetBool("isThunder", isThunder);
        }

        //判断是否是角色中键时间触发，是通过武器按键触发还是AOE按键触发?
        //范围伤害行为的判断

        //范围火焰攻击
        if (fireAOETrigger)
        {
            //判断是否冷却时间到
            if (cooldown > 10)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isFireAOE = false;
                }
                else
                {
                    // The animation flag is set before mana is checked and cleared again if the
                    // slider is at 0 or below; cooldown resets in both cases.
                    isFireAOE = true;
                    //检测是否还有能量
                    if (MPSlider.value > 0) {
                       
                            //调用生成范围攻击子弹的方法
                            this.FireAOE();
                        
                    }
                    else
                    {
                        isFireAOE = false;
                    }
                    cooldown = 0;
                }
                
            }
            fireAOETrigger = false;
        }
        if (isFireAOE)
        {
            // Area animation windows are 1 s for fire and ice and 1.8 s for thunder.
            fireAOEAnimClock += Time.deltaTime;
            //1s后是攻击动画复原否则仍处于攻击动画状态
            if (fireAOEAnimClock > 1)
            {
                isFireAOE = false;
                fireAOEAnimClock = 0;
            }
            // Shares the isFire animator parameter with the basic fire attack.
            animator.SetBool("isFire", isFireAOE);
        }

        //范围冰冻攻击
        if (iceAOETrigger)
        {
            //判断是否冷却时间到
            if (cooldown > 10)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isIceAOE = false;
                }
                else
                {
                    isIceAOE = true;
                    //检测是否还有能量
                    if (MPSlider.value > 0)
                    {

                        //调用生成范围攻击子弹的方法
                        IceAOE();

                    }
                    else
                    {
                        isIceAOE = false;
                    }
                    cooldown = 0;
                }

            }
            iceAOETrigger = false;
        }
        if (isIceAOE)
        {
            iceAOEAnimClock += Time.deltaTime;
            //1s后是攻击动画复原否则仍处于攻击动画状态
            if (iceAOEAnimClock > 1)
            {
                isIceAOE = false;
                iceAOEAnimClock = 0;
            }
            animator.SetBool("isIce", isIceAOE);
        }

        //范围雷电攻击
        if (thunderAOETrigger)
        {
            //判断是否冷却时间到
            if (cooldown > 10)
            {
                //判断是否处于中毒状态，中毒状态攻击无效果
                if (GameObject.Find("Player").GetComponent<PlayerHealth>().CureFlag())
                {
                    isThunderAOE = false;
                }
                else
                {
                    isThunderAOE = true;
                    //检测是否还有能量
                    if (MPSlider.value > 0)
                    {

                        //调用生成范围攻击子弹的方法
                        ThunderAOE();

                    }
                    else
                    {
                        isThunderAOE = false;
                    }
                    cooldown = 0;
                }

            }
            thunderAOETrigger = false;
        }
        if (isThunderAOE)
        {
            thunderAOEAnimClock += Time.deltaTime;
            //1.8s后是攻击动画复原否则仍处于攻击动画状态
            if (thunderAOEAnimClock > 1.8)
            {
                isThunderAOE = false;
                thunderAOEAnimClock = 0;
            }
            animator.SetBool("isThunder", isThunderAOE);
        }
    }

    //普通攻击的方法，火焰攻击
    void FireAttack()
    {
        // Called from Update right after isFire turned true, so the bool goes true in the same
        // frame the bullet spawns.
        animator.SetBool("isFire", isFire);

        //调用全局属性的SetAudio方法修改音乐
        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(0);

        Rigidbody2D clone1;
        // Fire bullets spawn at the player's own position, while ice and thunder use
        // BulletTransform[0]'s position.
        clone1 = Instantiate(BulletPrefab[0], transform.position, transform.rotation);
        //目前判断使用普通方法，将bulletController挂在clone大师上，展现效果不友好
        //可以考虑用触发其进行颜色更改方法来更改颜色（但是不友好，其他两个方法只改变一次速度方向，速度方向更改为生成方向）
        if (GameObject.Find("Player").GetComponent<PlayerMovement>().getPlayerFaceTo())
        {
            // When getPlayerFaceTo() is true the push goes left, matching Bullet's x-scale flip
            // for the same flag. With the default force mode, the 150 is applied once, not per
            // frame.
            clone1.AddForce(Vector2.left * 150);
        }
        else
        {
            clone1.AddForce(Vector2.right * 150);
        }
        Debug.Log("火球-普攻");
    }
    //青得亮，蓝色，冰霜力属性的子弹
    public void IceAttack()
    {
        animator.SetBool("isFire", isFire);

        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(2);


        Rigidbody2D clone1;
        clone1 = Instantiate(BulletPrefab[1], BulletTransform[0].position, BulletTransform[1].rotation);

        if (GameObject.Find("Player").GetComponent<PlayerMovement>().getPlayerFaceTo())
        {
            clone1.AddForce(Vector2.left * 150);
        }
        else
        {
            clone1.AddForce(Vector2.right * 150);
        }
        Debug.Log("冰球-普攻");

    }
    //青白，雷电属性的子弹
    public void ThunderAttack()
    {
        animator.SetBool("isThunder", isThunder);

        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(4);

        Rigidbody2D clone1;
        clone1 = Instantiate(BulletPrefab[2], BulletTransform[0].position, BulletTransform[2].rotation);


        if (GameObject.Find("Player").GetComponent<PlayerMovement>().getPlayerFaceTo())
        {
            clone1.AddForce(Vector2.left * 150);
        }
        else
        {
            clone1.AddForce(Vector2.right * 150);
        }
        
        Debug.Log("雷电-普攻");

    }

    //所有非范围攻击的方法
    public void setAttackTrigger()
    {
        // Only raises a request flag; Update decides on the next frame whether the attack happens.
        weaponFlag = GameObject.Find("Player").GetComponent<PlayerWeapon>().confirmWeapon();

        switch (weaponFlag)
        {
            case 0:
                //火焰攻击
                fireAttackTrigger = true;
                break;
            case 1:
                iceAttackTrigger = true;
                break;
            case 2:
                thunderAttackTrigger = true;
                break;
            default:
                break;
        }
    }

    //攻击附着在动画帧事件上
    //范围属性攻击——火焰
    public void FireAOE()
    {
        //改变能量值
        MPSlider.value -= 40;
        //子弹在动画帧事件时生成，开启动画
        animator.SetBool("isFire", isFireAOE);

        // The 40 MP is deducted above even if less remained; Slider clamps the value to its
        // minimum.
        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(1);
   
        
        // The copy is not kept in a variable. The Destroy below looks it up by name, relying on
        // Instantiate appending "(Clone)" to the prefab's name, and removes whichever object Find
        // returns after 1 s.
        Instantiate(AOEPrefab[0], BulletTransform[0].position, BulletTransform[0].rotation);

        //销毁子弹，使用延时销毁，让子弹占用大约1秒之后开始爆炸也允许下一个子弹生成,述子弹从幻化到爆炸延时有3秒左右
        Destroy(GameObject.Find("fire_AOEBullet(Clone)"), 1);


    }
    //范围属性攻击——冰霜
    public void IceAOE()
    {
        //改变能量值
        MPSlider.value -= 40;
        //子弹在动画帧事件时生成，开启动画
        animator.SetBool("isIce", isIceAOE);

        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(3);

        // Ice is destroyed after 3 s, longer than its 1 s animation window.
        Instantiate(AOEPrefab[1], BulletTransform[1].position, BulletTransform[1].rotation);

        //销毁子弹，使用延时销毁，让子弹占用大约1秒之后开始爆炸也允许下一个子弹生成
        Destroy(GameObject.Find("ice_AOEBullet(Clone)"), 3);
    }
    //范围属性攻击——雷电
    public void ThunderAOE()
    {
        //改变能量值
        MPSlider.value -= 40;
        //子弹在动画帧事件时生成，开启动画
        animator.SetBool("isThunder", isThunderAOE);
        
        GameObject.Find("GameSet").GetComponent<AudioTools>().ChangePower(5);

        // Thunder's 1.8 s destroy delay equals its animation window in Update.
        Instantiate(AOEPrefab[2], BulletTransform[2].position, BulletTransform[2].rotation);

        //销毁子弹，使用延时销毁，让子弹占用大约1秒之后开始爆炸也允许下一个子弹生成
        Destroy(GameObject.Find("thunder_AOEbullet(Clone)"), 1.8f);

    }
    //触发范围攻击动画播放
    public void setAOETrigger()
    {
        // Like setAttackTrigger, but raises the area request that Update checks against the 10 s
        // cooldown and mana.
        weaponFlag = GameObject.Find("Player").GetComponent<PlayerWeapon>().confirmWeapon();

        switch (weaponFlag)
        {
            case 0:
                //火焰攻击
                fireAOETrigger = true;
                break;
            case 1:
                iceAOETrigger = true;
                break;
            case 2:
                thunderAOETrigger = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// True from the frame a basic attack fires until its shared 0.8 s animation clock runs out.
    /// </summary>
    public bool FireFlag()
    {
        return isFire;
    }
    public bool IceFlag()
    {
        return isIce;
    }
    public bool ThunderFlag()
    {
        return isThunder;
    }

    /// <summary>
    /// True during the area animation window; a request blocked by CureFlag or by empty mana leaves
    /// these false.
    /// </summary>
    public bool FireAOEFlag()
    {
        return isFireAOE;
    }
    public bool IceAOEFlag()
    {
        return isIceAOE;
    }
    public bool ThunderAOEFlag()
    {
        return isThunderAOE;
    }


}
