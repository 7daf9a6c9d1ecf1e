using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : HostTest
{
    public StoryTests()
    {
        Save(_ => { });
        Run("load Map", "frames 1");
    }

    static void Story(int input) => Run("click DialogueBox DialogueBox.ActiveStory " + input, "frames 1");
    static void Option(int option) => Run("click DialogueBox DialogueBox.ClickOption " + option, "frames 1");
    static string Speaker => Get<Text>("DialogueBox/DialoguePanel/Name").text;
    static string Line => Get<Text>("DialogueBox/DialoguePanel/Dialogue").text;
    static bool Open(string panel) => Find("DialogueBox/" + panel).activeSelf;

    // ActiveStory opens the story's panel, title and dialogue; Talking walks the lines with portraits;
    // after the last line the option panel opens; DialogueSkip jumps to the last line.
    [Fact]
    public void StoryIsReadLineByLineThenEnds()
    {
        Story(0);
        Assert.True(Open("Story1") && Open("ChapterName") && Open("DialoguePanel") && Open("DialoguePanel/Continue") && Open("SkipPanel"));
        Assert.Equal("chapter1", Get<Image>("DialogueBox/ChapterName").sprite.name);

        var read = Enumerable.Range(0, 3).Select(_ =>
        {
            Run("click DialogueBox DialogueBox.Talking");
            return (Speaker, Line, Get<Image>("DialogueBox/DialoguePanel/Role").sprite.name);
        }).ToArray();
        Assert.Equal(new[]
        {
            ("讲故事的老爷爷", "很久以前，森林里住着一只小鸟。", "讲故事的老爷爷"),
            ("Jade", "我叫Jade，我要去找我的家人。", "Jade"),
            ("妈妈", "Jade，路上要小心。", "妈妈"),
        }, read);
        Assert.False(Open("OptionPanel"));
        Run("click DialogueBox DialogueBox.Talking");
        Assert.True(Open("OptionPanel") && !Open("SkipPanel"));

        Story(1);
        Run("click DialogueBox DialogueBox.DialogueSkip");
        Assert.Equal(("Jade", "我不会退缩的。"), (Speaker, Line));
        Assert.True(Open("OptionPanel"));
    }

    // A choice story ends in the choice panel with its three strings and branches; item buttons
    // record flags; the save button writes them and the load button logs them.
    [Fact]
    public void ChoicesBranchAndFlagsAreSaved()
    {
        Story(4);
        Run("click DialogueBox DialogueBox.DialogueSkip");
        Assert.True(Open("ChoicePanel") && !Open("DialoguePanel"));
        Assert.Equal(new[] { "要相信黑影吗？", "相信", "不相信" },
            new[] { "ChoicePanel/Choice", "ChoicePanel/Option1/Label", "ChoicePanel/Option2/Label" }.Select(p => Get<Text>("DialogueBox/" + p).text));
        Option(0);
        Run("click DialogueBox DialogueBox.Talking");
        Assert.Equal("跟我来，他就在山洞里。", Line);

        Run("click GameSet DialogueData.setQuinnEgg true", "click GameSet DialogueData.setMagicContractSplit 2",
            "click GameSet DialogueData.setCarolinHelp true", "click GameSet DialogueData.addSpecialPoints",
            "click GameSet DialogueData.setMagicContract true", "click GameSet GameDataManager.pressSaveButton");
        var info = ReadSave();
        Assert.Equal((true, 2, true, 1, true), (info.QuinnEgg, info.magicContractSplit, info.carolinHelp, info.specialPoints, info.magicContract));
        var log = Log(() => Run("click GameSet GameDataManager.pressLoadButton"));
        Assert.Contains("碎片： 2", log);
        Assert.Contains("calo帮助： True", log);
        Assert.Contains("独特值： 1", log);
    }

    // The chapter's fight opens by build index, a fight can be replayed, the Map comes back, and
    // NextChapter reaches the scene's DialogueBox and opens the next story on the reloaded Map.
    [Fact]
    public void ChapterNavigation()
    {
        Story(0);
        Run("click DialogueBox DialogueBox.ActiveFight 4", "frames 1");
        Assert.Equal("Fight1", Engine.SceneName);
        Run("click GameSet GameSet.GameOver 2", "click ActiveButton ActiveButton.ReActiveFight 5", "frames 1");
        Assert.Equal("Fight2", Engine.SceneName);
        Run("click ActiveButton ActiveButton.ReturnMap", "frames 1");
        Assert.Equal("Map", Engine.SceneName);

        Story(2);
        Run("click ActiveButton ActiveButton.NextChapter 0", "frames 1");
        Assert.Equal("Map", Engine.SceneName);
        Assert.Contains("进入第4章", Log(() => Run("frames 1")));
        Assert.True(Open("Story4") && Open("ChapterName") && Open("DialoguePanel"));
    }

    // The panel chosen at a story's end: options for 1-3 and 8-9, the ending for 10, choices for 4-7 and 11-14.
    [Fact]
    public void StoryEndPanelDependsOnTheStory()
    {
        for (int id = 1; id <= 14; id++)
        {
            Run("load Map", "frames 1");
            Story(id - 1);
            Run("click DialogueBox DialogueBox.DialogueSkip");
            var expected = id == 10 ? "EndingPanel" : (id >= 4 && id <= 7) || id >= 11 ? "ChoicePanel" : "OptionPanel";
            Assert.Equal(expected, new[] { "OptionPanel", "ChoicePanel", "EndingPanel" }.Single(Open));
        }
    }

    // ClickOption's branches: 5 to 9 or 10, 6 to 11, 11 to 12 after its item, 12 to 13 at its end, 7 to 14
    // after its item and not before; story 4's choices open its item or result panel.
    [Fact]
    public void ChoicesBranchToTheirStories()
    {
        string Branch(int input, params string[] steps)
        {
            Run("load Map", "frames 1");
            Story(input);
            foreach (var step in steps)
                if (step == "skip") Run("click DialogueBox DialogueBox.DialogueSkip");
                else Option(int.Parse(step));
            Run("click DialogueBox DialogueBox.Talking");
            return Line;
        }
        Assert.Equal("我不相信你。", Branch(4, "skip", "1"));
        Assert.Equal("这片契约的碎片交给你。", Branch(5, "skip", "2"));
        Assert.Equal("Jade，我找到了一枚蛋。", Branch(5, "skip", "2", "0", "2"));
        Assert.Equal("前面的桥断了。", Branch(5, "skip", "2", "0", "2", "skip", "0"));
        Assert.Equal("Jade，你把大家都带回来了。", Branch(6, "skip", "0", "2"));
        Assert.Equal("还有最后一件事要做。", Branch(6, "skip", "2"));

        Branch(3, "skip", "0");
        Assert.True(Open("Item1") && !Open("ChoicePanel"));
        Branch(3, "skip", "1");
        Assert.True(Open("Result1"));
    }
}
