/*
 * Exposes one level's record as typed properties, each reading and writing the field whose key is
 * its own name through GDEData's typed accessors; keys such as isunlcok and mission1bouns are
 * spelt as the data names them, so changing the spelling here breaks the match.
 */
namespace GameDataEditor
{
    public class GDELevelDataData : GDEData
    {
        public float Time { get { return GetFloat("Time"); } set { Set("Time", value); } }
        public bool isunlcok { get { return GetBool("isunlcok"); } set { Set("isunlcok", value); } }
        /// <summary>
        /// There are three mission slots, each a text with two integer amounts (bouns and exBouns)
        /// and a completion flag; the digit in each name ties a slot's four fields together.
        /// </summary>
        public string mission1 { get { return GetString("mission1"); } set { Set("mission1", value); } }
        public string mission2 { get { return GetString("mission2"); } set { Set("mission2", value); } }
        public string mission3 { get { return GetString("mission3"); } set { Set("mission3", value); } }
        public int mission1bouns { get { return GetInt("mission1bouns"); } set { Set("mission1bouns", value); } }
        public int mission2bouns { get { return GetInt("mission2bouns"); } set { Set("mission2bouns", value); } }
        public int mission3bouns { get { return GetInt("mission3bouns"); } set { Set("mission3bouns", value); } }
        public int mission1exBouns { get { return GetInt("mission1exBouns"); } set { Set("mission1exBouns", value); } }
        public int mission2exBouns { get { return GetInt("mission2exBouns"); } set { Set("mission2exBouns", value); } }
        public int mission3exBouns { get { return GetInt("mission3exBouns"); } set { Set("mission3exBouns", value); } }
        public bool mission1complete { get { return GetBool("mission1complete"); } set { Set("mission1complete", value); } }
        public bool mission2complete { get { return GetBool("mission2complete"); } set { Set("mission2complete", value); } }
        public bool mission3complete { get { return GetBool("mission3complete"); } set { Set("mission3complete", value); } }
        public int money { get { return GetInt("money"); } set { Set("money", value); } }
        public int nowStars { get { return GetInt("nowStars"); } set { Set("nowStars", value); } }
        /// <summary>
        /// weather and weatherSave are separate int fields, so writing one leaves the other as it
        /// was.
        /// </summary>
        public int weather { get { return GetInt("weather"); } set { Set("weather", value); } }
        public int weatherSave { get { return GetInt("weatherSave"); } set { Set("weatherSave", value); } }
    }
}
