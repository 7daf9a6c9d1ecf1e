/*
 * Holds one player's save state as public fields: item flags, four crystal counts, three weapon
 * levels, three upgrade levels, eight chapter markers and special points. It is a plain class, not
 * a component; the display scripts reach a shared instance through
 * GameDataManager.GetPlayerInformation and read its fields directly. The parameterless constructor
 * gives a new-game state. The 27-argument constructor and updatePlayerInformation overwrite every
 * field at once.
 */
using UnityEngine;

/// <summary>
/// No field is range-checked here; the display scripts handle weapon levels 0–6 and write nothing
/// new for other values.
/// </summary>
public class PlayerInformation
{
    //玩家已经拥有得道具和物品
    //角色蛋
    public bool jadeEgg;
    public bool QuinnEgg;
    public bool dadEgg;
    public bool momEgg;
    //神秘卵石
    public bool colorfulCristal;
    //神秘卡牌残片的数量, 上限为10
    public int magicContractSplit;
    //神秘卡牌是否被拥有
    public bool magicContract;
    //女神是否提供了一些帮助
    public bool carolinHelp;

    //火属性水晶
    public int A_cristalNumber;
    //水属性水晶
    public int B_cristalNumber;
    //光属性水晶
    public int C_cristalNumber;
    //暗属性水晶
    public int D_cristalNumber;

    //现在火系魔法石的等级
    public int fireWeapon;
    //现在水系魔法石的等级
    public int iceWeapon;
    //现在光系魔法石的等级
    public int lightWeapon;

    //HP增强的等级
    public int HPLevel;
    //ATK增强的等级
    public int atkLevel;
    //CURE增强的等级
    public int cureLevel;

    //是否已经完成了该章节的游戏部分
    public int chapter1;
    /// <summary>
    /// Chapter markers are ints, not bools, and this class gives them no meaning beyond the
    /// starting value 0.
    /// </summary>
    public int chapter2;
    public int chapter3;
    public int chapter4;
    public int chapter5;
    public int chapter6;
    public int chapter7;
    public int chapter8;

    //特殊点数，用于掉落稿子
    public int specialPoints;

    //构造函数
    public PlayerInformation()
    {
        this.jadeEgg = false;
        this.QuinnEgg = false;
        this.dadEgg = false;
        this.momEgg = false;
        this.colorfulCristal = false;
        // Starts at 0; the upper limit of 10 named in the field comment is not enforced anywhere
        // in this class.
        this.magicContractSplit = 0;
        this.magicContract = false;
        this.carolinHelp = false;
        this.A_cristalNumber = 0;
        this.B_cristalNumber = 0;
        this.C_cristalNumber = 0;
        this.D_cristalNumber = 0;
        // Weapon levels start at 0, the value the display scripts treat as not owned.
        this.fireWeapon = 0;
        this.iceWeapon = 0;
        this.lightWeapon = 0;
        // Upgrade levels start at 1, unlike the weapon levels, which start at 0.
        this.HPLevel = 1;
        this.atkLevel = 1;
        this.cureLevel = 1;
        this.chapter1 = 0;
        this.chapter2 = 0;
        this.chapter3 = 0;
        this.chapter4 = 0;
        this.chapter5 = 0;
        this.chapter6 = 0;
        this.chapter7 = 0;
        this.chapter8 = 0;
        this.specialPoints = 0;
    }

    //重载的构造函数
    public PlayerInformation(bool jegg, bool qegg, bool dade, bool mome, bool cC, int mContractS, bool mContract, bool cHelp, int A, int B, int C, int D, int HPL, int atkL, int cureL, int fireweapon, int iceweapon, int lightweapon, int c1, int c2, int c3, int c4, int c5, int c6, int c7, int c8, int spoint)
    {
        // The argument order differs from the field order: HPL, atkL and cureL come before the
        // three weapon levels, so positional arguments in the wrong order silently land in the
        // wrong fields.
        this.jadeEgg = jegg;
        this.QuinnEgg = qegg;
        this.dadEgg = dade;
        this.momEgg = mome;
        this.colorfulCristal = cC;
        this.magicContractSplit = mContractS;
        this.magicContract = mContract;
        this.carolinHelp = cHelp;
        this.A_cristalNumber = A;
        this.B_cristalNumber = B;
        this.C_cristalNumber = C;
        this.D_cristalNumber = D;
        this.HPLevel = HPL;
        this.atkLevel = atkL;
        this.cureLevel = cureL;
        this.fireWeapon = fireweapon;
        this.iceWeapon = iceweapon;
        this.lightWeapon = lightweapon;
        this.chapter1 = c1;
        this.chapter2 = c2;
        this.chapter3 = c3;
        this.chapter4 = c4;
        this.chapter5 = c5;
        this.chapter6 = c6;
        this.chapter7 = c7;
        this.chapter8 = c8;
        this.specialPoints = spoint;
    }

    //重载的更新函数
    public void updatePlayerInformation(bool jegg, bool qegg, bool dade, bool mome, bool cC, int mContractS, bool mContract, bool cHelp, int A, int B, int C, int D, int HPL, int atkL, int cureL, int fireweapon, int iceweapon, int lightweapon, int c1, int c2, int c3, int c4, int c5, int c6, int c7, int c8, int spoint)
    {
        // Overwrites every field, with the same argument order as the full constructor. There is
        // no partial update, so callers must pass the current value of any field they do not mean
        // to change.
        this.jadeEgg = jegg;
        this.QuinnEgg = qegg;
        this.dadEgg = dade;
        this.momEgg = mome;
        this.colorfulCristal = cC;
        this.magicContractSplit = mContractS;
        this.magicContract = mContract;
        this.carolinHelp = cHelp;
        this.A_cristalNumber = A;
        this.B_cristalNumber = B;
        this.C_cristalNumber = C;
        this.D_cristalNumber = D;
        this.HPLevel = HPL;
        this.atkLevel = atkL;
        this.cureLevel = cureL;
        this.fireWeapon = fireweapon;
        this.iceWeapon = iceweapon;
        this.lightWeapon = lightweapon;
        this.chapter1 = c1;
        this.chapter2 = c2;
        this.chapter3 = c3;
        this.chapter4 = c4;
        this.chapter5 = c5;
        this.chapter6 = c6;
        this.chapter7 = c7;
        this.chapter8 = c8;
        this.specialPoints = spoint;
    }
}
