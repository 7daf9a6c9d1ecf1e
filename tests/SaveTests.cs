/*
 * Checks the save file on its own, without the host: createOrLoad writes a new-game save, then
 * reads it back without changing it, and delete removes the file. The attribute below makes every
 * test in the assembly run one at a time.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    // The save job through GameDataManager on a GameSet object, with a test data folder.
    [Fact]
    public void NewGameIsWrittenThenReadBackUnchangedAndDeleted()
    {
        // Outside HostTest, this test resets the engine and sets a fresh data folder itself.
        Engine.Reset();
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        var data = new GameObject("GameSet").AddComponent<GameDataManager>();
        var file = Path.Combine(Application.dataPath, "saveItem.Xml");

        // With no file present, the defaults are written: weapons and chapters at 0, levels at 1.
        data.createOrLoad();
        var text = File.ReadAllText(file);
        foreach (var zero in new[] { "fireWeapon", "iceWeapon", "lightWeapon", "chapter1", "chapter8" })
            Assert.Contains("<" + zero + ">0</" + zero + ">", text);
        foreach (var one in new[] { "HPLevel", "atkLevel", "cureLevel" })
            Assert.Contains("<" + one + ">1</" + one + ">", text);

        // Now that the file exists, it is read, and its text is left exactly as it was.
        data.createOrLoad();
        Assert.Equal(text, File.ReadAllText(file));
        Assert.Equal(1, data.GetPlayerInformation().HPLevel);

        data.delete();
        Assert.False(File.Exists(file));
    }
}
