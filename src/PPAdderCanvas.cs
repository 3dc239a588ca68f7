using UnityEngine;

/// <summary>
/// The window that gives a play point for a reward ad (its buttons call WatchAd and Close).
/// </summary>
public class PPAdderCanvas : ZallalinComponent
{
    public delegate void PPAdderCanvasEvent();
    public event PPAdderCanvasEvent OnAddSucceed;

    public void WatchAd()
    {
        ZallalinSDK.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        PPSystem.Instance().nowPP += 1;
        if (OnAddSucceed != null)
        {
            OnAddSucceed();
        }
        Close();
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
