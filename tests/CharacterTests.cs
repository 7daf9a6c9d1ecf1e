/*
 * Loads the Person scene through the host's command strings, opens a panel and pages through the
 * character box, checking portraits and texts against the character data.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class CharacterTests : HostTest
{
    // Pages 0 to 6 from the character XML, seven texts and a portrait each; the arrows stop at the ends.
    [Fact]
    public void IntroPagesStepWithinBounds()
    {
        Save(_ => { });
        Run("load Person", "click PersonTools PersonTools.ActivePanel 3", "frames 2");
        string[] Page() => Enumerable.Range(1, 7).Select(i => Get<Text>("人物介绍/CharacterBox/Text" + i).text).ToArray();
        string Portrait() => Get<Image>("人物介绍/CharacterBox/Portrait").sprite.name;

        Run("click CharacterBox CharacterBox.FormalPage", "frames 1");
        Assert.Equal(("Jade", "Jade的名字", "Jade的故事"), (Portrait(), Page()[0], Page()[6]));
        Run("click CharacterBox CharacterBox.NextPage", "frames 1");
        Assert.Equal(("妈妈", "妈妈的种族"), (Portrait(), Page()[1]));
        // From page 1, seven NextPage clicks would pass page 6, so still seeing Erick's page shows
        // the arrow stopping at the last page.
        for (int i = 0; i < 7; i++) Run("click CharacterBox CharacterBox.NextPage");
        Run("frames 1");
        Assert.Equal(("Erick", "Erick的故事"), (Portrait(), Page()[6]));
        // One FormalPage click from the last page goes back a single page, so the portrait turns
        // from Erick to 爸爸.
        Run("click CharacterBox CharacterBox.FormalPage", "frames 1");
        Assert.Equal("爸爸", Portrait());
    }
}
