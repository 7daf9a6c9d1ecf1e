using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : HostTest
{
    public FightTests()
    {
        Save(p => p.fireWeapon = 1);
    }

    static int Enemies => Engine.scene.Count(g => g.tag == "Enemy" && g.activeInHierarchy);
    static float X => Find("Player").transform.position.x;
    static string Music => Get<AudioSource>("GameSet/Music").clip.name;

    // Walks right until the next wave appears, then fires until it is gone; the HP bar is kept full.
    static int FightWave()
    {
        Run("press D");
        for (int i = 0; i < 800 && Enemies == 0; i++) Engine.Frame();
        Run("release D");
        var spawned = Enemies;
        for (int i = 0; i < 1500 && Enemies > 0; i++)
        {
            Get<Slider>("HUD/HP").value = 600;
            Run("click Player PlayerAttack.setAttackTrigger", "frames 1");
        }
        return spawned;
    }

    // A wave trigger stops the camera, closes that stage's walls and spawns the wave; enemies chase
    // and die by bullets; a cleared wave reopens the walls with a warning; the last wave raises the boss
    // warning and fight music; with no enemy left the win circle and the victory music come.
    [Fact]
    public void WavesCloseWallsAndEndInTheWinCircle()
    {
        Run("load Fight1", "press D", "frames 150", "release D", "frames 1");
        Assert.True(Get<Collider2D>("stage1_1").enabled && Get<Collider2D>("stage1_2").enabled && !Get<Collider2D>("stage2_1").enabled);
        Run("frames 51");
        Assert.Equal(2, Enemies);
        Assert.Throws<System.ArgumentException>(() => Find("confirmPlayerPositon1"));
        var bird = Find("Bird(Clone)");
        Run("frames 20");
        Assert.True(bird.transform.position.x < 11);
        Run("click Player PlayerAttack.setAttackTrigger", "frames 3");
        Assert.Equal(50f, bird.GetComponent<EnemyHealth>().HP);
        var hud = Get<Slider>("Bird(Clone)/HP");
        Assert.Equal(50f, hud.value);
        Assert.Equal(Camera.main.WorldToScreenPoint(Find("Bird(Clone)/HUDPlace").transform.position).x, hud.transform.position.x, 3f);

        for (int i = 0; i < 200 && Enemies > 0; i++) Run("click Player PlayerAttack.setAttackTrigger", "frames 1");
        Assert.Equal(0, Enemies);
        for (int i = 0; i < 100 && Get<Collider2D>("stage1_1").enabled; i++) Engine.Frame();
        Assert.False(Get<Collider2D>("stage1_1").enabled);
        Assert.True(Find("GameSet/Warning").activeSelf);

        Assert.Equal(new[] { 3, 3 }, new[] { FightWave(), FightWave() });
        Run("press D");
        for (int i = 0; i < 800 && Enemies == 0; i++) Engine.Frame();
        Run("release D", "frames 1");
        Assert.True(Find("GameSet/BossWarning").activeSelf);
        Assert.Equal("fight0", Music);
        Assert.False(Find("WinPlace").activeSelf);
        FightWave();
        Run("frames 2");
        Assert.True(Find("WinPlace").activeSelf);
        Assert.Equal("fight5", Music);
    }

    static Rigidbody2D[] Enemy => Get<GenerateEnemy>("confirmPlayerPositon1").enemy;
    static Rigidbody2D Wave(int enemy) => Enemy[enemy].GetComponent<EnemyAttack>().birdWave;
    static T Spawn<T>(T prefab, float x, float y = 0) where T : Object => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    static float HP => Get<Slider>("HUD/HP").value;
    static float MP => Get<Slider>("HUD/MP").value;
    static int Count(string name) => Engine.scene.Count(g => g.name == name && g.activeInHierarchy);

    // A/D and W/S move the player, facing flips, and the camera follows on x.
    [Fact]
    public void KeysMoveThePlayerAndTheCameraFollows()
    {
        Run("load Fight1", "press D", "frames 50", "release D", "frames 30");
        Assert.Equal(2.5f, X, 2f);
        Assert.True(Find("MainCamera").transform.position.x > 1);
        Run("press A", "frames 10", "release A");
        Assert.Equal((2f, -1f), (X, Find("Player").transform.localScale.x), new Tolerance());
        Run("press W", "frames 20", "release W");
        Assert.Equal(1f, Find("Player").transform.position.y, 2f);
    }

    class Tolerance : System.Collections.Generic.IEqualityComparer<(float, float)>
    {
        public bool Equals((float, float) a, (float, float) b) => Mathf.Abs(a.Item1 - b.Item1) < 0.01f && Mathf.Abs(a.Item2 - b.Item2) < 0.01f;
        public int GetHashCode((float, float) a) => 0;
    }

    // No movement while curing, attacking, hurt or dead; facing still follows the keys.
    [Fact]
    public void NoMovementWhileCuringAttackingHurtOrDead()
    {
        Run("load Fight1", "frames 250");
        float Moved(string start)
        {
            Run(start, "frames 1");
            var x = X;
            Run("press D", "frames 10", "release D");
            return X - x;
        }
        Assert.Equal(0f, Moved("click Player PlayerHealth.setCureTrigger"));
        Run("frames 60");
        Assert.Equal(0f, Moved("click Player PlayerAttack.setAttackTrigger"));
        Run("frames 60");
        Spawn(Wave(0), X + 0.3f);
        Assert.Equal(0f, Moved("frames 1"));
        Run("frames 60");
        Assert.True(Moved("frames 1") > 0.3f);
        Get<Slider>("HUD/HP").value = 0;
        Assert.Equal(0f, Moved("frames 1"));
        Run("press A", "frames 1");
        Assert.Equal(-1f, Find("Player").transform.localScale.x);
    }

    // The attack fires the weapon's bullet toward the facing side with a 0.8 s cooldown and its sound;
    // the weapon button cycles fire, ice and thunder; the skill casts the area attack for 40 MP with a
    // 10 s cooldown shown on its icon; the fire area control throws four balls.
    [Fact]
    public void AttacksWeaponsAndSkills()
    {
        Run("load Fight1", "frames 41", "click Player PlayerAttack.setAttackTrigger", "frames 1");
        Assert.Equal(3f, Find("fireBullet(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3f);
        Assert.Equal("power0", Get<AudioSource>("GameSet/Effect").clip.name);
        Run("click Player PlayerAttack.setAttackTrigger", "frames 1");
        Assert.Equal(1, Count("fireBullet(Clone)"));

        Run("press A", "frames 1", "release A", "frames 110", "click Player PlayerAttack.setAttackTrigger", "frames 2");
        var left = Find("fireBullet(Clone)");
        Assert.Equal((-3f, -1f), (left.GetComponent<Rigidbody2D>().velocity.x, left.transform.localScale.x), new Tolerance());

        var names = new[] { ("冰霜法杖", "冰霜攻击", "iceBullet(Clone)", "power2"), ("雷电法杖", "雷电攻击", "thunderBullet(Clone)", "power4") };
        foreach (var (staff, icon, bullet, sound) in names)
        {
            Run("frames 41", "click Player PlayerWeapon.ChangeWeapon", "click Player PlayerAttack.setAttackTrigger", "frames 1");
            Assert.Equal((staff, icon, 1, sound), (Get<Image>("HUD/WeaponIcon").sprite.name, Get<Image>("HUD/AttackIcon").sprite.name, Count(bullet), Get<AudioSource>("GameSet/Effect").clip.name));
        }
        Run("click Player PlayerWeapon.ChangeWeapon");
        Assert.Equal(("火焰法杖", 0), (Get<Image>("HUD/WeaponIcon").sprite.name, Get<PlayerWeapon>("Player").confirmWeapon()));

        Run("frames 300", "click Player PlayerAttack.setAOETrigger", "frames 1");
        Assert.Equal((1, "power1"), (Count("fire_AOEBullet(Clone)"), Get<AudioSource>("GameSet/Effect").clip.name));
        Assert.Equal(60f, MP, 0.5f);
        Run("frames 50", "click Player PlayerAttack.setAOETrigger", "frames 1");
        Assert.Equal(0, Count("fire_AOEBullet(Clone)"));
        Assert.Equal(0.9f, Get<Image>("HUD/SkillIcon").fillAmount, 0.05f);

        Run("click Player/FireAOEControl FireAOE.setFireAOEStage", "frames 2");
        var balls = Engine.scene.Where(g => g.name == "fireAOEBall(Clone)").Select(g => g.GetComponent<Rigidbody2D>()).ToList();
        Assert.Equal(4, balls.Count);
        Assert.All(balls, b => Assert.True(b.velocity.y < 0));
        Run("frames 110");
        Assert.All(balls, b => Assert.Equal(0f, b.velocity.y));
        Run("frames 400");
        Assert.Equal(0f, Get<Image>("HUD/SkillIcon").fillAmount);
    }

    // Waves hurt 80 and 120 with the hurt sound; the mirror stops them for 3 s for 40 MP; curing
    // heals for 40 MP; MP refills; at 0 HP the lose music plays and the lose panel opens, once.
    [Fact]
    public void WavesHurtMirrorBlocksCureHealsAndDeathLoses()
    {
        Run("load Fight1", "frames 260");
        Spawn(Wave(0), 0.3f);
        Run("frames 2");
        Assert.Equal((520f, "power11"), (HP, Get<AudioSource>("GameSet/Effect").clip.name));
        Spawn(Wave(1), 0.3f);
        Run("frames 2");
        Assert.Equal(400f, HP);

        Run("click Player PlayerHealth.setDefenceTrigger", "frames 1");
        Assert.True(Find("Player/DefenceMirror").activeSelf);
        Assert.Equal(60f, MP, 0.5f);
        var wave = Spawn(Wave(0), 0.3f);
        Run("frames 2");
        Assert.Equal(400f, HP);
        Assert.True(wave.gameObject == null);
        Run("frames 150");
        Assert.False(Find("Player/DefenceMirror").activeSelf);

        var mp = MP;
        Run("click Player PlayerHealth.setCureTrigger", "frames 51");
        Assert.True(HP > 400);
        Assert.Equal(mp - 40 + 51 * 0.2f, MP, 0.5f);

        Get<Slider>("HUD/HP").value = 80;
        Spawn(Wave(0), 0.3f);
        Run("frames 2");
        Assert.Equal(("fight6", (object)true), (Music, Get<Animator>("Player").values["isDead"]));
        Assert.False(Find("GameSet/LosePanel").activeSelf);
        Run("frames 50");
        Assert.True(Find("GameSet/LosePanel").activeSelf);
        Run("click ActiveButton ActiveButton.CloseSet GameSet/LosePanel", "frames 60");
        Assert.False(Find("GameSet/LosePanel").activeSelf);
    }

    // Reaching the win place grants crystals, saves the chapter, crystals and items, and opens the
    // win panel after 1 s with the gain labels.
    [Fact]
    public void WinPlaceSavesTheChapterAndRewards()
    {
        Save(p => { p.fireWeapon = 1; p.A_cristalNumber = 5; });
        Run("load Fight1");
        for (int wave = 0; wave < 4; wave++) FightWave();
        Run("frames 2");
        Assert.True(Find("WinPlace").activeSelf);
        Run("press D");
        for (int i = 0; i < 1500 && !Find("GameSet/WinPanel").activeSelf; i++) Engine.Frame();
        Run("frames 1");
        var win = Get<JudgeWin>("WinPlace");
        var info = ReadSave();
        Assert.Equal((1, 5 + win.getCristalNumberA(), win.getCristalNumberB(), win.getCristalNumberC()),
            (info.chapter1, info.A_cristalNumber, info.B_cristalNumber, info.C_cristalNumber));
        Assert.True(Find("GameSet/WinPanel").activeSelf);
        Assert.Equal(new[] { "Jade的鸟蛋", "X 1", "X " + win.getCristalNumberA(), "X " + win.getCristalNumberB(), "X " + win.getCristalNumberC(), "惊雷法杖", "X 1" },
            new[] { "Egg", "EggNum", "Crystal1", "Crystal2", "Crystal3", "Weapon", "WeaponNum" }.Select(n => Get<Text>("GameSet/WinPanel/" + n).text));
    }

    // The merge in autoSave: outside a win nothing of the fight is added, special points count once and the
    // upgrade levels are kept; a win adds the crystals won to those saved and marks only its own chapter.
    [Fact]
    public void AutoSaveMergesTheWinIntoTheSave()
    {
        Save(p => { p.chapter1 = 1; p.A_cristalNumber = 5; p.B_cristalNumber = 2; p.HPLevel = 2; p.atkLevel = 3; p.cureLevel = 4; });
        Run("load Fight3", "frames 1", "click GameSet DialogueData.addSpecialPoints", "click GameSet GameDataManager.pressSaveButton",
            "click GameSet GameDataManager.pressSaveButton");
        var info = ReadSave();
        Assert.Equal((1, 0, 5, 2, 1), (info.chapter1, info.chapter3, info.A_cristalNumber, info.B_cristalNumber, info.specialPoints));
        Assert.Equal((2, 3, 4), (info.HPLevel, info.atkLevel, info.cureLevel));

        Run("click GameSet GameSet.EnterWin 0", "frames 2");
        Assert.True(Get<GameSet>("GameSet").getisWin());
        Find("Player").transform.position = new Vector3(44, 0, 0);
        Run("frames 1");
        var win = Get<JudgeWin>("WinPlace");
        info = ReadSave();
        Assert.Equal((1, 0, 3, 0, 5 + win.getCristalNumberA(), 2 + win.getCristalNumberB(), 1),
            (info.chapter1, info.chapter2, info.chapter3, info.chapter4, info.A_cristalNumber, info.B_cristalNumber, info.specialPoints));
    }

    // Pause panels stop the enemies and resume lets them go; result panels open; the cloud is pushed and removed.
    [Fact]
    public void PauseStopsEnemiesAndPanelsOpen()
    {
        Run("load Fight1", "press D", "frames 150", "release D", "press A", "frames 60", "release A");
        var bird = Find("Bird(Clone)").transform;
        Run("click GameSet GameSet.ActivePanel 1", "frames 1");
        var x = bird.position.x;
        Run("frames 60");
        Assert.True(Find("GameSet/PausePanel").activeSelf);
        Assert.Equal(x, bird.position.x);
        Run("click GameSet GameSet.ActivePanel 0", "frames 60");
        Assert.False(Find("GameSet/PausePanel").activeSelf);
        Assert.NotEqual(x, bird.position.x);

        Run("click GameSet GameSet.ActivePanel 2");
        Assert.True(Find("GameSet/SetPanel").activeSelf && Get<GameSet>("GameSet").enemyStop());
        Run("click GameSet GameSet.ActivePanel 3", "click GameSet GameSet.GameOver 1", "click GameSet GameSet.GameOver 2");
        Assert.True(Find("GameSet/GamePanel").activeSelf && Find("GameSet/NextPanel").activeSelf && Find("GameSet/LosePanel").activeSelf);

        Run("click GameSet GameSet.MoveCloud", "frames 10");
        Assert.True(Find("GameSet/Cloud").transform.position.x > 0);
        Run("frames 10");
        Assert.Throws<System.ArgumentException>(() => Find("GameSet/Cloud"));
    }

    // Damage by the tag of what hits: fire 50, ice 40, thunder 60; areas 200, 180 and 200 on entering and
    // more each second inside; an enemy at 0 HP dies, on entering or inside.
    [Fact]
    public void EnemiesLoseHPByTheTagOfWhatHitsThem()
    {
        Run("load Fight1", "frames 1");
        var attack = Get<PlayerAttack>("Player");
        var shots = attack.BulletPrefab.Concat(attack.AOEPrefab).ToArray();
        var enemies = shots.Select((shot, i) =>
        {
            var enemy = Spawn(Enemy[0], 100, 20 * (i + 1)).GetComponent<EnemyHealth>();
            enemy.HP = 1000;
            Spawn(shot, 100, 20 * (i + 1));
            return enemy;
        }).ToList();
        Run("frames 2");
        Assert.Equal(new[] { 950f, 960f, 940f, 800f, 820f, 800f }, enemies.Select(e => e.HP));
        Run("frames 60");
        Assert.Equal(new[] { 770f, 790f, 750f }, enemies.Skip(3).Select(e => e.HP));

        var last = Spawn(Enemy[0], 100, 200);
        Spawn(attack.AOEPrefab[0], 100, 200);
        Run("frames 8");
        Assert.True(last == null);

        var inside = Spawn(Enemy[0], 100, 220).GetComponent<EnemyHealth>();
        inside.HP = 230;
        Spawn(attack.AOEPrefab[0], 100, 220);
        Run("frames 60");
        Assert.True(inside == null);
    }

    // Enemies turn to the player's side and shoot toward it when it is in line; the sword turns with Caroline.
    [Fact]
    public void EnemiesTurnAndShootTowardThePlayer()
    {
        Run("load Fight1", "frames 1");
        var enemy = Spawn(Enemy[0], 5).GetComponent<EnemyAutoMove>();
        Run("frames 8");
        Assert.Equal((false, 1f), (enemy.isFacingRight, enemy.transform.localScale.x));
        var wave = Engine.scene.First(g => g.name == "birdWave(Clone)");
        Assert.True(wave.GetComponent<Rigidbody2D>().velocity.x < 0);
        Find("Player").transform.position = new Vector3(enemy.transform.position.x + 3, 0, 0);
        Run("frames 8");
        Assert.Equal((true, -1f), (enemy.isFacingRight, enemy.transform.localScale.x));

        Run("load Fight8", "frames 1");
        var caroline = Find("Caroline");
        Find("Player").transform.position = new Vector3(45, 0, 0);
        Run("frames 80");
        var sword = Engine.scene.First(g => g.name == "sword(Clone)");
        Assert.True(caroline.GetComponent<EnemyAutoMove>().isFacingRight);
        Assert.Equal(-1f, sword.transform.localScale.x);
        Assert.True(sword.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    // Both spawners serve a fight: EnemyPlace spawns waves of 4, 4, 4 and 3 and ends in the win circle.
    [Fact]
    public void EnemyPlaceSpawnsItsWaves()
    {
        Run("load Fight5");
        Assert.Equal(new[] { 4, 4, 4, 3 }, Enumerable.Range(0, 4).Select(_ => FightWave()));
        Run("frames 2");
        Assert.True(Find("WinPlace").activeSelf);
    }

    // The skills need their cooldown and 40 MP, and no attack leaves the staff while curing.
    [Fact]
    public void SkillsNeedCooldownAndMana()
    {
        Run("load Fight1", "frames 10", "click Player PlayerAttack.setAOETrigger", "click Player PlayerHealth.setDefenceTrigger",
            "click Player PlayerHealth.setCureTrigger", "frames 2");
        Assert.Equal((0, false, 100f), (Count("fire_AOEBullet(Clone)"), Find("Player/DefenceMirror").activeSelf, MP));

        Run("frames 500");
        Get<Slider>("HUD/MP").value = 30;
        Run("click Player PlayerHealth.setDefenceTrigger", "click Player PlayerHealth.setCureTrigger", "frames 1");
        Assert.False(Find("Player/DefenceMirror").activeSelf || Get<PlayerHealth>("Player").CureFlag());

        Run("frames 300");
        Get<Slider>("HUD/MP").value = 100;
        Run("click Player PlayerHealth.setCureTrigger", "frames 1", "click Player PlayerAttack.setAttackTrigger", "frames 1");
        Assert.Equal(0, Count("fireBullet(Clone)"));
    }
}
