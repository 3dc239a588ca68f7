using UnityEngine;

namespace GameDataEditor
{
    // A car's paint or wheel (schema CarItem).
    public class GDECarItemData : GDEData
    {
        public Color paintcolor { get { return GetColor("paintcolor"); } set { Set("paintcolor", value); } }
        public string resouce { get { return GetString("resouce"); } set { Set("resouce", value); } }
    }
}
