// Stand-in for the Unity engine, which cannot run here. It holds only what the game's scripts,
// the example host and the tests call: objects and components, the frame loop that sends the
// messages (Engine.Frame, called by the host once a frame), coroutines, scenes, a little 2D
// physics, settings, and a renderer stand-in (Engine.Render) that prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a prefab or scene object into the scene with its children and its components'
        /// fields; references inside the copied tree point at the copies, as in Unity.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>();
            // Only a GameObject can be copied in this stub: a component fails at this cast,
            // whereas Unity copies the component's object and returns the copied component.
            GameObject copy = Copy((GameObject)(Object)original, map);
            foreach (object o in map.Values)
            {
                for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is object v && map.TryGetValue(v, out object n))
                        {
                            f.SetValue(o, n);
                        }
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            // The rotation argument is ignored here, while Unity applies it to the copy.
            copy.transform.position = position;
            return (T)(Object)copy;
        }
        static GameObject Copy(GameObject g, Dictionary<object, object> map)
        {
            var n = (GameObject)g.MemberwiseClone();
            map[g] = n;
            // MemberwiseClone copies fields shallowly, so an array or list outside the copied
            // tree, such as a sprite array, stays shared with the original; Unity gives each copy
            // its own serialized arrays.
            n.components = g.components.Select(c => (Component)(map[c] = c.MemberwiseClone())).ToList();
            ((Transform)map[g.transform]).children = g.transform.children.Select(t => Copy(t.gameObject, map).transform).ToList();
            Engine.objects.Add(n);
            return n;
        }
        public static void Destroy(Object o)
        {
            if (o is GameObject g && !g.destroyed)
            {
                // Drop runs at once, so the object vanishes mid-frame, while Unity destroys at the
                // end of the frame; a component passed here is left in place, unlike Unity, which
                // removes it.
                Engine.Drop(g);
            }
        }
        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).kept = true;
        }
        public static T FindObjectOfType<T>()
        {
            return Engine.Active<T>().FirstOrDefault();
        }
        public static T[] FindObjectsOfType<T>()
        {
            return Engine.Active<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name) : this(name, false)
        {
        }
        /// <summary>
        /// An asset (a prefab) stays outside the scene until Instantiate copies it in.
        /// </summary>
        public GameObject(string name, bool asset)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, unlike Unity.
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable are never sent in this stub; Unity calls them as a component is
            // added to an active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        /// <summary>
        /// What the renderer stand-in prints for this component, or null.
        /// </summary>
        internal virtual string Shows() => null;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            return c;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this))
            {
                c.stopped = true;
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal int frame;
        internal double until;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    /// <summary>
    /// The frame loop, run by the host: the services' answers, Start, FixedUpdate, physics and
    /// triggers, Update, coroutines, then a scene load that was asked for during the frame.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double time;
        static int frame;
        public static bool quit;
        /// <summary>
        /// Answers of the services stand-ins, handed on at the start of the next frame.
        /// </summary>
        internal static List<Action> answers = new List<Action>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            Action[] due = answers.ToArray();
            answers.Clear();
            foreach (Action answer in due)
            {
                answer();
            }
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                if (Alive(b) && started.Add(b))
                {
                    Send(b, "Start");
                }
            }
            // FixedUpdate and gravity run once per Frame with its deltaTime, not on Unity's fixed
            // timestep, and bodies never collide with each other.
            Each("FixedUpdate");
            foreach (Rigidbody2D r in Active<Rigidbody2D>().Where(r => !r.isKinematic))
            {
                r.velocity.y -= 9.81f * deltaTime;
                r.transform.position += new Vector3(r.velocity.x, r.velocity.y, 0) * deltaTime;
            }
            Triggers();
            Each("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!Alive(c.owner))
                {
                    c.stopped = true;
                }
                else if (!c.stopped && c.frame < frame && Ready(c))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.stopped);
            SceneManager.EndOfFrame();
        }
        /// <summary>
        /// Drops every object, coroutine and pending load, so a test starts from an empty world.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            started.Clear();
            touching.Clear();
            answers.Clear();
            SceneManager.loads.Clear();
            quit = false;
        }
        /// <summary>
        /// The renderer stand-in: the orientation, then each shown object and what it shows.
        /// </summary>
        public static void Render()
        {
            Console.WriteLine("screen " + Screen.orientation);
            foreach (GameObject g in objects.Where(o => o.activeInHierarchy))
            {
                Vector3 p = g.transform.position;
                Console.WriteLine($"  {g.name} ({p.x:0.##}, {p.y:0.##})" + string.Concat(g.components.Select(c => c.Shows())));
            }
        }

        internal static List<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }
        static bool Alive(Component c)
        {
            return !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
        }
        static void Each(string message)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                if (Alive(b) && started.Contains(b))
                {
                    Send(b, message);
                }
            }
        }
        /// <summary>
        /// Calls a message by name, private or public, as Unity does; an IEnumerator Start runs as a
        /// coroutine, and an exception is printed without stopping the frame.
        /// </summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (m?.Invoke(b, args) is IEnumerator e)
                {
                    b.StartCoroutine(e);
                }
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.stopped = true;
                return;
            }
            c.frame = frame;
            c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            if (!coroutines.Contains(c))
            {
                coroutines.Add(c);
            }
        }
        static bool Ready(Coroutine c)
        {
            return c.routine.Current is AsyncOperation a ? a.isDone : time >= c.until - 1e-4;
        }
        static void Triggers()
        {
            List<Collider2D> cs = Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Count; i++)
            {
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider2D a = cs[i], b = cs[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and
                            // OnTriggerExit2D.
                            Enter(a, b);
                            Enter(b, a);
                        }
                    }
                }
            }
            touching = now;
        }
        static void Enter(Collider2D c, Collider2D other)
        {
            foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (Alive(b))
                {
                    Send(b, "OnTriggerEnter2D", other);
                }
            }
        }
        internal static void Drop(GameObject g)
        {
            foreach (Transform t in g.transform.children.ToList())
            {
                Drop(t.gameObject);
            }
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
            {
                Send(b, "OnDestroy");
            }
        }
        internal static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        internal string scene;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// Settings kept in a small file, its path in the PLAYERPREFS environment variable
    /// (playerprefs.txt in the working folder by default), so the next launch finds them.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
        static Dictionary<string, int> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Each SetInt writes the file at once; Unity holds changes in memory until
            // PlayerPrefs.Save or a normal quit.
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(path);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// NextDouble is below 1, so max is never returned; Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        LandscapeLeft
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
    }

    public static class Application
    {
        /// <summary>
        /// Sends OnApplicationQuit and tells the host (Engine.quit) to stop.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
            foreach (MonoBehaviour b in Engine.Active<MonoBehaviour>())
            {
                Engine.Send(b, "OnApplicationQuit");
            }
        }
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Input
    {
        /// <summary>
        /// Whether the screen is pressed; the host sets it.
        /// </summary>
        public static bool held;

        /// <summary>
        /// The button number is ignored, so every button reads the same held value, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        internal override string Shows() => $" sprite {sprite?.name} {color}";
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = new Color(1, 1, 1, 1);

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Console.WriteLine($"{gameObject.name} animates {name}");
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            if (!mute)
            {
                Console.WriteLine("sound " + clip?.name);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
    }

    /// <summary>
    /// A box of the given size around the object's position; every collider acts as a trigger.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// The host registers a builder for each scene name; a load happens at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();

        public static void Register(string name, Action build) => builders[name] = build;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadSceneAsync(name);
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            loads.Add(op);
            return op;
        }
        internal static void EndOfFrame()
        {
            AsyncOperation op = loads.FirstOrDefault(o => o.allowSceneActivation);
            if (op == null)
            {
                return;
            }
            loads.Remove(op);
            foreach (GameObject g in Engine.objects.Where(o => !Engine.Root(o).kept).ToList())
            {
                Object.Destroy(g);
            }
            active.name = op.scene;
            builders[op.scene]();
            op.isDone = true;
        }
    }
}
