// Stand-in for the game engine: input, application, logging, and the values the engine would draw
// or play (UI, animator, audio, camera, assets), kept so the host can show them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { A, D, W, S, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxisRaw(string axisName)
        {
            if (axisName == "Horizontal") return Axis(KeyCode.A, KeyCode.LeftArrow, KeyCode.D, KeyCode.RightArrow);
            if (axisName == "Vertical") return Axis(KeyCode.S, KeyCode.DownArrow, KeyCode.W, KeyCode.UpArrow);
            // Any other axis name gives 0 here, whereas Unity throws an ArgumentException for an
            // axis not set up in its input manager.
            return 0;
        }

        static float Axis(KeyCode neg, KeyCode neg2, KeyCode pos, KeyCode pos2)
            => (GetKey(pos) || GetKey(pos2) ? 1 : 0) - (GetKey(neg) || GetKey(neg2) ? 1 : 0);

        // Host: a pressed key is down in the frame it went down, until that frame ends.
        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void Release(KeyCode key) => held.Remove(key);
        internal static void EndFrame() => down.Clear();
        internal static void ReleaseAll() { held.Clear(); down.Clear(); }
    }

    public static class Application
    {
        static string folder;

        // Host and tests set the data folder; by default it is the working directory.
        public static string dataPath { get => folder ?? Directory.GetCurrentDirectory(); set => folder = value; }
        /// <summary>
        /// Same folder as dataPath here, whereas Unity gives a separate writable per-user folder.
        /// </summary>
        public static string persistentDataPath => dataPath;
        /// <summary>
        /// Always LinuxPlayer, whatever the host runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool quitting { get; internal set; }
        /// <summary>
        /// Only records the request in quitting; Unity closes the player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }

    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = "trigger";
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true even without a clip and never turns false, whereas in Unity it ends
        /// when a non-looping clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        // A plain linear map: 100 pixels a unit around the centre of a 960 x 540 screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - transform.position;
            return new Vector3(480 + d.x * 100, 270 + d.y * 100, d.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Toggle : Behaviour { public bool isOn; }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
        public AudioMixer(params string[] parameters) { foreach (var p in parameters) exposed[p] = 0f; }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
    public class StandaloneInputModule : MonoBehaviour { }
}

// The scripts import these namespaces without using a type from them; one empty type makes each exist.
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.Serialization { public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } } }
namespace UnityEngine.Windows { public static class File { } }
