// Stand-in for the Unity engine (not Unity itself): the frame loop, messages, scenes, time and Transform.
// Engine is the stand-in's own class: the host registers scenes on it and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        static List<Component> pendingAwake = new List<Component>();
        static List<(float at, long seq, MonoBehaviour owner, Action run)> timers = new List<(float, long, MonoBehaviour, Action)>();
        static long timerSeq;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<string> sceneOrder = new List<string>();
        internal static string pendingScene;
        internal static Scene activeScene;
        static float fixedTime;
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Registers the builder that makes the scene called name.</summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
            if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
        }

        /// <summary>Loads a scene at once, as the engine does at start.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = name;
            LoadPending();
        }

        /// <summary>Runs whole frames, 60 a second.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds * 60));
            for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
        }

        /// <summary>Builds objects that are not in any scene: prefabs held by Resources.</summary>
        public static GameObject Asset(GameObject go)
        {
            go.isAsset = true;
            return go;
        }

        /// <summary>Destroys every object and clears time, prefs, input and registrations.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); pendingAwake.Clear(); timers.Clear();
            scenes.Clear(); sceneOrder.Clear();
            pendingScene = null; activeScene = new Scene(); fixedTime = 0; building = false;
            Time.Reset(); Input.Release(); Input.EndFrame(); PlayerPrefs.Reset(); Resources.Reset(); Physics.Reset();
            Application.quitRequested = false;
            Application.ClearLog();
        }

        public static void Frame()
        {
            Time.Advance();
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Physics.Step(Time.fixedDeltaTime);
            }
            // One list serves both passes: what Start adds is not started, so it has no Update this frame.
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started || !b.awoken || !b.enabled || !b || !b.gameObject.activeInHierarchy) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.enabled && b && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            RunTimers();
            foreach (Coroutine co in coroutines.ToArray())
                if (co.Alive && co.Ready) co.Step();
            coroutines.RemoveAll(c => !c.Alive);
            DestroyQueued();
            if (pendingScene != null) LoadPending();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        internal static void AddTimer(float delay, MonoBehaviour owner, Action run)
        {
            timers.Add((Time.time + delay, timerSeq++, owner, run));
        }

        static void RunTimers()
        {
            while (true)
            {
                var due = timers.Where(t => t.at <= Time.time + 1e-5f).OrderBy(t => t.at).ThenBy(t => t.seq).FirstOrDefault();
                if (due.run == null) return;
                timers.Remove(due);
                if (ReferenceEquals(due.owner, null) || due.owner) due.run();
            }
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyTree(go);
                else if (o is Component c && c)
                {
                    if (c is MonoBehaviour) Call(c, "OnDestroy", null);
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else if (o != null) o.destroyed = true;
            }
        }

        internal static void DestroyTree(GameObject go)
        {
            if (!go) return;
            foreach (Transform child in go.transform) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && m.awoken) Call(c, "OnDestroy", null);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            go.transform.SetParent(null, false);
            objects.Remove(go);
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.isAsset) DestroyTree(go);
            coroutines.RemoveAll(c => !c.Alive);
            timers.RemoveAll(t => !ReferenceEquals(t.owner, null) && !t.owner);
            activeScene = new Scene(name, sceneOrder.IndexOf(name));
            building = true;
            try { build(); }
            finally { building = false; }
            List<Component> awake = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (Component c in awake) Awaken(c);
            foreach (MonoBehaviour m in Behaviours()) Call(m, "OnLevelWasLoaded", activeScene.buildIndex);
        }

        /// <summary>Awake for a component whose object is active, once; while a scene is built it waits for the end.</summary>
        internal static void Awaken(Component c)
        {
            if (building) { pendingAwake.Add(c); return; }
            if (c is MonoBehaviour m && !m.awoken && m && m.gameObject.activeInHierarchy)
            {
                m.awoken = true;
                Call(m, "Awake", null);
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeSelf) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform child in go.transform) AwakeTree(child.gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo mi)) return mi;
            for (Type t = type; t != null && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[(type, name, args)] = mi;
        }

        /// <summary>Sends a message to one component; an exception is logged and the game goes on.</summary>
        internal static bool Call(Component c, string name, object arg)
        {
            MethodInfo mi = FindMethod(c.GetType(), name, arg == null ? 0 : 1);
            if (mi == null && arg != null) mi = FindMethod(c.GetType(), name, 0);
            if (mi == null) return false;
            try
            {
                object result = mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && c is MonoBehaviour m) m.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Time only moves when Engine.Frame runs, so it stands still between host commands; Unity
        /// advances it by each frame's measured duration.
        /// </summary>
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            // Each frame lasts 1/60 s times timeScale in this stub, whatever real time passes,
            // whereas Unity measures every frame; at timeScale 0.5 a frame adds about 0.0083 s,
            // and at 0 time stops.
            deltaTime = timeScale / 60f;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (p != null && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
        }

        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? local.x : local.x / s.x, s.y == 0 ? local.y : local.y / s.y, s.z == 0 ? local.z : local.z / s.z);
        }

        public Transform root { get { return parentT == null ? this : parentT.root; } }

        /// <summary>A child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
    }

    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }
        /// <summary>
        /// The build index is the position at which RegisterScene first received the name, not a
        /// build-settings list, and the struct carries only name and buildIndex, far fewer members
        /// than Unity's Scene.
        /// </summary>
        internal Scene(string name, int index) { this.name = name; buildIndex = index; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame, after everything not kept is destroyed.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return Engine.activeScene; }
    }
}
