// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen,
// Application, PlayerPrefs, SceneManager, Debug, Resources). Written for the game's scripts, not
// Unity's code. The host (example/ or a test) sets StandIn.Engine's settings, hands it a scene
// builder and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace StandIn
{
    /// <summary>The host's side of the engine: settings, scene loading, input and frames.</summary>
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        public static string DataFolder = Path.Combine(Path.GetTempPath(), "birdhunt");
        /// <summary>A folder standing in for the internet: a URL is read from &lt;folder&gt;/&lt;host&gt;/&lt;path&gt;.</summary>
        public static string InternetFolder;
        public static int ScreenWidth = 1920, ScreenHeight = 1080;
        public static string ApplicationId = "com.birdhunt.bowandarrow";
        /// <summary>Builds the named scene's objects; they wake together when it returns.</summary>
        public static Action<string> SceneBuilder;
        public static TextWriter Output = Console.Out;
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static string SceneName => World.sceneName;
        public static IReadOnlyList<GameObject> Objects => World.Objects;

        public static void Seed(int seed) => UnityEngine.Random.source = new System.Random(seed);

        public static void Log(string line) => Output.WriteLine(line);

        internal static void Report(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");
        }

        public static void LoadScene(string name) => World.LoadNow(name);

        /// <summary>Takes a built object out of the scene: it becomes a template for Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (Transform t in root.transform.GetComponentsInChildren<Transform>())
            {
                t.gameObject.prefab = true;
                World.Objects.Remove(t.gameObject);
            }
            return root;
        }

        public static void Touch(float x, float y)
        {
            Input.fingerDown = true;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void Release()
        {
            Input.releaseFrame = Input.fingerDown;
            Input.fingerDown = false;
        }

        public static void KeyDown(KeyCode key) => Input.keys.Add(key);

        /// <summary>Clicks the Button on that object, as a tap on it would.</summary>
        public static bool Press(GameObject target)
        {
            var button = target?.GetComponent<UnityEngine.UI.Button>();
            if (button == null || !target.activeInHierarchy || !button.enabled || !button.interactable) return false;
            EventSystem.current.currentSelectedGameObject = target;
            button.onClick.Invoke();
            return true;
        }

        public static void Step()
        {
            World.frame++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics.Step(Time.deltaTime);
            var behaviours = World.Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Behaviour>()).ToList();
            foreach (Behaviour b in behaviours)
                if (World.Runs(b) && !b.started)
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
            foreach (Behaviour b in behaviours)
                if (World.Runs(b) && b.started) Messages.Send(b, "Update");
            Coroutines.Step();
            foreach (Behaviour b in behaviours)
                if (World.Runs(b) && b.started) Messages.Send(b, "LateUpdate");
            World.EndOfFrame();
            Input.releaseFrame = false;
            Input.keys.Clear();
            EventSystem.current.currentSelectedGameObject = null;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - FrameTime / 2 && !QuitRequested; t += FrameTime) Step();
        }

        /// <summary>Empties the world and clears time, input and errors, for a new start.</summary>
        public static void Reset()
        {
            World.Objects.Clear();
            World.Clear();
            Coroutines.running.Clear();
            Physics.touching.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Input.fingerDown = Input.releaseFrame = false;
            Input.keys.Clear();
            PlayerPrefs.loadedFrom = null;
            Screen.orientation = ScreenOrientation.Unknown;
            QuitRequested = false;
            Errors.Clear();
        }
    }

    internal static class World
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static bool building;
        static string pendingScene;
        internal static string sceneName;
        internal static int frame;

        internal static void Clear()
        {
            pendingDestroy.Clear();
            pendingScene = sceneName = null;
            building = false;
        }

        internal static void Register(GameObject go) => Objects.Add(go);

        internal static bool Runs(Behaviour b) => !b.Dead && b.enabled && b.awoken && b.gameObject.activeInHierarchy;

        internal static void Awaken(GameObject go)
        {
            if (building || go.prefab || !go.activeInHierarchy) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (!b.awoken && !b.Dead)
                {
                    b.awoken = true;
                    Messages.Send(b, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.activeInHierarchy) Awaken(go);
            else Coroutines.StopInactive();
        }

        internal static void Destroy(Object o)
        {
            if (!ReferenceEquals(o, null)) pendingDestroy.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.parentTransform?.children.Remove(go.transform);
                Objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (o is Component c && !(c is Transform))
                c.gameObject.components.Remove(c);
            if (!(o is Transform)) o.destroyed = true;
        }

        internal static void EndOfFrame()
        {
            var pending = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (Object o in pending) DestroyNow(o);
            Coroutines.StopInactive();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }
        }

        internal static void LoadLater(string name) => pendingScene = name;

        internal static void LoadNow(string name)
        {
            foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
            Coroutines.StopInactive();
            sceneName = name;
            building = true;
            try { Engine.SceneBuilder(name); }
            finally { building = false; }
            foreach (GameObject go in Objects.ToList()) Awaken(go);
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CloneTree(source, null, map, pairs, source.name + "(Clone)");
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Transform t in copy.transform.GetComponentsInChildren<Transform>()) Register(t.gameObject);
            Awaken(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs, string name)
        {
            var go = new GameObject(name, false) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add((src.transform, go.transform));
            foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, go.transform, map, pairs, child.gameObject.name);
            return go;
        }

        // Every field is copied; objects inside the copied hierarchy are pointed at their copies,
        // and lists and arrays are copied, so each copy has its own.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Private fields are copied too unless marked NonSerialized, whereas Unity's
            // Instantiate copies only serialized fields (public ones or those marked
            // SerializeField) and leaves the rest at their defaults.
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) result.Add(Remap(item, map));
                return result;
            }
            return value;
        }
    }

    internal static class Messages
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(Behaviour target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!cache.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); method == null && t != typeof(Behaviour); t = t.BaseType)
                    method = t.GetMethods(Flags | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                cache[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(target, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
        }

        /// <summary>Sends a message to the enabled behaviours of an active object.</summary>
        internal static void SendAll(GameObject go, string message, object arg)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (World.Runs(b)) Send(b, message, arg);
        }
    }

    internal static class Coroutines
    {
        internal static readonly List<UnityEngine.Coroutine> running = new List<UnityEngine.Coroutine>();

        internal static UnityEngine.Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new UnityEngine.Coroutine(owner, name);
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) running.Add(c);
            return c;
        }

        static void Advance(UnityEngine.Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.Report(e);
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.yieldFrame = World.frame;
                // Any other yielded object, such as a WaitForEndOfFrame or a Coroutine, only waits
                // for a later frame here, whereas Unity gives those their own timing (end of
                // frame, or until that coroutine finishes).
                c.resumeAt = Time.time + (top.Current is WaitForSeconds w ? w.seconds : 0);
                return;
            }
            c.done = true;
        }

        internal static void Step()
        {
            foreach (UnityEngine.Coroutine c in running.ToList())
                if (!c.done && World.frame > c.yieldFrame && Time.time + 1e-6 >= c.resumeAt) Advance(c);
            running.RemoveAll(c => c.done);
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (UnityEngine.Coroutine c in running)
                if (ReferenceEquals(c.owner, owner) && c.methodName == name) c.done = true;
        }

        internal static void StopInactive()
        {
            foreach (UnityEngine.Coroutine c in running)
                if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) c.done = true;
        }
    }
}

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }
    public enum ScreenOrientation { Unknown, Portrait }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// An internal double here, so game scripts cannot read Time.time, which Unity exposes as a
        /// public float property; only Engine.Step advances it.
        /// </summary>
        internal static double time;
    }

    public static class Input
    {
        internal static bool fingerDown, releaseFrame;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => fingerDown || releaseFrame ? 1 : 0;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && fingerDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && releaseFrame;
    }

    public static class Screen
    {
        /// <summary>
        /// Sizes come from the host's settings rather than a display, so they stay fixed unless the
        /// host changes them.
        /// </summary>
        public static int width => StandIn.Engine.ScreenWidth;
        public static int height => StandIn.Engine.ScreenHeight;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            // Points at the host's DataFolder and creates it on every read, instead of the
            // per-platform folder Unity chooses.
            get
            {
                Directory.CreateDirectory(StandIn.Engine.DataFolder);
                return StandIn.Engine.DataFolder;
            }
        }

        public static string identifier => StandIn.Engine.ApplicationId;

        /// <summary>
        /// Only tells whether the host set an internet folder; no network is checked, unlike Unity,
        /// which asks the device.
        /// </summary>
        public static NetworkReachability internetReachability =>
            StandIn.Engine.InternetFolder == null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only writes a line to the host's output; Unity would open the URL in the system's
        /// browser.
        /// </summary>
        public static void OpenURL(string url) => StandIn.Engine.Log("OpenURL " + url);

        /// <summary>
        /// Sets a flag that makes Engine.Run stop stepping frames; Unity would close the player.
        /// </summary>
        public static void Quit()
        {
            StandIn.Engine.Log("Quit");
            StandIn.Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => StandIn.Engine.Log(message?.ToString());
    }

    public static class Resources
    {
        // The stand-in holds no assets.
        public static Object Load(string path) => null;
    }

    /// <summary>Kept in PlayerPrefs.json in the data folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        internal static string loadedFrom;
        static Store store;

        static Store Data
        {
            get
            {
                string file = Path.Combine(StandIn.Engine.DataFolder, "PlayerPrefs.json");
                // The file is read again whenever DataFolder changes or Engine.Reset clears
                // loadedFrom, so the values follow the folder; Unity keeps one set in memory for
                // the whole run.
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
                }
                return store;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Data.Ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
            Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of this frame.</summary>
        public static void LoadSceneAsync(string sceneName) => StandIn.World.LoadLater(sceneName);
    }
}
