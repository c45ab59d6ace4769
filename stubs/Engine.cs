// Stand-in for the Unity engine: the frame loop, scenes, time, application, PlayerPrefs, logging and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: it registers scene builders and runs frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static string activeScene = "";
        internal static AsyncOperation pending;
        /// <summary>Builds a scene by name, as its scene file would lay it out.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Set by Application.Quit; the host ends its run.</summary>
        public static bool Quitting { get; set; }
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Replaces every scene object with the scene's own; Awake runs once it is laid out.</summary>
        public static void LoadNow(string name)
        {
            foreach (GameObject root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            pending = null;
            activeScene = name;
            building = true;
            try { Scenes[name](); }
            finally { building = false; }
            foreach (GameObject root in roots.ToArray()) Awaken(root);
        }

        /// <summary>Runs whole frames for this many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Quitting; i++) Frame();
        }

        /// <summary>Start, FixedUpdate, physics, Update, then the frame's destroys and scene load.</summary>
        public static void Frame()
        {
            var scripts = new List<MonoBehaviour>();
            Walk(roots, c => { if (c is MonoBehaviour m) scripts.Add(m); });
            foreach (MonoBehaviour m in scripts)
                if (!m.started && Alive(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            foreach (MonoBehaviour m in scripts) if (Alive(m)) Call(m, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour m in scripts) if (m.started && Alive(m)) Call(m, "Update");
            EndOfFrame();
        }

        static bool Alive(MonoBehaviour m) => !m.destroyed && m.go.activeInHierarchy && m.go.InScene;

        /// <summary>Each component of the active objects from these down, in hierarchy order.</summary>
        static void Walk(IList<GameObject> from, Action<Component> visit)
        {
            var stack = new Stack<Transform>();
            for (int i = from.Count - 1; i >= 0; i--) stack.Push(from[i].transform);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop().gameObject;
                if (!g.activeSelf) continue;
                foreach (Component c in g.components) visit(c);
                for (int i = g.transform.children.Count - 1; i >= 0; i--) stack.Push(g.transform.children[i]);
            }
        }

        /// <summary>Awake for each script of an active scene object that has not had it yet.</summary>
        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy || !g.InScene) return;
            var scripts = new List<MonoBehaviour>();
            Walk(new[] { g }, c => { if (c is MonoBehaviour m && !m.awoken) scripts.Add(m); });
            foreach (MonoBehaviour m in scripts)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
        }

        /// <summary>Calls a script's method by name, private or inherited; an exception is printed.</summary>
        internal static bool Call(MonoBehaviour m, string name, params object[] args)
        {
            MethodInfo method = Method(m.GetType(), name);
            if (method == null) return false;
            try { method.Invoke(m, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { found = mi; break; }
            return methods[(type, name)] = found;
        }

        /// <summary>Sends to each script of an active object; returns how many had the method.</summary>
        internal static int Send(GameObject g, string name, params object[] args)
        {
            if (!g.activeInHierarchy) return 0;
            int n = 0;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m && Call(m, name, args)) n++;
            return n;
        }

        /// <summary>Moves the bodies, then sends trigger and collision messages for overlapping pairs
        /// where at least one collider belongs to a Rigidbody2D.</summary>
        static void Physics()
        {
            var colliders = new List<Collider2D>();
            Walk(roots, c =>
            {
                if (c is Rigidbody2D r2) r2.Step();
                else if (c is Rigidbody r3) r3.Step();
                else if (c is Collider2D collider) colliders.Add(collider);
            });
            var bodies = colliders.ConvertAll(c => c.attachedRigidbody);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                if (bodies[i] == null) continue;
                for (int j = 0; j < colliders.Count; j++)
                    if (j != i && (bodies[j] == null || j > i) && bodies[j] != bodies[i] && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            }
            foreach (var (a, b) in now)
            {
                bool stay = contacts.Contains((a, b)) || contacts.Contains((b, a));
                Contact(a, b, stay ? "Stay" : "Enter");
            }
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && !now.Contains((b, a))) Contact(a, b, "Exit");
            contacts = now;
        }

        static void Contact(Collider2D a, Collider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTrigger" + phase + "2D", b);
                Send(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
                Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a));
            }
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject g)
                {
                    foreach (var (a, b) in new List<(Collider2D, Collider2D)>(contacts))
                        if (Below(a, g) || Below(b, g))
                        {
                            contacts.Remove((a, b));
                            Contact(a, b, "Exit");
                        }
                    if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                    else roots.Remove(g);
                    // Unlike Unity, no OnDestroy message is sent to the scripts of a destroyed
                    // object or of its children.
                    MarkDestroyed(g);
                }
                else if (o is Component c && !(c is Transform))
                {
                    // A Transform in the queue is dropped silently here, whereas Unity refuses to
                    // destroy a Transform and logs an error.
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            if (pending != null)
            {
                pending.progress = 0.9f;
                if (pending.allowSceneActivation)
                {
                    AsyncOperation done = pending;
                    LoadNow(done.scene);
                    done.progress = 1;
                }
            }
        }

        static bool Below(Component c, GameObject g)
        {
            for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject == g) return true;
            return false;
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
        }
    }

    /// <summary>
    /// deltaTime is a fixed 0.02 here, unlike Unity, where it is the measured duration of the
    /// previous frame; fixedDeltaTime is read-only here, while Unity lets scripts set it.
    /// </summary>
    public static class Time
    {
        /// <summary>A frame is 1/50 s, one fixed step each.</summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Application
    {
        static string path;
        /// <summary>Set by the host (the start from an environment variable, a test its own folder).</summary>
        public static string persistentDataPath
        {
            // Unity's persistentDataPath is read-only and points at a folder the platform chooses;
            // here the host sets it, and the getter falls back to a save folder in the current
            // directory, which the setter creates.
            get { return path ?? (persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save")); }
            set { path = value; Directory.CreateDirectory(value); }
        }
        /// <summary>
        /// Only a flag is raised for the host to check, whereas Unity would close the player and
        /// ignore the call in the Editor.
        /// </summary>
        public static void Quit() => Engine.Quitting = true;
    }

    /// <summary>Integers kept in PlayerPrefs.txt under persistentDataPath, written by Save and at exit.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;
        static PlayerPrefs()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                try { Save(); }
                catch (IOException) { }
            };
        }
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null && loadedFrom == File) return values;
                loadedFrom = File;
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
                return values;
            }
        }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save()
        {
            if (values == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            System.IO.File.WriteAllLines(loadedFrom, lines);
        }
    }

    public static class Debug
    {
        static string last;
        public static void Log(object message)
        {
            last = null;
            Console.WriteLine(message);
        }
        /// <summary>The same exception again in a row is collapsed, as the console does.</summary>
        public static void LogException(Exception e)
        {
            // Unity writes each LogException call to the log; folding repeated entries is only the
            // Editor console's Collapse option.
            string text = e.GetType().Name + ": " + e.Message;
            foreach (string line in (e.StackTrace ?? "").Split('\n'))
            {
                if (line.Contains(" InvokeStub_") || line.Contains(" System.Reflection.")) break;
                text += "\n" + line.TrimEnd();
            }
            if (text != last) Console.WriteLine(text);
            last = text;
        }
    }

    /// <summary>Public fields to and from JSON, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// With IncludeFields, System.Text.Json handles public fields and also public properties,
        /// and it leaves out private fields marked SerializeField; Unity's JsonUtility does the
        /// reverse on both counts.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            try { return JsonSerializer.Deserialize(json, type, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public GameObject[] GetRootGameObjects() => Engine.roots.ToArray();
    }

    /// <summary>Scenes open at the end of the frame, from the builders the host registered.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.Scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            return Engine.pending = new AsyncOperation { scene = sceneName };
        }
    }
}
