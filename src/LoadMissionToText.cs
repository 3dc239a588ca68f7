using UnityEngine;
using UnityEngine.UI;

public class LoadMissionToText : MonoBehaviour {
	public Text[] list;

	// Use this for initialization
	void Start () {
		
		GameDataEditor.GDELevelDataData data = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);

		list[0].text = data.mission1;
		list[1].text = data.mission2;
		list[2].text = data.mission3;
	}
}
