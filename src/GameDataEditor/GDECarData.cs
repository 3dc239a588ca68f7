/*
 * Exposes a car record's fields as typed properties: each getter and setter passes its own name as
 * the key to GDEData's typed accessors, so a property's name and its key string must stay the
 * same.
 */
namespace GameDataEditor
{
    public class GDECarData : GDEData
    {
        public float handl { get { return GetFloat("handl"); } set { Set("handl", value); } }
        public float handlAdd { get { return GetFloat("handlAdd"); } set { Set("handlAdd", value); } }
        public float speed { get { return GetFloat("speed"); } set { Set("speed", value); } }
        public float speedAdd { get { return GetFloat("speedAdd"); } set { Set("speedAdd", value); } }
        public int nowLevel { get { return GetInt("nowLevel"); } set { Set("nowLevel", value); } }
        /// <summary>
        /// The paint and wheel slots hold whole GDECarItemData records, which go through GetCustom
        /// and SetCustom rather than the plain typed getters.
        /// </summary>
        public GDECarItemData nowpaint { get { return GetCustom<GDECarItemData>("nowpaint"); } set { SetCustom("nowpaint", value); } }
        public GDECarItemData nowwheel { get { return GetCustom<GDECarItemData>("nowwheel"); } set { SetCustom("nowwheel", value); } }
        public GDECarItemData temppaint { get { return GetCustom<GDECarItemData>("temppaint"); } set { SetCustom("temppaint", value); } }
        public GDECarItemData tempwheel { get { return GetCustom<GDECarItemData>("tempwheel"); } set { SetCustom("tempwheel", value); } }
    }
}
