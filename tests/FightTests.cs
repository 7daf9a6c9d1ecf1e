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

    // J10: a wave trigger stops the camera, closes that stage's walls and spawns the wave; enemies chase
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
        Run("frames 60");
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
}
