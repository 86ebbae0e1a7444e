// Stand-in for the Unity engine (not Unity itself): Debug, Application, Resources, PlayerPrefs, Input, Screen,
// Camera, audio, renderers, GUITexture and Animator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Application.Write(message + "", "", LogType.Log); }
        public static void LogError(object message) { Application.Write(message + "", Environment.StackTrace, LogType.Error); }
        public static void LogException(Exception e) { Application.Write(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static bool quitRequested;

        /// <summary>Always false: nothing here is the editor.</summary>
        public static bool isEditor { get { return false; } }
        public static bool isQuitting { get { return quitRequested; } }

        /// <summary>
        /// Unity's Quit closes the player, but this stub only sets quitRequested and logs
        /// "Application.Quit", so the process keeps running.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Unity opens the URL in the browser, but this stub only logs "OpenURL " followed by the
        /// URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        internal static void ClearLog() { logMessageReceived = null; }

        internal static void Write(string condition, string stack, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(condition, stack, type);
            else Console.WriteLine(condition);
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>What the host registered under path, else null.</summary>
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
        /// <summary>Stand-in only: the host's prefabs and clips.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go) Engine.Asset(go);
            assets[path] = asset;
        }
        internal static void Reset() { assets.Clear(); }
    }

    public static class PlayerPrefs
    {
        static SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        /// <summary>
        /// When UseFile gave a file, each set writes it at once, whereas Unity keeps prefs in
        /// memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; Save(); }

        /// <summary>Stand-in only: keeps the prefs in path between runs.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length == 3) values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
            }
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value));
        }

        /// <summary>Stand-in only: every saved key and value.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
        internal static void Reset() { values.Clear(); file = null; }
    }

    public enum KeyCode { None, Escape, Space, Return, Backspace }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static bool held, down, up;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is modelled here, so buttons 1 and 2, which Unity reports, always read
        /// false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static int touchCount { get { return held ? 1 : 0; } }
        /// <summary>
        /// The index is ignored, and the single touch exists only while the mouse is held; Unity
        /// throws for an index at or past touchCount.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { position = mousePosition }; }

        /// <summary>Stand-in only: mouse button 0 and one touch go down at x, y for the next frame.</summary>
        public static void Press(float x, float y) { mousePosition = new Vector3(x, y, 0); held = down = true; }
        /// <summary>Stand-in only: mouse button 0 goes up for the next frame.</summary>
        public static void Release() { if (held) up = true; held = false; }
        /// <summary>Stand-in only: a key pressed for the next frame.</summary>
        public static void Key(KeyCode key) { keys.Add(key); }
        /// <summary>Stand-in only: an axis value for the next frame.</summary>
        public static void Axis(string name, float value) { axes[name] = value; }
        internal static void EndFrame() { down = up = false; keys.Clear(); axes.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable fields, whereas Unity's width and height are read-only and
        /// follow the real window.
        /// </summary>
        public static int width = 1280;
        public static int height = 800;
    }

    public class Camera : Behaviour
    {
        public float depth;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Plays clip once from a temporary object at position, removed a second later.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            go.AddComponent<AudioSource>().clip = clip;
            // Nothing is played, and the object goes after one second, whereas Unity plays the
            // clip and removes the object after the clip's length.
            Object.Destroy(go, 1);
        }
    }

    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect GetScreenRect() { return pixelInset; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();
        List<(string param, int value, string state, float delay)> table = new List<(string, int, string, float)>();
        string state = "";
        string nextState;
        float nextAt;
        public float speed = 1;
        /// <summary>Stand-in only: the last trigger set.</summary>
        public string lastTrigger { get; private set; }

        /// <summary>Stand-in only: setting param to value puts the animator in state, after delay seconds.</summary>
        public void AddState(string param, int value, string state, float delay = 0)
        {
            table.Add((param, value, state, delay));
        }

        /// <summary>
        /// Only the name is recorded, whereas in Unity a trigger can start a transition, which this
        /// stub never does.
        /// </summary>
        public void SetTrigger(string name) { lastTrigger = name; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }

        public void SetInteger(string name, int value)
        {
            bool changed = GetInteger(name) != value;
            ints[name] = value;
            if (!changed) return;
            nextState = null;
            foreach (var row in table)
            {
                if (row.param != name || row.value != value) continue;
                nextState = row.state;
                nextAt = Time.time + row.delay;
            }
        }

        /// <summary>Stand-in only: the state name now.</summary>
        public string stateName
        {
            get
            {
                if (nextState != null && Time.time >= nextAt) { state = nextState; nextState = null; }
                return state;
            }
        }

        /// <summary>Stand-in only: the integer parameters.</summary>
        public IEnumerable<KeyValuePair<string, int>> Integers { get { return ints; } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = stateName }; }

        internal override void OnCloned()
        {
            ints = new Dictionary<string, int>(ints);
            table = table.ToList();
        }
    }
}
