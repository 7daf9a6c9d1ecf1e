/*
 * Cycles the equipped weapon among three ids, 0 for fire, 1 for ice and 2 for thunder, showing the
 * matching sprites from weaponImage and attackImage. ChangeWeapon advances the cycle and then has
 * the PlayerHealth on the same object recompute its heal and defence values, which read the id
 * back through confirmWeapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerWeapon : MonoBehaviour {

    public Image weapon;
    public Image attack;

    [Header("WeaponImage")]
    public Sprite[] weaponImage;

    [Header("AttackImage")]
    public Sprite[] attackImage;

    private int weaponFlag;
    /// <summary>
    /// Position in the ChangeWeapon cycle; a direct LoadWeapon call does not update it, so the next
    /// ChangeWeapon continues from here.
    /// </summary>
    private int weaponClick;

    void Start () {
        weapon.enabled = true;
        weapon.sprite = weaponImage[0];
        attack.sprite = attackImage[0];
        
	}
	
    public void ChangeWeapon()
    {
        // Example: 0 becomes 1, 1 becomes 2, and 2 wraps back to 0.
        if(weaponClick<2)
        {
            weaponClick = weaponClick + 1;
            LoadWeapon(weaponClick);       
        }     
        else
        {
            weaponClick = 0;
            LoadWeapon(weaponClick);
        }
        GetComponent<PlayerHealth>().chooesWeaponOfCureData();
        GetComponent<PlayerHealth>().chooesWeaponOfDefenceData();
        Debug.Log(weaponClick);

    }

    private void ChooseFire()
    {
        weaponFlag = 0;
        weapon.sprite = weaponImage[0];
        attack.sprite = attackImage[0];
    }

    private void ChooseIce()
    {
        weaponFlag = 1;
        weapon.sprite = weaponImage[1];
        attack.sprite = attackImage[1];
    }

    private void ChooseThunder()
    {
        weaponFlag = 2;
        weapon.sprite = weaponImage[2];
        attack.sprite = attackImage[2];
    }

    public int confirmWeapon()
    {
        return weaponFlag;
    }

    public void LoadWeapon(int weaponid)
    {
        // Ids outside 0 to 2 still set weaponFlag but leave the sprites unchanged.
        weaponFlag = weaponid;
        switch (weaponFlag)
        {
            case 0:
                ChooseFire();break;
            case 1:
                ChooseIce();break;
            case 2:
                ChooseThunder();break;
        }

    }
}
