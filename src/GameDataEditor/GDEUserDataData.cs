/*
 * Exposes the user's record as typed properties keyed by their own names; BuyCashButton adds to a
 * money field, and OilAdder reads a MaxOil, through Main.Sington().GetUserData().
 */
namespace GameDataEditor
{
    public class GDEUserDataData : GDEData
    {
        public int nowlevel { get { return GetInt("nowlevel"); } set { Set("nowlevel", value); } }
        public int money { get { return GetInt("money"); } set { Set("money", value); } }
        public string nowcar { get { return GetString("nowcar"); } set { Set("nowcar", value); } }
        public string nowScene { get { return GetString("nowScene"); } set { Set("nowScene", value); } }
        public int unlockStarsNumber { get { return GetInt("unlockStarsNumber"); } set { Set("unlockStarsNumber", value); } }
        public float MaxOil { get { return GetFloat("MaxOil"); } set { Set("MaxOil", value); } }
    }
}
