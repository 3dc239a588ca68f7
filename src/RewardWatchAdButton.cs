/*
 * Keeps a reward-ad button's visuals in step with whether a reward ad is ready, and routes clicks
 * and ad completion to assignable callbacks. Update polls the SDK every frame into adStateFlag and
 * calls SetAdState only when the result differs from the last applied state in preAdStateFalg. A
 * click goes to the available or unavailable callbacks according to that same flag, and the
 * unavailable path can also show a connection notice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// showReward 的button脚本
/// </summary>
public class RewardWatchAdButton : ZallalinComponent
{
	/// <summary>
	/// Overwritten every frame by Update; it is false until the first poll, so the SetAdState call
	/// in Awake shows the unavailable look.
	/// </summary>
	public bool adStateFlag = false;
	//显state文字
	public Text adStateAvailableText;
	public Text adStateNoAvailableText;
	//可用不可以用标志图片
	public Image adStateImage;
	public Sprite availableSprite;
	public Sprite noAvailableSprite;
	//显成state物体
	public GameObject adStateAvailableObj;
	public GameObject adStateNoAvailableObj;
	//点广告的时候
	public Action availableAction;
	//点无广告的时候
	public Action noAvailableAction;
	//完成观看视频的时候
	public Action finishWatchAdAction;
	//点广告
	public Action<RewardWatchAdButton> availableActionButton;
	//点无广告的时候
	public Action<RewardWatchAdButton> noAvailableActionButton;
	//完成观看视频的时候
	public Action<RewardWatchAdButton> finishWatchAdActionButton;

	/// <summary>
	/// Last state applied by SetAdState, compared against adStateFlag so the visuals are rebuilt
	/// only when readiness changes.
	/// </summary>
	public bool preAdStateFalg = true;
	public bool isSetNativeSize = true;
	public bool showNoVailableAdDialog = true;
	public bool isShowNoAD = true;
	void Awake ()
	{
		SetAdState ();
	}

	// Update is called once per frame
	void Update ()
	{
		adStateFlag = ZallalinSDK.Instance ().IsRewardAdReady ();
		if (preAdStateFalg != adStateFlag) {
			SetAdState ();
		}
	}

	[ContextMenu("SetAdState")]
	public void SetAdState ()
	{
		if (adStateNoAvailableText != null) {
			adStateNoAvailableText.gameObject.SetActive (!adStateFlag);
		}
		if (adStateAvailableText != null) {
			adStateAvailableText.gameObject.SetActive (adStateFlag);
		}
		if (adStateAvailableObj != null) {
			adStateAvailableObj.gameObject.SetActive (adStateFlag);
		}
		if (adStateNoAvailableObj != null) {
			adStateNoAvailableObj.gameObject.SetActive (!adStateFlag); 
		}
		if (adStateImage != null) {
			if (adStateFlag) {
				adStateImage.sprite = availableSprite;
			} else {
				adStateImage.sprite = noAvailableSprite;
			}
			// Resizes the image to match whichever of the two sprites was just assigned.
			if (isSetNativeSize) {
				adStateImage.SetNativeSize ();
			}
		}
		preAdStateFalg = adStateFlag;
	}

	/// <summary>
	/// Raises the click watch video event.
	/// </summary>
	public void OnClickWatchVideo ()
	{
		// Uses the flag from the latest Update poll rather than a fresh SDK query.
		if (adStateFlag) {
			if (availableAction != null)
				availableAction ();
			if (availableActionButton != null)
				availableActionButton (this);

		} else {
			if (noAvailableAction != null)
				noAvailableAction ();
			if (noAvailableActionButton != null)
				noAvailableActionButton (this);
			// The notice runs after both unavailable callbacks and still needs isShowNoAD to be
			// true to appear.
			if(showNoVailableAdDialog){
				OnClickNoAvailableVideo ();
			}

		}
	}

	public void OnClickNoAvailableVideo(){
		if (isShowNoAD) {
			InfoWindowsCtrl.AddInfo (gameObject, "Please check your internet connection", string.Empty, true, string.Empty);
		}
	}



	public override void OnRewardAdCompleted ()
	{
		if (finishWatchAdAction != null)
			finishWatchAdAction ();
		if (finishWatchAdActionButton != null)
			finishWatchAdActionButton (this);
	}
}
