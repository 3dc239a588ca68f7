// Stand-in for the eeGames Widget UI library: a Widget is a panel; WidgetManager shows the panel registered under a name.
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget
{
    public enum WidgetName { ShopPanle }

    public class Widget : MonoBehaviour
    {
        protected virtual void Awake() { }

        public virtual void DestroyWidget()
        {
            Destroy(gameObject);
        }
    }

    public class WidgetManager : MonoBehaviour
    {
        static WidgetManager instance;
        readonly Dictionary<WidgetName, GameObject> prefabs = new Dictionary<WidgetName, GameObject>();

        // Made on first use, on its own object kept across loads.
        public static WidgetManager Instance
        {
            get
            {
                if (!instance)
                {
                    GameObject go = new GameObject { name = "WidgetManager" };
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<WidgetManager>();
                }
                return instance;
            }
        }

        // The host registers each widget's prefab.
        public void Register(WidgetName id, GameObject prefab)
        {
            prefabs[id] = prefab;
        }

        // Shows a live copy of the widget's prefab; the display flags the game passes are not used here.
        public void Push(WidgetName id, params bool[] flags)
        {
            if (prefabs.TryGetValue(id, out GameObject prefab))
                Instantiate(prefab);
        }
    }
}
