/*
 * Holds free-mode state in PlayerPrefs under the key names kept in its fields, through one lazily
 * created instance that survives scene loads. It writes first-launch defaults and saves and
 * restores the car's position and angles. It also reports whether free mode is active, unlocked or
 * newly available, by comparing the number of three-star levels with the user's unlock target.
 */
using UnityEngine;

public class ModeInfo : MonoBehaviour {

	public string IsFreeMode = "IsFreeMode";

	public string FreeModeIsUnLock = "FreeModeIsUnLock";

	public string HaveEnteredFreeMode = "HaveEnteredFreeMode";

	//储存位置旋转信息
	public string carPosition_X = "carPosition_X";
	public string carPosition_Y = "carPosition_Y";
	public string carPosition_Z = "carPosition_Z";

	public string carAngle_X = "carAngle_X";
	public string carAngle_Y = "carAngle_Y";
	public string carAngle_Z = "carAngle_Z";

	private static ModeInfo sington;

	//单例
	public static ModeInfo GetSington(){
		// The instance is made on the first call on a new persistent object, and the field is set
		// nowhere else.
		if(sington == null){
			GameObject _ModeInfo = new GameObject();
			_ModeInfo.name = "ModeInfoSington";
			GameObject.DontDestroyOnLoad(_ModeInfo);
			sington = _ModeInfo.AddComponent<ModeInfo>();
		}
		return sington;
	}
//进入自由模式，存储车辆上一次位置
	public void StoreCarPosition(Vector3 position,Vector3 angle){
		PlayerPrefs.SetFloat(carPosition_X, position.x);
		PlayerPrefs.SetFloat(carPosition_Y, position.y);
		PlayerPrefs.SetFloat(carPosition_Z, position.z);

		PlayerPrefs.SetFloat(carAngle_X, angle.x);
		PlayerPrefs.SetFloat(carAngle_Y, angle.y);
		PlayerPrefs.SetFloat(carAngle_Z, angle.z);
	}

	public Vector3 oldCarPosition(){
		// Keys that were never saved read as 0, so before StoreCarPosition this returns the
		// origin.
		return new Vector3(PlayerPrefs.GetFloat(carPosition_X),PlayerPrefs.GetFloat(carPosition_Y),PlayerPrefs.GetFloat(carPosition_Z));
	}

	public Vector3 oldCarAngle(){
		return new Vector3(PlayerPrefs.GetFloat(carAngle_X),PlayerPrefs.GetFloat(carAngle_Y),PlayerPrefs.GetFloat(carAngle_Z));
	}
	void Start () {
		GameStartSet();
	}

	public void GameStartSet(){
		// The FristTime_Set marker makes this reset the three flags only once per install.
		if(PlayerPrefs.GetInt("FristTime_Set",0) == 0){
			PlayerPrefs.SetInt(IsFreeMode,0);
			PlayerPrefs.SetInt(FreeModeIsUnLock,0);
			PlayerPrefs.SetInt(HaveEnteredFreeMode,0);

			PlayerPrefs.SetInt("FristTime_Set",1);
		}
	}

	public bool IsInFreeMode(){
		if(PlayerPrefs.GetInt(IsFreeMode) == 1){
			return true;
		}
		return false;
	}

	public bool UnlockFreeMode(){
		// Reaching the star target latches the unlock flag, so free mode stays unlocked if the
		// count later drops.
		if(NowStarNumber() >= Main.Sington().GetUserData().unlockStarsNumber){
			PlayerPrefs.SetInt(FreeModeIsUnLock,1);
			return true;
		}
		if(PlayerPrefs.GetInt(FreeModeIsUnLock) == 1){
			return true;
		}
		return false;
	}

	public bool ShowCanPlayFreeMode(){
		if(PlayerPrefs.GetInt(HaveEnteredFreeMode,0) == 0 && NowStarNumber() >= Main.Sington().GetUserData().unlockStarsNumber){
			return true;
		}
		return false;
	}

	//查找星数
	public int NowStarNumber(){
		int _starNumber = 0;
		// Counts levels 1 to 40 that have exactly three stars, not total stars. For example, 12
		// levels at three stars and 5 at two gives 12.
		for (int i = 1; i <= 40; i++)
		{
			if(Main.Sington().GetNowLevelData(i).nowStars == 3){
				_starNumber+=1;
			}
		}
		return _starNumber;
	}
}
