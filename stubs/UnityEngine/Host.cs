// Stand-in for the Unity engine (not rebuilt here): the host's part (frames, scenes, prefabs, assets, input) and the runtime behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static event Action Tick;
        public static event Action Cleared;

        // One frame: Starts, Updates, invokes, coroutines, Tick, triggers, LateUpdates, end-of-frame work.
        public static void Frame(float seconds = 0.02f)
        {
            // FixedUpdate is never called in this loop, and trigger messages come after Update and
            // Tick, whereas Unity runs them in its physics step ahead of Update.
            Runtime.frame++;
            Time.Step(seconds);
            Input.Begin();
            List<Component> list = Runtime.components;
            for (int i = 0; i < list.Count; i++)
                if (list[i] is MonoBehaviour b && b.live && !b.started) { b.started = true; Runtime.Call(b, "Start"); }
            for (int i = 0; i < list.Count; i++)
                if (list[i] is MonoBehaviour b && b.live && b.started) Runtime.Call(b, "Update");
            Runtime.RunInvokes();
            Runtime.RunCoroutines();
            try { Tick?.Invoke(); } catch (Exception e) { Runtime.Error(e); }
            Runtime.Triggers();
            for (int i = 0; i < list.Count; i++)
                if (list[i] is MonoBehaviour b && b.live && b.started) Runtime.Call(b, "LateUpdate");
            Runtime.EndOfFrame();
            Input.End();
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int n = (int)Math.Ceiling(seconds / step - 1e-4); n > 0; n--) Frame(step);
        }

        public static void Scene(string name, Action build) => Runtime.scenes[name] = build;

        // An inert root: it and every object made while build runs get no messages and are not found.
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            Runtime.inert++;
            try
            {
                var root = new GameObject(name);
                build?.Invoke(root);
                return root;
            }
            finally { Runtime.inert--; }
        }

        public static void Asset(string path, Object asset) => Runtime.assets[path] = asset;
        public static void Press(KeyCode key) => Input.Press(key);
        public static void Click() => Input.Click();

        public static void Reset()
        {
            foreach (GameObject g in Runtime.objects) g.destroyed = true;
            foreach (Component c in Runtime.components) c.destroyed = true;
            Runtime.objects.Clear();
            Runtime.components.Clear();
            Runtime.invokes.Clear();
            Runtime.coroutines.Clear();
            Runtime.destroys.Clear();
            Runtime.touching.Clear();
            Runtime.scenes.Clear();
            Runtime.assets.Clear();
            Runtime.nextScene = null;
            Runtime.building = Runtime.inert = Runtime.frame = 0;
            Application.loadedLevelName = "";
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.Reset();
            Cleared?.Invoke();
        }
    }

    internal static class Runtime
    {
        internal const double Eps = 1e-5;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static List<(BoxCollider a, BoxCollider b)> touching = new List<(BoxCollider, BoxCollider)>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string nextScene;
        // building > 0: Awake and OnEnable wait (scene build, copy); inert > 0: new objects are prefab parts.
        internal static int building, inert, frame;

        internal class Pending
        {
            internal MonoBehaviour target;
            internal string method;
            internal double at;
            internal float rate;
            internal bool dead;
        }

        // Messages: found by name on the runtime type, then its bases (the most derived wins).
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1) { m = mi; break; }
            return methods[(type, name)] = m;
        }

        // Calls the message if the script has it; an exception is written to the console and the frame goes on.
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            catch (Exception e) { Error(e); }
            return true;
        }

        internal static void Error(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : ""));
        }

        // Sends to every script on an active live object; true if one had the method.
        internal static bool Send(GameObject go, string name, object arg)
        {
            if (go.inert || !go.activeInHierarchy) return false;
            bool got = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && Call(b, name, arg)) got = true;
            return got;
        }

        // Brings the scripts of one object in line with its state: Awake once active, then OnEnable/OnDisable.
        internal static void Sync(GameObject go)
        {
            if (go.inert || go.destroyed || building > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || c.destroyed) continue;
                if (!b.awoken && go.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
                bool want = b.awoken && b.on && go.activeInHierarchy && !b.destroyed;
                if (want != b.live) { b.live = want; Call(b, want ? "OnEnable" : "OnDisable"); }
            }
            if (!go.activeInHierarchy)
                foreach (Coroutine k in coroutines)
                    if (ReferenceEquals(k.owner.gameObject, go)) k.done = true;
        }

        internal static void SyncTree(GameObject go)
        {
            Sync(go);
            foreach (Transform c in go.transform.children.ToArray()) SyncTree(c.gameObject);
        }

        // Destroys at once: children first, then each component (OnDisable, OnDestroy).
        internal static void Kill(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                foreach (Transform c in g.transform.children.ToArray()) Kill(c.gameObject);
                foreach (Component c in g.components.ToArray()) Drop(c);
                g.transform.Detach();
                g.destroyed = true;
            }
            else if (!(o is Transform)) Drop((Component)o);
        }

        static void Drop(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.live) { b.live = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                CancelInvokes(b, null);
                StopCoroutines(b);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static void EndOfFrame()
        {
            Predicate<(Object obj, double at)> due = d => d.at <= Time.now + Eps;
            for (List<(Object obj, double at)> now; (now = destroys.FindAll(due)).Count > 0; )
            {
                destroys.RemoveAll(due);
                foreach (var d in now) Kill(d.obj);
            }
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                foreach (GameObject g in objects.ToArray())
                    if (!g.destroyed && !g.inert && !g.kept && g.transform.parent == null) Kill(g);
                Application.loadedLevelName = name;
                Build(scenes[name]);
            }
            objects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        // Runs a scene builder; Awake and OnEnable then run for every object in creation order.
        internal static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            for (int i = 0; i < objects.Count; i++) Sync(objects[i]);
        }

        internal static void CancelInvokes(MonoBehaviour b, string method)
        {
            foreach (Pending p in invokes)
                if (ReferenceEquals(p.target, b) && (method == null || p.method == method)) p.dead = true;
        }

        internal static void RunInvokes()
        {
            foreach (Pending p in invokes.ToArray())
            {
                if (p.dead || p.at > Time.now + Eps) continue;
                if (p.rate > 0) p.at += p.rate;
                else p.dead = true;
                if (!Call(p.target, p.method)) Debug.LogError("Trying to Invoke method: " + p.target.GetType().Name + "." + p.method + " couldn't be called.");
            }
            invokes.RemoveAll(p => p.dead);
        }

        // Coroutines: run to the first yield at once, then resume after the Updates of later frames.
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
                return null;
            }
            var k = new Coroutine { owner = b, routine = routine };
            coroutines.Add(k);
            Step(k);
            return k;
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine k in coroutines)
                if (ReferenceEquals(k.owner, b)) k.done = true;
        }

        static void Step(Coroutine k)
        {
            k.frame = frame;
            object y;
            try
            {
                if (!k.routine.MoveNext()) { k.done = true; return; }
                y = k.routine.Current;
            }
            catch (Exception e) { Error(e); k.done = true; return; }
            k.wake = y is WaitForSeconds w ? Time.now + w.seconds : 0;
            k.wait = y as Coroutine ?? (y is IEnumerator inner ? StartCoroutine(k.owner, inner) : null);
        }

        internal static void RunCoroutines()
        {
            for (int i = 0; i < coroutines.Count; i++)
            {
                Coroutine k = coroutines[i];
                if (k.done || k.frame == frame || k.wait != null && !k.wait.done || k.wake > Time.now + Eps) continue;
                Step(k);
            }
            coroutines.RemoveAll(k => k.done);
        }

        // Triggers: pairs of live box colliders, one at least a trigger, that start or stop overlapping.
        internal static void Triggers()
        {
            var live = new List<BoxCollider>();
            var body = new List<Object>(); // colliders of one body (rigidbody, else object) do not touch each other
            foreach (Component c in components)
                if (c is BoxCollider x && x.Live) { live.Add(x); body.Add((Object)x.attachedRigidbody ?? x.gameObject); }
            var now = new List<(BoxCollider a, BoxCollider b)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && !ReferenceEquals(body[i], body[j]) && live[i].Overlaps(live[j]))
                        now.Add((live[i], live[j]));
            var was = new HashSet<long>();
            foreach (var p in touching) was.Add(Key(p.a, p.b));
            var isNow = new HashSet<long>();
            foreach (var p in now) isNow.Add(Key(p.a, p.b));
            List<(BoxCollider a, BoxCollider b)> before = touching;
            touching = now;
            foreach (var p in now)
                if (!was.Contains(Key(p.a, p.b))) Touch(p.a, p.b, "OnTriggerEnter");
            foreach (var p in before)
                if (!isNow.Contains(Key(p.a, p.b)) && p.a.Live && p.b.Live) Touch(p.a, p.b, "OnTriggerExit");
        }

        static long Key(Object a, Object b) => (long)a.id << 32 | (uint)b.id;

        static void Touch(Collider a, Collider b, string message)
        {
            Notify(a, b, message);
            Notify(b, a, message);
        }

        // The collider's object gets it, and the object of its rigidbody if that is another one.
        static void Notify(Collider c, Collider other, string message)
        {
            Send(c.gameObject, message, other);
            Rigidbody body = c.attachedRigidbody;
            if (body != null && body.gameObject != c.gameObject) Send(body.gameObject, message, other);
        }
    }
}
