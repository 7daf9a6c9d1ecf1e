/*
 * Each test writes a save, loads the Person scene on a chosen page, and checks the labels, weapon
 * stats, medals and contract card against the values in that save. The upgrade buttons are clicked
 * through DataInterface, and their results are read back from the save file. The Formalweapon,
 * Upwardweapon and UpwardAchi arrows move between sub-pages, and each test asserts what is shown
 * after the frames it runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PersonTests : HostTest
{
    static string Label(string path) => Get<Text>(path).text;
    /// <summary>
    /// Uses activeInHierarchy, so an object counts as hidden whenever any of its parents is
    /// inactive, unlike the activeSelf checks in the other tests.
    /// </summary>
    static bool Shown(string path) => Find(path).activeInHierarchy;

    /// <summary>
    /// The save is written before the scene loads, so the Person scene reads the new values; the
    /// page is then chosen, and two frames run before any label is read.
    /// </summary>
    void Open(Action<PlayerInformation> save, int page)
    {
        Save(save);
        Run("load Person", "click PersonTools PersonTools.ActivePanel " + page, "frames 2");
    }

    // Four pages; labels from the save (crystals, ownership, costs, stats, medals, help badge);
    // the weapon and achievement arrows stay within bounds; the card appears with 4 pieces.
    [Fact]
    public void PersonScreenShowsTheSave()
    {
        Open(p => { p.A_cristalNumber = 3; p.B_cristalNumber = 1; p.C_cristalNumber = 2; p.fireWeapon = 2; p.lightWeapon = 1; p.specialPoints = 6; p.carolinHelp = true; p.magicContractSplit = 4; }, 0);
        // Each crystal label shows its own count as plain text: A=3, B=1 and C=2 read "3", "1" and
        // "2".
        Assert.Equal(new[] { "3", "1", "2" }, new[] { 1, 2, 3 }.Select(i => Label("个人信息/水晶" + i)));

        Run("click PersonTools PersonTools.ActivePanel 1", "frames 2");
        Assert.False(Shown("个人信息"));
        // Fire at level 2 holds 3 of the 6 crystals it needs; its attack of 121.5 is 90 × 1.35 for
        // that level.
        Assert.Equal(new[] { "3", "/6", "已装备", "121.5", "103.5", "0.0015" },
            new[] { "升级/当前数量", "升级/所需数量", "装备", "攻击", "防御", "回复" }.Select(l => Label("我的武器/火/" + l)));
        Run("click PersonTools PersonTools.Formalweapon", "click PersonTools PersonTools.Upwardweapon", "frames 1");
        // Ice is still at its default level 0, so it shows as not owned, with dashes for its stats
        // and its cost.
        Assert.Equal(("未获得", "- -", "/-"), (Label("我的武器/冰/装备"), Label("我的武器/冰/攻击"), Label("我的武器/冰/升级/所需数量")));
        Run("click PersonTools PersonTools.Upwardweapon", "click PersonTools PersonTools.Upwardweapon", "frames 1");
        // The second Upwardweapon leaves the lightning page shown, so the arrow stops at the last
        // weapon; lightning at level 1 shows 100 attack and needs 3.
        Assert.Equal((false, true, "100", "/3"), (Shown("我的武器/冰"), Shown("我的武器/雷"), Label("我的武器/雷/攻击"), Label("我的武器/雷/升级/所需数量")));

        Run("click PersonTools PersonTools.ActivePanel 2", "frames 2");
        // Six special points fall in the 5-7 band, so two of the five medals show.
        Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Shown("成就/独特值/勋章" + i)));
        Run("click PersonTools PersonTools.UpwardAchi", "frames 2");
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(i => Shown("成就/水晶成就/水晶勋章" + i)));
        Run("click PersonTools PersonTools.UpwardAchi", "frames 2");
        Assert.True(Shown("成就/帮助/女神的帮助"));
        Run("click PersonTools PersonTools.UpwardAchi", "click PersonTools PersonTools.UpwardAchi", "frames 1");
        // Two more clicks reach the contract page, where the card stays hidden until it is
        // combined.
        Assert.True(Shown("成就/契约") && !Shown("成就/契约/契约卡"));
        Run("click PersonTools PersonTools.CombineAppoit");
        // With 4 pieces in the save, combining shows the card and hides the pieces.
        Assert.True(Shown("成就/契约/契约卡") && !Shown("成就/契约/碎片1"));

        Run("click PersonTools PersonTools.ActivePanel 7", "frames 1");
        // Page 7 is out of range, and the achievement page stays shown.
        Assert.True(Shown("成就"));
        Run("click PersonTools PersonTools.ActivePanel 3", "frames 1");
        Assert.True(Shown("人物介绍") && !Shown("成就"));
    }

    // updateFire spends crystals and updates its labels, updateIce and updateLight raise their
    // levels, combineMagicContract records the contract with 4 pieces; each is saved for the next read.
    [Fact]
    public void UpgradesAndTheContractAreSaved()
    {
        Open(p => { p.fireWeapon = 1; p.A_cristalNumber = 10; p.iceWeapon = 1; p.magicContractSplit = 3; }, 1);
        Run("click DataInterface DataInterface.updateFire");
        // Level 1 costs 3, so 10 crystals become 7, and the next cost shown is that of level 2.
        Assert.Equal(("7", "/6"), (Label("我的武器/火/升级/当前数量"), Label("我的武器/火/升级/所需数量")));
        Run("click DataInterface DataInterface.updateIce", "click DataInterface DataInterface.updateLight", "click DataInterface DataInterface.combineMagicContract");
        var info = ReadSave();
        // updateLight raises lightning from 0 to 1, while 3 pieces are too few for the contract.
        Assert.Equal((2, 7, 2, 1, false), (info.fireWeapon, info.A_cristalNumber, info.iceWeapon, info.lightWeapon, info.magicContract));

        Run("load Person", "click PersonTools PersonTools.ActivePanel 1", "frames 2");
        // After a fresh load, the Person scene shows the upgraded level from the save.
        Assert.Equal(("7", "/6", "121.5"), (Label("我的武器/火/升级/当前数量"), Label("我的武器/火/升级/所需数量"), Label("我的武器/火/攻击")));

        // This overwrites the save, so only the piece count differs from a new game.
        Save(p => p.magicContractSplit = 4);
        Run("click DataInterface DataInterface.combineMagicContract");
        Assert.True(ReadSave().magicContract);
    }

    // The crystal cost of each fire level (3, 6, 7, 8, 10) and the next cost shown; too few crystals
    // or the top level change nothing.
    [Fact]
    public void FireUpgradeCostsByLevel()
    {
        var shown = new[] { "/6", "/7", "/8", "/10", "/已到达顶级" };
        var cost = new[] { 3, 6, 7, 8, 10 };
        for (int level = 1; level <= 5; level++)
        {
            Open(p => { p.fireWeapon = level; p.A_cristalNumber = 20; }, 1);
            Run("click DataInterface DataInterface.updateFire");
            // Each upgrade takes cost[level-1] from 20; for example, level 3 leaves 13 crystals
            // and rises to 4.
            Assert.Equal((level + 1, 20 - cost[level - 1]), (ReadSave().fireWeapon, ReadSave().A_cristalNumber));
            // The label then shows the cost of the next level, or the top-level text after level
            // 5.
            Assert.Equal(shown[level - 1], Label("我的武器/火/升级/所需数量"));
        }
        // Too few crystals (5 against a cost of 6), the top level 6, and the unowned level 0 each
        // leave fire and crystals as they were, while updateIce still raises ice from 0 to 1.
        foreach (var (level, crystals) in new[] { (2, 5), (6, 20), (0, 20) })
        {
            Open(p => { p.fireWeapon = level; p.A_cristalNumber = crystals; }, 1);
            Run("click DataInterface DataInterface.updateFire", "click DataInterface DataInterface.updateIce");
            Assert.Equal((level, crystals, 1), (ReadSave().fireWeapon, ReadSave().A_cristalNumber, ReadSave().iceWeapon));
        }
        Open(p => p.lightWeapon = 6, 1);
        Run("click DataInterface DataInterface.updateLight");
        Assert.Equal(6, ReadSave().lightWeapon);
    }

    // Weapon stats by level: base x growth^(level-1), a dash when not owned.
    [Fact]
    public void WeaponStatsByLevel()
    {
        Open(p => { p.fireWeapon = 6; p.iceWeapon = 6; p.lightWeapon = 4; }, 1);
        // The expected text is built with Mathf.Pow and ToString, so its float formatting matches
        // the label exactly.
        Assert.Equal((90 * Mathf.Pow(1.35f, 5f)).ToString(), Label("我的武器/火/攻击"));
        Run("click PersonTools PersonTools.Upwardweapon", "frames 1");
        // At level 6, ice shows its top-level text instead of a cost.
        Assert.Equal(((100 * Mathf.Pow(1.25f, 5f)).ToString(), "/已经满级"), (Label("我的武器/冰/防御"), Label("我的武器/冰/升级/所需数量")));
        Run("click PersonTools PersonTools.Upwardweapon", "frames 1");
        // Lightning at level 4 shows 100 × 1.3³ attack, a defense of 70, and a cost of 8.
        Assert.Equal(((100 * Mathf.Pow(1.3f, 3f)).ToString(), "70", "/8"), (Label("我的武器/雷/攻击"), Label("我的武器/雷/防御"), Label("我的武器/雷/升级/所需数量")));
    }

    // Medals: special points 1-4, 5-7, 8-11, 12-13 and 14+ show one to five; crystals 1-4, 5-7 and 8+ one to three.
    [Fact]
    public void MedalThresholds()
    {
        // The pairs sit on the band edges, and 0 points show no medal.
        foreach (var (points, medals) in new[] { (0, 0), (1, 1), (4, 1), (5, 2), (8, 3), (12, 4), (13, 4), (14, 5) })
        {
            Open(p => p.specialPoints = points, 2);
            Assert.Equal(medals, Enumerable.Range(1, 5).Count(i => Shown("成就/独特值/勋章" + i)));
        }
        foreach (var (crystals, medals) in new[] { (0, 0), (4, 1), (5, 2), (7, 2), (8, 3) })
        {
            // The count is split between A and C (7 becomes 3 and 4), so the medals follow their
            // sum.
            Open(p => { p.A_cristalNumber = crystals / 2; p.C_cristalNumber = crystals - crystals / 2; }, 2);
            Run("click PersonTools PersonTools.UpwardAchi", "frames 2");
            Assert.Equal(medals, Enumerable.Range(1, 3).Count(i => Shown("成就/水晶成就/水晶勋章" + i)));
        }
        Open(p => p.carolinHelp = false, 2);
        // Two clicks reach the help page, and the badge stays hidden without the help flag.
        Run("click PersonTools PersonTools.UpwardAchi", "click PersonTools PersonTools.UpwardAchi", "frames 2");
        Assert.False(Shown("成就/帮助/女神的帮助"));
    }
}
