// The build scenes, built in code from the scripts' own components: objects named and tagged as the
// scripts look them up, inspector fields set as the scripts read them. Art and sound are blank placeholders.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Scenes
{
    static readonly string[] Speakers = { "Jade", "妈妈", "Quinn", "黑鸟", "Caroline", "黑影", "爸爸", "守卫", "Erick", "讲故事的老爷爷" };

    public static void Register()
    {
        Engine.RegisterScene("Start", StartScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("Map", Map);
        Engine.RegisterScene("Person", Person);
        for (int chapter = 1; chapter <= 8; chapter++)
        {
            int c = chapter;
            Engine.RegisterScene("Fight" + c, () => Fight(c));
        }
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
        => Obj(name, parent, active).AddComponent<T>();

    static Slider Bar(string name, GameObject parent, float max)
    {
        var s = Add<Slider>(name, parent);
        s.maxValue = max;
        s.value = max;
        return s;
    }

    static Collider2D Box(GameObject g, float w = 1, float h = 1, bool enabled = true)
    {
        var c = g.AddComponent<Collider2D>();
        c.size = new Vector2(w, h);
        c.enabled = enabled;
        return c;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite(n)).ToArray();
    static Sprite[] Sprites(string prefix, int count) => Sprites(Enumerable.Range(1, count).Select(i => prefix + i).ToArray());
    static AudioClip[] Clips(string prefix, int count) => Enumerable.Range(0, count).Select(i => new AudioClip(prefix + i)).ToArray();
    static T[] Many<T>(string prefix, int count, GameObject parent, bool active = false) where T : Component
        => Enumerable.Range(1, count).Select(i => Add<T>(prefix + i, parent, active)).ToArray();
    static GameObject[] Panels(string prefix, int count, GameObject parent)
        => Enumerable.Range(1, count).Select(i => Obj(prefix + i, parent, false)).ToArray();

    static TextAsset Data(string file)
    {
        using var stream = typeof(Scenes).Assembly.GetManifestResourceStream(file);
        return new TextAsset(new StreamReader(stream).ReadToEnd());
    }

    // The GameSet object that every scene holds; a fight's win panel carries the gain labels.
    static GameObject GameSet(GameObject winCircle = null)
    {
        var g = Obj("GameSet");
        g.AddComponent<GameManager>();
        g.AddComponent<GameDataManager>();
        var audio = g.AddComponent<AudioTools>();
        audio.audioMixer = new AudioMixer("BKVolume");
        audio.BKmusic = new[] { Add<AudioSource>("Music", g), Add<AudioSource>("Effect", g) };
        audio.UIsound = Clips("ui", 5);
        audio.UIfight = Clips("power", 12);
        audio.Storymusic = Clips("story", 5);
        audio.Fightmusic = Clips("fight", 7);
        audio.volumeSlider = new[] { Bar("Volume", g, 0) };
        audio.volumeSlider[0].minValue = -80;
        audio.soundToggle = Many<Toggle>("Toggle", 4, g, true);
        g.AddComponent<DialogueData>();
        var set = g.AddComponent<GameSet>();
        set.GamePanel = new[] { Obj("GamePanel", g, false), Obj("PausePanel", g, false), Obj("SetPanel", g, false) };
        set.ResultPanel = new[] { Obj("WinPanel", g, false), Obj("NextPanel", g, false), Obj("LosePanel", g, false) };
        set.WinCircle = new[] { winCircle ?? Obj("WinCircle", g, false) };
        set.Cloud = new[] { Add<Rigidbody2D>("Cloud", g) };
        set.warning = new[] { Obj("Warning", g, false), Obj("BossWarning", g, false) };
        if (winCircle != null)
        {
            var icons = new[] { ("Egg", 0, false), ("EggNum", 0, true), ("Crystal1", 1, false), ("Crystal2", 2, false), ("Crystal3", 3, false), ("Weapon", 4, false), ("WeaponNum", 4, true) };
            foreach (var (name, icon, isNum) in icons)
            {
                var label = Obj(name, set.ResultPanel[0]);
                label.AddComponent<Text>();
                var gain = label.AddComponent<initialGainPanel>();
                gain.whichIcon = icon;
                gain.isSpecialThingNum = isNum;
            }
        }
        return g;
    }

    static void StartScene()
    {
        GameSet();
        Add<ActiveButton>("ActiveButton");
        Obj("OptionPanel", null, false);
        Obj("NonePanel", null, false);
    }

    static void LoadingScene()
    {
        GameSet();
        var loader = Add<SceneLoader>("SceneLoader");
        loader.LoadText = Add<Text>("LoadText", loader.gameObject);
        loader.LoadSlider = Bar("LoadSlider", loader.gameObject, 1);
        loader.LoadSlider.value = 0;
    }

    static void Map()
    {
        GameSet();
        Add<ActiveButton>("ActiveButton");
        var map = Add<MapTools>("MapTools");
        map.chaperButton = Many<Button>("Chapter", 8, map.gameObject, true);
        foreach (var b in map.chaperButton) b.interactable = false;
        map.crown = Panels("Crown", 8, map.gameObject);
        var scene = Add<ActiveScene>("ActiveScene");
        scene.chapterbutton = map.chaperButton;
        scene.storybutton = new Button[0];

        var box = Add<DialogueBox>("DialogueBox");
        var g = box.gameObject;
        box.storyfile = Data("Story.xml");
        box.DialoguePanel = Obj("DialoguePanel", g, false);
        box.roleA = Add<Image>("Role", box.DialoguePanel);
        box.NameA = Add<Text>("Name", box.DialoguePanel);
        box.DialogueText = Add<Text>("Dialogue", box.DialoguePanel);
        box.Continuetalk = Add<Button>("Continue", box.DialoguePanel, false);
        box.StoryPanel = Panels("Story", 14, g);
        box.chaptername = Add<Image>("ChapterName", g, false);
        box.storyhead = Sprites(Speakers);
        box.storyname = Sprites("chapter", 14);
        box.OptionsPanel = new[] { Obj("OptionPanel", g, false), Obj("ChoicePanel", g, false), Obj("EndingPanel", g, false), Obj("SkipPanel", g, false) };
        box.Choice = Add<Text>("Choice", box.OptionsPanel[1]);
        box.OptionButton = Many<Button>("Option", 2, box.OptionsPanel[1], true);
        foreach (var b in box.OptionButton) Add<Text>("Label", b.gameObject);
        box.ItemPanel = Panels("Item", 5, g);
        box.ResultPanel = Panels("Result", 5, g);
    }

    static void Person()
    {
        GameSet();
        Add<ActiveButton>("ActiveButton");
        Add<DataInterface>("DataInterface");
        var tools = Add<PersonTools>("PersonTools");
        tools.Panels = new[] { Obj("个人信息"), Obj("我的武器", null, false), Obj("成就", null, false), Obj("人物介绍", null, false) };

        var crystals = tools.Panels[0];
        for (int w = 1; w <= 3; w++) Add<Text>("水晶" + w, crystals).gameObject.AddComponent<initialCristalNum>().whichWeapon = w;

        tools.Weapon = new[] { Obj("火", tools.Panels[1]), Obj("冰", tools.Panels[1], false), Obj("雷", tools.Panels[1], false) };
        for (int w = 1; w <= 3; w++)
        {
            var weapon = tools.Weapon[w - 1];
            var upgrade = Obj("升级", weapon);
            WeaponLabel("当前数量", upgrade, w, 1, true);
            WeaponLabel("所需数量", upgrade, w, 1, false);
            WeaponLabel("装备", weapon, w, 2, true);
            var stats = new[] { "攻击", "防御", "回复" };
            for (int d = 1; d <= 3; d++)
            {
                var data = Add<Text>(stats[d - 1], weapon).gameObject.AddComponent<initialWeaponData>();
                data.whichWeapon = w;
                data.whichData = d;
            }
        }

        tools.Achieve = new[] { Obj("独特值", tools.Panels[2]), Obj("水晶成就", tools.Panels[2], false), Obj("帮助", tools.Panels[2], false), Obj("契约", tools.Panels[2], false) };
        tools.specialPoint = new GameObject[5];
        for (int i = 1; i <= 5; i++)
        {
            var medal = Add<initialSpesialPoint>("勋章" + i, tools.Achieve[0]);
            medal.achieveFlag = i;
            tools.specialPoint[i - 1] = medal.gameObject;
        }
        tools.colorCristal = new GameObject[3];
        for (int i = 1; i <= 3; i++)
        {
            var medal = Add<initialCristalAche>("水晶勋章" + i, tools.Achieve[1]);
            medal.achieveFlag = i;
            tools.colorCristal[i - 1] = medal.gameObject;
        }
        Add<initialHelp>("女神的帮助", tools.Achieve[2]);
        tools.appointment = Panels("碎片", 4, tools.Achieve[3]);
        foreach (var piece in tools.appointment) piece.SetActive(true);
        tools.card = new[] { Obj("契约卡", tools.Achieve[3], false) };

        var intro = Add<CharacterBox>("CharacterBox", tools.Panels[3]);
        intro.characterfile = Data("Character.xml");
        intro.characterName = Many<Text>("Text", 7, intro.gameObject, true);
        intro.spritedata = Sprites("Jade", "妈妈", "Quinn", "黑鸟", "Caroline", "爸爸", "Erick");
        intro.currentrole = Add<Image>("Portrait", intro.gameObject);
        intro.forwardButton = Add<Button>("Forward", intro.gameObject);
        intro.nextButton = Add<Button>("Next", intro.gameObject);
    }

    static void WeaponLabel(string name, GameObject parent, int weapon, int component, bool own)
    {
        var label = Add<Text>(name, parent).gameObject.AddComponent<initialWeaponPanel>();
        label.whichWeapon = weapon;
        label.whichComponent = component;
        label.isOwnNumber = own;
    }

    // A bullet, wave or ball prefab: a moving body with a box that the scripts meet by its tag.
    static Rigidbody2D Shot(string name, string tag, float size = 0.5f)
    {
        var g = new GameObject(name) { tag = tag };
        var body = g.AddComponent<Rigidbody2D>();
        Box(g, size, size);
        g.AddComponent<Animator>();
        return body;
    }

    static Rigidbody2D Bullet(string name, string tag, bool fly)
    {
        var body = Shot(name, tag);
        var bullet = body.gameObject.AddComponent<Bullet>();
        bullet.isFly = fly;
        bullet.nomalDestoryTime = 2f;
        bullet.touchDestoryTime = 0.1f;
        return Prefab(body);
    }

    static Rigidbody2D Wave<T>(string name, string tag) where T : Component
    {
        var body = Shot(name, tag);
        body.gameObject.AddComponent<T>();
        return Prefab(body);
    }

    static T Prefab<T>(T component) where T : Component
    {
        Engine.MakePrefab(component.gameObject);
        return component;
    }

    // An enemy: it chases and shoots its wave at the player, loses HP by what hits it, and shows a HUD bar.
    static GameObject Enemy(string name, Rigidbody2D wave, float x = 0)
    {
        var g = Obj(name, null, true, x);
        g.tag = "Enemy";
        g.AddComponent<Rigidbody2D>();
        Box(g);
        g.AddComponent<Animator>();
        g.AddComponent<EnemyAutoMove>();
        var attack = g.AddComponent<EnemyAttack>();
        attack.birdWave = wave;
        attack.birdFirePosition = Obj("FirePoint", g, true, -0.8f).transform;
        g.AddComponent<EnemyHealth>();
        var hud = g.AddComponent<EnemyHUD>();
        hud.enemyHUD = Bar("HP", g, 100);
        hud.HUDplace = Obj("HUDPlace", g, true, 0, 1).transform;
        return g;
    }

    static void Fight(int chapter)
    {
        var winPlace = Obj("WinPlace", null, false, 45);
        Box(winPlace, 2, 2);
        winPlace.AddComponent<JudgeWin>().whichChapter = chapter;
        GameSet(winPlace);
        Add<ActiveButton>("ActiveButton");
        Add<GameTools>("Gametools");

        var hud = Obj("HUD");
        var player = Obj("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Box(player, 1.2f, 2);
        player.AddComponent<Animator>();
        player.AddComponent<PlayerMovement>();
        var attack = player.AddComponent<PlayerAttack>();
        attack.BulletPrefab = new[] { Bullet("fireBullet", "FireBullet", false), Bullet("iceBullet", "IceBullet", false), Bullet("thunderBullet", "Thunder", true) };
        attack.AOEPrefab = new[] { Prefab(Shot("fire_AOEBullet", "FireAOE", 3)), Prefab(Shot("ice_AOEBullet", "IceAOE", 3)), Prefab(Shot("thunder_AOEbullet", "ThunderAOE", 3)) };
        attack.BulletTransform = new[] { Obj("FireTransform", player, true, 1).transform, Obj("IceTransform", player, true, 1).transform, Obj("ThunderTransform", player, true, 1).transform };
        attack.MPSlider = Bar("MP", hud, 100);
        attack.skillicon = new[] { Add<Image>("SkillIcon", hud), Add<Image>("DefenceIcon", hud), Add<Image>("CureIcon", hud) };
        var health = player.AddComponent<PlayerHealth>();
        health.HPSlider = Bar("HP", hud, 600);
        health.defenceMirror = Obj("DefenceMirror", player, false);
        Box(health.defenceMirror, 2, 2);
        health.defenceMirror.AddComponent<Defender>();
        var weapon = player.AddComponent<PlayerWeapon>();
        weapon.weapon = Add<Image>("WeaponIcon", hud);
        weapon.attack = Add<Image>("AttackIcon", hud);
        weapon.weaponImage = Sprites("火焰法杖", "冰霜法杖", "雷电法杖");
        weapon.attackImage = Sprites("火焰攻击", "冰霜攻击", "雷电攻击");
        Add<FireAOE>("FireAOEControl", player).fireAOEBall = Prefab(Shot("fireAOEBall", "FireAOE"));

        var cam = Obj("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        var follow = cam.AddComponent<Camerafollow>();
        follow.Target = player.transform;
        follow.XMargin = 1;
        follow.YMargin = 1;

        var rig = Add<MobileControlRig>("MobileControlRig");
        foreach (var control in new[] { "Joystick", "AttackButton", "SkillButton", "WeaponButton", "DefenceButton", "CureButton" })
            Add<Button>(control, rig.gameObject, false);

        var moveBox = Obj("EnemyMoveBox", null, true, -6);
        moveBox.tag = "EnemyMoveBox";
        Box(moveBox, 1, 10);

        var bird = Wave<BirdWave>("birdWave", "BirdWave");
        var blue = Wave<BlueWave>("blueWave", "BlueWave");
        var shot = Wave<EnemyBullet>("enemyBullet", "BirdWave");
        var enemies = new[] { Enemy("Bird", bird), Enemy("Blue", blue), Enemy("Gunner", shot), Enemy("Boss", blue) }
            .Select(e => Prefab(e.GetComponent<Rigidbody2D>())).ToArray();
        if (chapter == 8) Enemy("Caroline", Wave<EnemySword>("sword", "BlueWave"), 42);

        // GenerateEnemy spawns waves of 2, 3, 3 and 3; EnemyPlace waves of 4, 4, 4 and 3.
        var generate = chapter <= 4;
        var sizes = generate ? new[] { 2, 3, 3, 3 } : new[] { 4, 4, 4, 3 };
        var places = Obj("EnemyPlaces");
        var placeList = sizes.SelectMany((size, wave) => Enumerable.Range(0, size)
            .Select(k => Obj("EnemyPlace", places, true, 11 + 10 * wave + 1.2f * k).transform)).ToArray();
        for (int wave = 1; wave <= 4; wave++)
        {
            var x = -2 + 10 * wave;
            Box(Obj("stage" + wave + "_1", null, true, x - 4), 1, 10, false);
            Box(Obj("stage" + wave + "_2", null, true, x + 8), 1, 10, false);
            var trigger = Obj("confirmPlayerPositon" + wave, null, true, x);
            Box(trigger, 1, 10);
            if (generate)
            {
                var spawner = trigger.AddComponent<GenerateEnemy>();
                spawner.enemy = enemies;
                spawner.enemyPlace = placeList;
            }
            else
            {
                var spawner = trigger.AddComponent<EnemyPlace>();
                spawner.ChapterID = chapter;
                spawner.enemy = enemies;
                spawner.enemyPlace = placeList;
            }
        }
    }
}
