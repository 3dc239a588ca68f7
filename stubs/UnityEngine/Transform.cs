// Stand-in for the Unity engine (not rebuilt here): Transform and RectTransform, a hierarchy with real quaternion math.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform p;
        internal List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => p == null ? lp : p.TransformPoint(lp);
            set => lp = p == null ? value : p.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => p == null ? lr : p.rotation * lr;
            set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public Transform parent { get => p; set => SetParent(value); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if (!ReferenceEquals(p, parent))
            {
                p?.children.Remove(this);
                p = parent;
                parent?.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                ls = parent == null ? ws : Div(ws, parent.lossyScale);
            }
            Runtime.SyncTree(gameObject);
        }

        // Takes the place of a plain Transform that a RectTransform replaces.
        internal void TakeOver(Transform old)
        {
            lp = old.lp; lr = old.lr; ls = old.ls;
            p = old.p;
            if (p != null) p.children[p.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform c in children) c.p = this;
        }

        // Detaches from the parent when the object is destroyed.
        internal void Detach()
        {
            p?.children.Remove(this);
            p = null;
        }

        public Transform root => p == null ? this : p.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// A root transform gives 0 here, while Unity gives its place among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => p == null ? 0 : p.children.IndexOf(this);
        /// <summary>
        /// Only direct children with exactly this name are searched, while Unity's Find also takes
        /// a path such as "a/b" and descends through it.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.name == name);
        public Transform FindChild(string name) => Find(name);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 v = lp + lr * Vector3.Scale(ls, point);
            return p == null ? v : p.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            if (p != null) position = p.InverseTransformPoint(position);
            return Div(Quaternion.Inverse(lr) * (position - lp), ls);
        }
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : TransformDirection(translation);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) lr = lr * q;
            else rotation = q * rotation;
        }

        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // Component-wise a / b; a zero scale gives zero rather than infinity.
        static Vector3 Div(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    // anchoredPosition is kept as the local position's x and y.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
