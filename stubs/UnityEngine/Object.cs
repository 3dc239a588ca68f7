// Stand-in for the Unity engine (not rebuilt here): Object, with Unity's null, Destroy, Instantiate and the finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        // Unity's null: a destroyed object equals null and is false.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame, after t scaled seconds.
        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Runtime.destroys.Add((obj, Time.now + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Unlike Unity, which keeps only a root GameObject, or the GameObject of a component
            // on a root, and warns for any other, this stub marks as kept the root of whatever
            // hierarchy the target belongs to.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (Component c in Runtime.components)
                if (c is T t && !c.destroyed && c.gameObject.Live) found.Add(t);
            return found.ToArray();
        }

        public static Object Instantiate(Object original) => Copy(original, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Copy(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Copy(original, t => { t.position = position; t.rotation = rotation; });

        // Copies the hierarchy with its components, then points every field that referred into the
        // original at the copy's counterpart; the copy wakes up once it is complete.
        static Object Copy(Object original, Action<Transform> pose)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var made = new List<GameObject>();
            Runtime.building++;
            try
            {
                GameObject root = CopyTree(src, null, map, pairs, made);
                root.name = src.name + "(Clone)";
                // Every instance field is copied, private and unserialized ones included, and
                // delegates and UnityEvent listeners added at run time carry over with remapped
                // targets. Unity's Instantiate copies only serialized fields, so other fields get
                // their initial values and runtime listeners are not copied.
                foreach (var (from, to) in pairs) CopyFields(from, to, map);
                pose?.Invoke(root.transform);
            }
            finally { Runtime.building--; }
            if (Runtime.building == 0)
                foreach (GameObject g in made) Runtime.Sync(g);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs, List<GameObject> made)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.self = src.self;
            made.Add(g);
            map[src] = g;
            foreach (Component c in src.components)
            {
                if (c is Transform t)
                {
                    if (t is RectTransform rt) g.AddComponent<RectTransform>().sizeDelta = rt.sizeDelta;
                    g.transform.localPosition = t.localPosition;
                    g.transform.localRotation = t.localRotation;
                    g.transform.localScale = t.localScale;
                    map[t] = g.transform;
                    continue;
                }
                Component d = g.AddComponent(c.GetType());
                map[c] = d;
                pairs.Add((c, d));
            }
            if (parent != null) g.transform.SetParent(parent, false);
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, g.transform, map, pairs, made);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a && a.Rank == 1)
            {
                var copy = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            // A listener on an object of the original calls the copy's; a serializable class is copied.
            if (v is Delegate d)
                return d.Target is Object o2 && map.TryGetValue(o2, out Object to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : v;
            Type type = v?.GetType();
            if (type == null || !type.IsClass || !(v is Events.UnityEventBase || type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly))
                return v;
            object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(clone, Remap(f.GetValue(v), map));
            return clone;
        }
    }
}
