using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    // New game writes the save, and the loading scene leads to the Map; continue reads it back unchanged.
    [Fact]
    public void NewGameThenContinueReachTheMap()
    {
        Run("click ActiveButton ActiveButton.ActiveMap");
        var info = ReadSave();
        Assert.Equal((0, 1, 0), (info.fireWeapon, info.HPLevel, info.chapter1));
        Assert.True(FramesUntil("LoadingScene", 100));
        Assert.True(FramesUntil("Map", 400));

        var text = File.ReadAllText(save);
        Run("load Start", "click ActiveButton ActiveButton.ActiveMap");
        Assert.Equal(text, File.ReadAllText(save));
        Assert.True(FramesUntil("Map", 400));
    }

    // The label reads "加载中……", then "加载进度:N%" as the bar climbs to 100; then the Map opens, and
    // the loading scene is not loaded again.
    [Fact]
    public void LoadingScreenShowsProgressThenOpensTheMap()
    {
        Save(_ => { });
        Run("load LoadingScene", "frames 1");
        Assert.Equal("加载中……", Get<Text>("SceneLoader/LoadText").text);
        var shown = Enumerable.Range(0, 40).Select(_ => { Engine.Frame(); return Get<Text>("SceneLoader/LoadText").text; })
            .Where(t => t != "加载中……").ToList();
        var percents = shown.Select(t => float.Parse(Regex.Match(t, @"^加载进度:([\d.]+)%$").Groups[1].Value)).ToList();
        Assert.True(percents.Count > 10 && percents.Zip(percents.Skip(1)).All(p => p.Second >= p.First) && percents.Last() > percents.First());
        Assert.Equal(percents.Last() / 100f, Get<Slider>("SceneLoader/LoadSlider").value, 3f);

        for (int i = 0; i < 100 && Get<Slider>("SceneLoader/LoadSlider").value < 1; i++) Engine.Frame();
        Assert.Equal("加载进度:100%", Get<Text>("SceneLoader/LoadText").text);
        Assert.Equal("scene Map", Log(() => FramesUntil("Map", 400)).Trim());
    }

    // Chapter 1 is open; each chapter N done unlocks button N and shows crown N-1; chapter 8 only its crown.
    [Fact]
    public void MapUnlocksChaptersDoneInTheSave()
    {
        Save(p => { p.chapter1 = 1; p.chapter2 = 2; p.chapter8 = 8; });
        Run("load Map", "frames 1");
        var open = Enumerable.Range(1, 8).Select(i => Get<Button>("MapTools/Chapter" + i).interactable).ToArray();
        var crowns = Enumerable.Range(1, 8).Select(i => Find("MapTools/Crown" + i).activeSelf).ToArray();
        Assert.Equal(new[] { true, true, true, false, false, false, false, false }, open);
        Assert.Equal(new[] { true, true, false, false, false, false, false, true }, crowns);
    }

    // Story track 0 loops from the start; the Change methods pick their clips; toggles flip in pairs; the volume goes to the mixer.
    [Fact]
    public void MusicAndSoundFollowTheControls()
    {
        Run("frames 1");
        var music = Get<AudioSource>("GameSet/Music");
        var effect = Get<AudioSource>("GameSet/Effect");
        Assert.Equal(("story0", true, true), (music.clip.name, music.loop, music.isPlaying));

        Run("click GameSet AudioTools.ChangeStory 2");
        Assert.Equal("story2", music.clip.name);
        Run("click GameSet AudioTools.ChangeFight 9");
        Assert.Equal("story2", music.clip.name);
        Run("click GameSet AudioTools.ChangeFight 3");
        Assert.Equal("fight3", music.clip.name);
        Run("click GameSet AudioTools.ChangeUI 4");
        Assert.Equal("ui4", effect.clip.name);
        Run("click GameSet AudioTools.ChangePower 11");
        Assert.Equal(("power11", true), (effect.clip.name, effect.isPlaying));

        Run("click GameSet AudioTools.ToggleController 2", "click GameSet AudioTools.ToggleController 1");
        Assert.Equal(new[] { false, true, true, false }, Enumerable.Range(1, 4).Select(i => Get<Toggle>("GameSet/Toggle" + i).isOn));

        Assert.Contains("AudioMixer BKVolume=-20", Log(() => Run("click GameSet AudioTools.VolumeChange -20", "show GameSet")));
    }

    // The menu's panels open and close; ExitGame quits only while Escape went down; ActivePerson opens the Person screen and ReturnMap leaves it.
    [Fact]
    public void MenuPanelsExitAndPerson()
    {
        Run("click ActiveButton ActiveButton.OpenSet OptionPanel", "click ActiveButton ActiveButton.ActiveNone NonePanel");
        Assert.True(Find("OptionPanel").activeSelf && Find("NonePanel").activeSelf);
        Run("click ActiveButton ActiveButton.CloseSet OptionPanel", "click ActiveButton ActiveButton.CloseNone NonePanel");
        Assert.False(Find("OptionPanel").activeSelf || Find("NonePanel").activeSelf);

        Save(_ => { });
        Run("click ActiveButton ActiveButton.ActivePerson", "frames 1");
        Assert.Equal("Person", Engine.SceneName);
        Run("click ActiveButton ActiveButton.ReturnMap", "frames 1");
        Assert.Equal("Map", Engine.SceneName);

        Run("load Start", "click ActiveButton ActiveButton.ExitGame");
        Assert.False(Application.quitting);
        Run("press Escape", "frames 1", "click ActiveButton ActiveButton.ExitGame");
        Assert.False(Application.quitting);
        Run("release Escape", "press Escape", "click ActiveButton ActiveButton.ExitGame");
        Assert.True(Application.quitting);
    }

    // Enabling the rig activates its controls and adds an EventSystem when the scene has none.
    [Fact]
    public void ControlRigShowsItsControlsAndAddsAnEventSystem()
    {
        Save(_ => { });
        Run("load Fight1");
        Assert.True(Find("MobileControlRig/AttackButton").activeSelf);
        Assert.Null(Object.FindObjectOfType<EventSystem>());
        Run("frames 1");
        Assert.NotNull(Object.FindObjectOfType<EventSystem>());
        Assert.NotNull(Find("EventSystem").GetComponent<StandaloneInputModule>());
    }

    // A second GameManager destroys its own object; the first stays the instance.
    [Fact]
    public void ASecondGameManagerDestroysItself()
    {
        var first = Get<GameManager>("GameSet");
        Assert.Same(first, GameManager.instance);
        var second = new GameObject("Second").AddComponent<GameManager>();
        Run("frames 1");
        Assert.True(second.gameObject == null);
        Assert.Same(first, GameManager.instance);
        Assert.True(Find("GameSet") != null);
    }
}
