using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// Starts the host afresh in scene 0 with its own data folder, and drives it by the host's commands.
public abstract class HostTest
{
    protected readonly string save;

    protected HostTest()
    {
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        save = Path.Combine(Application.dataPath, "saveItem.Xml");
        // A new start of the game: the scripts' static fields (spawn flags, GameManager.instance) as at launch.
        foreach (var type in typeof(GameManager).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
        Program.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    protected static GameObject Find(string path) => Program.Find(path);
    protected static T Get<T>(string path) => Find(path).GetComponent<T>();

    // Writes a save of the new-game state with the given changes, as the game's own XmlManager does.
    protected void Save(Action<PlayerInformation> change)
    {
        var info = new PlayerInformation();
        change(info);
        File.WriteAllText(save, new XmlManager().serializeObject(info, typeof(PlayerInformation)));
    }

    protected PlayerInformation ReadSave()
        => (PlayerInformation)new XmlManager().deserializeObject(File.ReadAllText(save), typeof(PlayerInformation));

    // Runs frames until the scene is loaded, at most the given number.
    protected static bool FramesUntil(string scene, int most)
    {
        for (int i = 0; i < most && Engine.SceneName != scene; i++) Engine.Frame();
        return Engine.SceneName == scene;
    }

    protected static string Log(Action action)
    {
        var before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(before); }
        return log.ToString();
    }
}
