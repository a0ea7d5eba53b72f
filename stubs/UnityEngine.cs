// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.AI): only the
// members that the scripts and the host call. Host is the engine's own loop: it keeps the current
// scene's objects, builds a scene by its build index and runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>What each build index holds: the host registers a builder that creates its objects.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>What the stand-ins did that a player would see or hear: ads, opened URLs, quit.</summary>
        public static readonly List<string> Events = new List<string>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static int FrameCount;
        internal static AsyncOperation Loading;

        public static void Load(int index)
        {
            foreach (var o in Objects) o.destroyed = true;
            Objects.Clear();
            Routines.Clear();
            Loading = null;
            Scenes[index]();
        }

        /// <summary>One frame: scene loading, Start once, Update on active objects, then coroutines.</summary>
        public static void Frame(float step, params KeyCode[] held)
        {
            FrameCount++;
            Input.before = Input.now;
            Input.now = new HashSet<KeyCode>(held);
            Time.deltaTime = step * Time.timeScale;
            if (Loading != null && Loading.progress < 0.9f) Loading.progress = Math.Min(0.9f, Loading.progress + 0.3f);
            else if (Loading != null)
            {
                var op = Loading;
                Load(op.scene);
                op.progress = 1;
                op.isDone = true;
            }
            var live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Only Start and Update are called. Unity also calls Awake, OnEnable, LateUpdate and
            // others, none of which run here.
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator e) b.StartCoroutine(e);
            }
            foreach (var b in live.Where(b => !b.gameObject.destroyed)) b.Call("Update");
            foreach (var r in Routines.ToArray()) r.Step();
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public float waited;

        public void Step()
        {
            if (owner.gameObject != null && owner.gameObject.destroyed) { Host.Routines.Remove(this); return; }
            if (frame == Host.FrameCount) return;
            waited += Time.deltaTime;
            if (body.Current is WaitForSeconds w && waited < w.seconds) return;
            if (body.Current is AsyncOperation op && !op.isDone) return;
            Next();
        }

        public void Next()
        {
            frame = Host.FrameCount;
            waited = 0;
            if (!body.MoveNext()) Host.Routines.Remove(this);
            else if (!Host.Routines.Contains(this)) Host.Routines.Add(this);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity destroys at the end of the frame and also accepts a component. This stub removes a
        /// GameObject from the scene at once and ignores any other Object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) { g.destroyed = true; Host.Objects.Remove(g); }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Q rotation = Q.Identity;

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            const float rad = MathF.PI / 180;
            var q = Q.CreateFromYawPitchRoll(eulers.y * rad, eulers.x * rad, eulers.z * rad);
            rotation = relativeTo == Space.World ? q * rotation : rotation * q;
        }

        /// <summary>The rotation in degrees from 0 to 360, about z first, then x, then y.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                var q = rotation;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        /// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => new Routine { owner = this, body = routine }.Next();
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool loop;
        /// <summary>
        /// Plays nothing, unlike Unity's PlayOneShot, which plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.GetValueOrDefault(name);
        public override string ToString() => string.Join(", ", ints.Select(p => p.Key + "=" + p.Value));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            if (d <= maxDistanceDelta || d == 0) return target;
            float t = maxDistanceDelta / d;
            return new Vector3(current.x + (target.x - current.x) * t, current.y + (target.y - current.y) * t, current.z + (target.z - current.z) * t);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    /// <summary>
    /// Holds three channels and no alpha, unlike Unity's Color, which also has a and prints as
    /// RGBA.
    /// </summary>
    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
        public override string ToString() => $"RGB({r}, {g}, {b})";
    }

    public enum Space { World, Self }

    /// <summary>
    /// Only these four keys exist, unlike Unity's full KeyCode list.
    /// </summary>
    public enum KeyCode { A, B, C, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held in memory only and are lost when the process ends, unlike Unity's
        /// PlayerPrefs, which are kept across runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.GetValueOrDefault(key) is int v ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.GetValueOrDefault(key) is float v ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key) is string v ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Host.Events.Add("URL opened: " + url);
        /// <summary>
        /// Records a "quit" event instead of closing the application as Unity does.
        /// </summary>
        public static void Quit() => Host.Events.Add("quit");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress rises over three frames to 0.9; the frame after, the old scene goes and the new one is built.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.Loading = new AsyncOperation { scene = sceneBuildIndex };
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
    }
}
