// Stand-in for the Unity engine, which these machines lack: only the members that the scripts,
// the example and the tests call, an in-memory scene and PlayerPrefs, and one small frame loop
// (Engine) that the host drives in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's frame loop and what the stand-ins record of the hosts' work.</summary>
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>What the user does in the next frame, such as closing a shown ad.</summary>
        internal static List<Action> nextFrame = new List<Action>();
        /// <summary>Each call to the activity and each ad shown, in order.</summary>
        public static List<string> Log = new List<string>();

        public static void Record(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Clears the scene, PlayerPrefs, time, pending Invokes, shown ads and the log.</summary>
        public static void Reset()
        {
            roots.Clear(); invokes.Clear(); keys.Clear(); nextFrame.Clear(); Log.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = 0;
            SceneManager.active = "MainMenu";
        }

        /// <summary>One frame of the given length with the given keys down: Start once, Update on
        /// active objects, then the Invokes that fall due and what the user does.</summary>
        public static void Frame(float seconds = 0.02f, params KeyCode[] down)
        {
            keys = new HashSet<KeyCode>(down);
            Time.deltaTime = seconds;
            Time.time += seconds;
            var behaviours = roots.ToList().SelectMany(r => r.transform.Descendants()).Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start", null);
            }
            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy))
                b.Call("Update", null);
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.target.Call(due.method, null);
            }
            var user = nextFrame.ToList();
            nextFrame.Clear();
            user.ForEach(action => action());
            keys.Clear();
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only component types are copied, each new with fresh field values, and children are not
        /// copied; Unity's Instantiate also copies field values and the whole child hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)");
            foreach (var c in source.components.Skip(1))
                copy.AddComponent(c.GetType());
            return copy as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal bool Call(string method, object arg)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            var p = m.GetParameters();
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType) }, null);
            return true;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable, which this stub never
        /// calls.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the component and runs its Awake at once, as the engine does.</summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Awake runs here even on an inactive object; Unity waits until the object is first
            // active.
            c.Call("Awake", null);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!components.OfType<MonoBehaviour>().ToList().Select(b => b.Call(methodName, value)).ToList().Contains(true))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object of that name in the scene.</summary>
        public static GameObject Find(string name)
        {
            return All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return All().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        static IEnumerable<GameObject> All()
        {
            return Engine.roots.SelectMany(r => r.transform.Descendants()).Select(t => t.gameObject);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent;
        public Vector3 localPosition;
        /// <summary>
        /// A plain field, set only by LookAt; in Unity, forward is derived from the rotation.
        /// </summary>
        public Vector3 forward = new Vector3(0, 0, 1);

        /// <summary>
        /// Only the parents' offsets are added; Unity's world position also applies the parents'
        /// rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>A child by name, or by a path of names split by '/'; inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform newParent)
        {
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 target) { forward = (target - position).normalized; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal IEnumerable<Transform> Descendants()
        {
            return new[] { this }.Concat(children.SelectMany(c => c.Descendants()));
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public Vector3 normalized
        {
            get
            {
                var length = (float)Math.Sqrt(x * x + y * y + z * z);
                // Only an exact zero length gives zero here; Unity also gives zero for lengths
                // below a small epsilon.
                return length == 0 ? zero : new Vector3(x / length, y / length, z / length);
            }
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var value) && value; }
    }

    public class AudioSource : Behaviour { }

    public class HideInInspector : Attribute { }

    /// <summary>In memory only; Engine.Reset clears it.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) ? (int)v : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out var v) ? (float)v : 0f; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/PATH.prefab beside the build, one component class name a
        /// line, into a GameObject outside the scene; null when there is no such file.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            var prefab = new GameObject(Path.GetFileNameWithoutExtension(file), false);
            foreach (var line in File.ReadLines(file).Where(l => l.Trim().Length > 0))
                prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Trim())).First(t => t != null));
            return prefab;
        }
    }

    namespace UI
    {
        public class Text : Behaviour
        {
            public string text;
        }

        public class Button : Behaviour
        {
            public bool interactable = true;
        }
    }

    namespace SceneManagement
    {
        public struct Scene
        {
            public string name;
            public GameObject[] GetRootGameObjects() { return Engine.roots.ToArray(); }
        }

        public static class SceneManager
        {
            internal static string active = "MainMenu";
            public static Scene GetActiveScene() { return new Scene { name = active }; }
            /// <summary>Switches the active scene's name only; the objects stay.</summary>
            public static void LoadScene(string sceneName) { active = sceneName; }
        }
    }
}
