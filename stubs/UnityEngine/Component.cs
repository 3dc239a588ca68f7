// Stand-in for the Unity engine (not rebuilt here): Component, Behaviour and MonoBehaviour (invokes, coroutines).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; Runtime.Sync(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // awoken: Awake ran; live: OnEnable ran and OnDisable not since; started: Start ran.
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Runtime.invokes.Add(new Runtime.Pending { target = this, method = methodName, at = Time.now + time, rate = repeatRate });
        public void CancelInvoke() => Runtime.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => Runtime.CancelInvokes(this, methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }
}
