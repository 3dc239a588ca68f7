/*
 * Shows one of two objects depending on whether a rewarded ad is ready, polling the SDK every
 * frame and re-applying visibility only when readiness changes. A click either starts the ad or
 * fires the no-ad event, and completion re-polls readiness before firing the reward event.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class WatchAdButtonWithTwoStates : ZallalinComponent
{
	[System.Serializable]
	public class WatchAdButton : UnityEvent {}

    public bool adStateFlag;

    /// <summary>
    /// Last state applied by SetAdState; polling compares against it to skip redundant toggles.
    /// </summary>
    public bool preAdStateFalg = true;
    
	public GameObject availableObject,noAvailableObject;

	public WatchAdButton onNoAvailable = new WatchAdButton();

	public WatchAdButton OnReward = new WatchAdButton();

	void Awake()
	{
        // Applies adStateFlag before any poll, so with its default false the unavailable object
        // shows until an Update finds an ad ready.
        SetAdState();
    }

    void Update()
    {
        CheckVidwoAdPreloadState();
    }

    [ContextMenu("CheckVidwoAdPreloadState")]
    public void CheckVidwoAdPreloadState()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardAdReady();

        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
	public void SetAdState(){
		if (availableObject != null)
			availableObject.gameObject.SetActive (adStateFlag);

		if (noAvailableObject != null)
			noAvailableObject.gameObject.SetActive (!adStateFlag);

	    preAdStateFalg = adStateFlag;
	}

	public void OnClickWatchVideo(){
		if (adStateFlag)
			ZallalinSDK.Instance ().WatchRewardAd (this);
		else
			if (onNoAvailable != null)
				onNoAvailable.Invoke ();
	}

	public override void OnRewardAdCompleted ()
	{
		// Re-polls because the ad just shown may no longer be ready.
		CheckVidwoAdPreloadState();

		if (OnReward != null) {
			OnReward.Invoke ();
		}
	}

	public void OnNoAD()
	{
        InfoWindowsCtrl.AddInfo(gameObject, "No Ad Available "+"PLEASE CHECK YOUR INTERNET CONNECTION.", string.Empty, true, string.Empty);
	}
}
