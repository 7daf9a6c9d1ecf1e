/*
 * Tracks an enemy's hit points. Entering a trigger tagged as a player attack subtracts that
 * attack's damage and sets the BeAttacked animator flag, and staying inside an AOE deals further
 * damage about once a second. HP at or below zero destroys the enemy 0.1 seconds later.
 * FixedUpdate clears BeAttacked 0.6 seconds after the hit that raised it.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    /// <summary>
    /// This field is public and read every frame by the health bar. It can go negative: 100 minus a
    /// 150 bullet leaves -50.
    /// </summary>
    public float HP = 100f;
    private float testBulletDamage = 150f;
    private float LightBulletDamage = 60f;
    private float LightAOEDamageEnter = 200;
    private float LightAOEDamageStay = 50;
    private float fireBulletDamage = 50f;
    private float fireAOEDamageEnter = 200f;
    private float fireAOEDamageStay = 30f;
    private float iceBulletDamage = 40f;
    private float iceAOEDamageEnter = 180;
    private float iceAOEDamageStay = 30;
    /// <summary>
    /// Every trigger the enemy stays in shares this timer, so two overlapping triggers advance it
    /// twice per step.
    /// </summary>
    private float TriggerTime = 0f;
    private Animator animator;

    private float inAttackTime = 0f;
    private bool inAttackFlag = false;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        if(inAttackFlag)
        {
            inAttackTime += 1*Time.deltaTime;

            // A new hit inside the window keeps the flag set but does not reset the timer, so the
            // animation ends 0.6 seconds after the first hit.
            if(inAttackTime > 0.6f)
            {
                inAttackFlag = false;
                animator.SetBool("BeAttacked",inAttackFlag);
                inAttackTime = 0f;
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the first matching tag applies; other tags change nothing but still reach the HP
        // check.
        if(other.gameObject.tag == "bullet")
        {
            HP = HP - testBulletDamage;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "FireBullet")
        {
            HP = HP - fireBulletDamage;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "FireAOE")
        {
            HP = HP - fireAOEDamageEnter;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "Thunder")
        {
            HP = HP - LightBulletDamage;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "ThunderAOE")
        {
            HP = HP - LightAOEDamageEnter;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "IceBullet")
        {
            HP = HP - iceBulletDamage;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        else if(other.gameObject.tag == "IceAOE")
        {
            HP = HP - iceAOEDamageEnter;
            inAttackFlag = true;
            animator.SetBool("BeAttacked",inAttackFlag);
        }
        
        if(HP <= 0)
        {
            Destroy(this.gameObject,0.1f);
        }
    }

    private void OnTriggerStay2D(Collider2D other) 
    {
        TriggerTime += 1*Time.deltaTime;
        // The timer resets only when an AOE deals damage, so time spent in any other trigger also
        // counts toward the next damage tick.
        if(other.gameObject.tag == "ThunderAOE" && TriggerTime > 1)
        {
                HP = HP-LightAOEDamageStay;
                TriggerTime = 0f;
        }
        else if(other.gameObject.tag == "IceAOE" && TriggerTime > 1)
        {
            
                HP = HP-iceAOEDamageStay;
                TriggerTime = 0f;
            
        }
        else if(other.gameObject.tag == "FireAOE" && TriggerTime > 1)
        {
            
                HP = HP-fireAOEDamageStay;
                TriggerTime = 0f;
            
        }

        if(HP <= 0)
        {
            Destroy(this.gameObject,0.1f);
        }
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        
    }

    public float HPvalue()
    {
        return HP;
    }
}
