// Stand-in for the community NotificationCenter script: a post sends its name as a message, with a Notification, to each live observer of that name.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter : MonoBehaviour
{
    public class Notification
    {
        public Component sender;
        public string name;

        public Notification(Component aSender, string aName)
        {
            sender = aSender;
            name = aName;
        }
    }

    static NotificationCenter defaultCenter;
    readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    // Made on first use, on its own object kept across loads.
    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (!defaultCenter)
            {
                GameObject go = new GameObject { name = "Default Notification Center" };
                DontDestroyOnLoad(go);
                defaultCenter = go.AddComponent<NotificationCenter>();
            }
            return defaultCenter;
        }
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.TryGetValue(name, out List<Component> list))
            observers[name] = list = new List<Component>();
        if (!list.Contains(observer))
            list.Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        if (!observers.TryGetValue(aName, out List<Component> list))
            return;
        list.RemoveAll(o => !o);
        Notification note = new Notification(aSender, aName);
        foreach (Component o in list.ToArray())
        {
            if (o)
                o.gameObject.SendMessage(aName, note, SendMessageOptions.DontRequireReceiver);
        }
    }
}
