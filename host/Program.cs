// The start: registers the build scenes, starts in scene 0 and reads the player's commands from
// standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null) Run(line);
    }

    // Registers the build scenes and loads scene 0; every scene loaded is printed.
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.SceneLoaded -= Print;
        Engine.SceneLoaded += Print;
        Engine.Load("0");
    }

    static void Print(string scene) => Console.WriteLine("scene " + scene);

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0 && !Application.quitting; i--) Engine.Frame();
                    break;
                case "press": Input.Press(Enum.Parse<KeyCode>(words[1], true)); break;
                case "release": Input.Release(Enum.Parse<KeyCode>(words[1], true)); break;
                case "click": Click(words); break;
                case "show": Show(Find(words[1])); break;
                case "load": Engine.Load(words[1]); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do that: " + e.Message);
        }
    }

    // An object of the scene, active or not, by name or by a path from a root object.
    public static GameObject Find(string path)
        => GameObject.Find(Engine.scene, path) ?? throw new ArgumentException("no object " + path);

    // What a button, toggle, slider or animation event bound in the editor does.
    static void Click(string[] words)
    {
        var names = words[2].Split('.');
        var component = Find(words[1]).components.FirstOrDefault(c => c.GetType().Name == names[0])
            ?? throw new ArgumentException("no component " + names[0] + " on " + words[1]);
        var method = component.GetType().GetMethods().First(m => m.Name == names[1] && m.GetParameters().Length == words.Length - 3);
        var args = method.GetParameters().Select(p => Convert(words[3], p.ParameterType)).ToArray();
        try { method.Invoke(component, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(GameObject)) return Find(arg);
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name}: active={g.activeInHierarchy} position={g.transform.position} scale={g.transform.localScale}");
        foreach (var c in g.components)
        {
            var text = c switch
            {
                Text t => $"Text \"{t.text}\"",
                Slider s => $"Slider {s.value:0.##} of {s.minValue}..{s.maxValue}",
                Image i => $"Image sprite={i.sprite?.name} fill={i.fillAmount:0.##} enabled={i.enabled}",
                Toggle t => $"Toggle isOn={t.isOn}",
                Button b => $"Button interactable={b.interactable}",
                Animator a => "Animator " + string.Join(", ", a.values.Select(v => v.Key + "=" + v.Value)),
                AudioSource a => $"AudioSource clip={a.clip?.name} loop={a.loop} playing={a.isPlaying}",
                AudioTools a when a.audioMixer != null && a.audioMixer.GetFloat("BKVolume", out var volume) => $"AudioMixer BKVolume={volume}",
                Collider2D c2 => $"Collider2D enabled={c2.enabled} size={c2.size}",
                _ => null,
            };
            if (text != null) Console.WriteLine("  " + text);
        }
    }
}
