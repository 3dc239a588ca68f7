/*
 * Turns a reward-ad button into a level skip: a click while an ad is ready starts the ad, and
 * finishing it unlocks the next level and moves to it, or loads the Cover scene when no next level
 * exists.
 */
using UnityEngine;

namespace bravonia
{
	/// <summary>
	/// 观看视频跳关卡
	/// </summary>
	public class WatchADsToSkipLevel : MonoBehaviour {
		
		public RewardWatchAdButton watchADToSkipLevel;
		
		// Use this for initialization
		void Start () {
			if (watchADToSkipLevel != null) {
				watchADToSkipLevel.finishWatchAdAction = SuccessSkipLevel;
				watchADToSkipLevel.availableActionButton = OnClickWatchVideo;
			}
		}

		void OnClickWatchVideo (RewardWatchAdButton target)
		{
			ZallalinSDK.Instance ().WatchRewardAd (target);
		}

		
		//跳关卡成功
		public void SuccessSkipLevel () {

			// A null entry for nowlevel+1 means there is no further level to skip to.
			if(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1) == null)
			{
				//表示已经是最后一关了
				Loading.LoadScene("Cover","Loading");
				return;
			}

			Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).isunlcok = true;

			Main.Sington().GetUserData().nowlevel ++;

			TimeManager.scale = 1;
			Loading.LoadScene(Application.loadedLevelName,"Loading");
		}
	}
}
