// Stand-in for the Unity engine, not Unity itself: only the members that the game's scripts call, and
// the host's hooks (Host) with which the example and the tests play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object tests false when it is null or destroyed.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public override string ToString() { return name; }

        /// <summary>
        /// The object is destroyed at once, and a Component passed here fails the cast, unlike
        /// Unity, which destroys at the end of the frame and can remove a single component.
        /// </summary>
        public static void Destroy(Object obj) { Host.Destroy((GameObject)obj); }

        public static void DestroyImmediate(Object obj) { Host.Destroy((GameObject)obj); }

        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            // Awake runs at once even on an inactive object, unlike Unity, which holds it until
            // the object first becomes active.
            Host.Send(component, "Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Nothing is returned, unlike Unity, which returns a Coroutine handle that StopCoroutine
        /// accepts.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(Num.Quaternion.Identity);
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// In this stub, parent is a plain field and position ignores it. In Unity, position is in
        /// world space and changing the parent keeps the world position.
        /// </summary>
        public Transform parent;

        // Euler angles in degrees, turned about the object's own axes.
        public void Rotate(float x, float y, float z)
        {
            const float toRadians = MathF.PI / 180;
            rotation = new Quaternion(rotation.q * Num.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
        }
    }

    public class Collider : Component { }

    public class GUITexture : Component
    {
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition)
        {
            return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
                && screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>
        /// A line is written with the clip's name instead of playing a sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip + " plays once"); }
    }

    public class HideInInspector : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        internal Num.Vector3 v { get { return new Num.Vector3(x, y, z); } }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        internal Num.Quaternion q;

        internal Quaternion(Num.Quaternion q) { this.q = q; }

        // The rotation whose forward (Z) axis points along forward, with Y kept up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero-length forward gives NaN components here, unlike Unity, which logs a message
            // and returns the identity rotation.
            Num.Vector3 z = Num.Vector3.Normalize(forward.v);
            Num.Vector3 x = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, z));
            Num.Vector3 y = Num.Vector3.Cross(z, x);
            return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(
                new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        }

        public override string ToString()
        {
            return "(" + string.Join(", ", new[] { q.X, q.Y, q.Z, q.W }.Select(Host.Format)) + ")";
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return Host.touches.Count; } }

        public static Touch GetTouch(int index) { return Host.touches[index]; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        // Set by the host.
        public static int width = 1920, height = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// The scene is swapped at once, in the middle of the caller's code, unlike Unity, which
        /// completes the load only when the current frame ends.
        /// </summary>
        public static void LoadLevel(int index) { Host.Load(index); }

        // Every scene is local, so a registered one is streamed in full.
        public static float GetStreamProgressForLevel(int levelIndex) { return Host.scenes.ContainsKey(levelIndex) ? 1 : 0; }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
            Console.WriteLine("the application quits");
        }

        /// <summary>
        /// A line is written instead of opening the URL.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
    }

    // Kept in the text file that the host names (a key, a type letter and a value a line): read at first
    // use, written on Save() and when the application quits.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(Host.prefsFile))
                    {
                        foreach (string[] f in File.ReadAllLines(Host.prefsFile).Select(l => l.Split('\t', 3)))
                        {
                            values[f[0]] = f[1] == "i" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                                : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }

        public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0; }

        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            File.WriteAllLines(Host.prefsFile, Values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s")
                + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    // The host's hooks, not Unity's API: the scenes' builders, the frames, touches, triggers, the
    // PlayerPrefs file and the screen size (Screen's fields).
    internal static class Host
    {
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static string prefsFile = "game.prefs";
        internal static bool quit;
        internal static int scene = -1;
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        // A fresh engine: no objects, the PlayerPrefs read again from the given file.
        internal static void Reset(string prefs)
        {
            foreach (GameObject g in objects.ToArray()) { if (g) Destroy(g); }
            routines.Clear();
            touches.Clear();
            prefsFile = prefs;
            PlayerPrefs.values = null;
            quit = false;
            scene = -1;
            Time.timeScale = 1;
        }

        internal static void Load(int index)
        {
            if (!scenes.ContainsKey(index))
            {
                Console.WriteLine("no scene " + index);
                return;
            }
            foreach (GameObject g in objects.ToArray())
            {
                if (g && !Root(g).kept) Destroy(g);
            }
            scene = index;
            scenes[index]();
        }

        static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

        // Start once before the first Update of each active behaviour, then Update, then the coroutines.
        internal static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            MonoBehaviour[] live = objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && b && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.started && b && b.gameObject.activeInHierarchy) Send(b, "Update");
            }
            foreach (Routine r in routines.ToArray()) Step(r, Time.deltaTime);
            touches.Clear();
        }

        internal static void Touch(float x, float y) { touches.Add(new Touch { position = new Vector2(x, y) }); }

        internal static void Trigger(GameObject other, GameObject target)
        {
            Collider collider = other.GetComponent<Collider>();
            foreach (Component c in target.components.ToArray())
            {
                if (c) Send(c, "OnTriggerEnter", collider);
            }
        }

        internal static void Destroy(GameObject g)
        {
            foreach (GameObject child in objects.Where(o => o.transform.parent == g.transform).ToArray()) Destroy(child);
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                Send(c, "OnDestroy");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body }, 0);
        }

        static void Step(Routine r, float seconds)
        {
            r.wait -= seconds;
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || (r.wait <= 0 && !r.body.MoveNext()))
            {
                routines.Remove(r);
            }
            else if (r.wait <= 0)
            {
                r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
                if (!routines.Contains(r)) routines.Add(r);
            }
        }

        // Calls a message by name, whatever its access, as the engine does.
        internal static void Send(object target, string message, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static string Format(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public Color color = new Color(0, 0, 0, 1);
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.scene }; }
    }
}
