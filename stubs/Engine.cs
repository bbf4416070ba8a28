// Stand-in for the Unity engine, not Unity itself: the members the game's scripts call, plus the
// few that the host (example/, tests/) needs to build scenes and step frames. It runs them as Unity
// does where the game depends on it; nothing is drawn. Static fields are not readonly, so a test can
// start a fresh run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: scene builders, the objects of the loaded scene and the frame loop.</summary>
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<(float at, GameObject obj)> destroys = new List<(float, GameObject)>();
        static HashSet<(Rigidbody2D, Rigidbody2D)> contacts = new HashSet<(Rigidbody2D, Rigidbody2D)>();
        internal static string pending;

        /// <summary>Replaces the scene's objects with those that the named scene's builder makes.</summary>
        public static void Load(string name)
        {
            roots.Clear();
            destroys.Clear();
            contacts.Clear();
            pending = null;
            Application.loadedLevelName = name;
            scenes[name]();
        }

        /// <summary>Takes an object out of the scene: a prefab, found and updated only as a clone.</summary>
        public static GameObject Prefab(GameObject obj)
        {
            roots.Remove(obj);
            return obj;
        }

        /// <summary>The scene's active objects, parents before their children.</summary>
        public static List<GameObject> Live() => Live(roots).ToList();

        static IEnumerable<GameObject> Live(IEnumerable<GameObject> objs) =>
            objs.Where(o => o.activeSelf).SelectMany(o => Live(o.transform.children.Select(c => c.gameObject)).Prepend(o));

        /// <summary>One frame of 1/60 s: OnEnable, Start, physics, Update, coroutines, LateUpdate,
        /// then due destroys and a requested scene load.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            var live = Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.enabledNow))
            {
                b.enabledNow = true;
                b.Call("OnEnable");
            }
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            Physics();
            foreach (var step in new Action<MonoBehaviour>[] { b => b.Call("Update"), b => b.Resume(), b => b.Call("LateUpdate") })
                foreach (var b in live.Where(b => b.gameObject.activeInHierarchy))
                    step(b);
            Input.keyDown = KeyCode.None;
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                d.obj.transform.SetParent(null);
                roots.Remove(d.obj);
            }
            if (pending != null)
                Load(pending);
        }

        /// <summary>Bodies move by their velocity; each new contact within their radii is told to
        /// both sides once.</summary>
        static void Physics()
        {
            var bodies = Live().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            foreach (var b in bodies)
                b.transform.position += (Vector3)b.velocity * Time.deltaTime;
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var pair = (bodies[i], bodies[j]);
                    if ((bodies[i].transform.position - bodies[j].transform.position).magnitude >= bodies[i].radius + bodies[j].radius)
                        contacts.Remove(pair);
                    else if (contacts.Add(pair))
                    {
                        Touch(bodies[i], bodies[j]);
                        Touch(bodies[j], bodies[i]);
                    }
                }
        }

        static void Touch(Rigidbody2D self, Rigidbody2D other)
        {
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                b.Call("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.SetParent(parent);
            foreach (var c in original.components)
                copy.components.Add(c.CopyTo(copy));
            foreach (var child in original.transform.children.ToList())
                Clone(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Clone((GameObject)original, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Removes the object at the end of the frame in which t scaled seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((Time.time + t, (GameObject)obj));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject obj)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = obj;
            if (copy is MonoBehaviour b)
            {
                b.routines = new List<MonoBehaviour.Routine>();
                b.started = b.enabledNow = false;
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Deactivating stops the coroutines below; OnEnable runs again on the next frame
        /// in which a behaviour is active.</summary>
        public void SetActive(bool value)
        {
            if (!value)
                foreach (var b in Below(this).SelectMany(o => o.components).OfType<MonoBehaviour>())
                {
                    b.enabledNow = false;
                    b.StopAllCoroutines();
                }
            activeSelf = value;
        }

        static IEnumerable<GameObject> Below(GameObject o) =>
            o.transform.children.SelectMany(c => Below(c.gameObject)).Prepend(o);
    }

    public class Transform : Component
    {
        /// <summary>World position; children do not follow their parent, and facing is not modelled.</summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            Engine.roots.Remove(gameObject);
            parent = p;
            p?.children.Add(this);
            if (p == null)
                Engine.roots.Add(gameObject);
        }

        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public void Translate(Vector3 translation) => position += translation;
        public void LookAt(Vector3 worldPosition) { }
    }

    public class MonoBehaviour : Component
    {
        internal bool started, enabledNow;
        internal List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            public IEnumerator steps;
            public float at;
        }

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield now; it goes on when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { steps = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines() => routines.Clear();

        void Step(Routine r)
        {
            if (r.steps.MoveNext())
                r.at = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else
                routines.Remove(r);
        }

        internal void Resume()
        {
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.at <= Time.time)
                    Step(r);
        }

        /// <summary>Calls a magic method by name, private ones included, if the script has it.</summary>
        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>Set by the host: the key that goes down this frame.</summary>
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get; internal set; }
        public static event Action quitting;
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Ints kept in the file that PLAYERPREFS names (default playerprefs.txt), read on first use.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, int> Ints => ints ??= File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Ints[key] = value;
        public static void Save() => File.WriteAllLines(Path, Ints.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        /// <summary>An asset named after Resources/path.png in the output folder, or null.</summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))
                ? new T { name = System.IO.Path.GetFileName(path) }
                : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
