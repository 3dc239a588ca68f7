// Stand-in for the Unity engine (not rebuilt here): time, input, prefs, resources, application, console, colliders and yields.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, A = 97 }

    public static class Time
    {
        internal static double now;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }

        internal static void Step(float seconds)
        {
            unscaledDeltaTime = seconds;
            // Here deltaTime is the step times timeScale with no upper bound, so a long frame
            // passes straight through; Unity caps deltaTime by Time.maximumDeltaTime.
            deltaTime = seconds * timeScale;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            deltaTime = unscaledDeltaTime = 0;
            timeScale = 1;
        }
    }

    // A key or click pressed by the host is down during the next frame.
    public static class Input
    {
        static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool nextClick, click;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// In this stub only button 0 can ever read as pressed, and only after Host.Click; Unity
        /// also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click;

        internal static void Press(KeyCode key) => next.Add(key);
        internal static void Click() => nextClick = true;
        internal static void Begin()
        {
            down.UnionWith(next);
            next.Clear();
            click = nextClick;
            nextClick = false;
        }
        internal static void End()
        {
            down.Clear();
            click = false;
        }
        internal static void Reset()
        {
            End();
            next.Clear();
            nextClick = false;
        }
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public class TextAsset : Object
    {
        public TextAsset(string text = "") { this.text = text; }
        public string text { get; }
    }

    // The host's registered asset, else a text file from the Resources folder beside the program.
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Runtime.assets.TryGetValue(path, out Object asset)) return asset;
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        // The scene loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            if (Runtime.scenes.ContainsKey(name)) Runtime.nextScene = name;
            else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // No physics is simulated: a ray hits nothing.
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return false;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public struct LayerMask
    {
        // The project's layers by index (as SRLayers lists them).
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Vehicle", "Wheel",
            "Ground", "Shodow", "Item", "TrafficPoint", "SmallItem", "Build", "Trigger", "CarCreatTrigger", "NpcCar" };

        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(names, layerName);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Live => !destroyed && enabled && gameObject.Live;
    }

    // Collisions are not simulated: OnCollisionEnter is never raised.
    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    // World box: the object's position plus center, both scaled by lossyScale; rotation is ignored.
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 s = transform.lossyScale, t = o.transform.lossyScale;
            Vector3 d = transform.position + Vector3.Scale(center, s) - o.transform.position - Vector3.Scale(o.center, t);
            Vector3 h = (Abs(Vector3.Scale(size, s)) + Abs(Vector3.Scale(o.size, t))) * 0.5f;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal Coroutine wait;
        internal double wake;
        internal int frame;
        internal bool done;
    }
}
