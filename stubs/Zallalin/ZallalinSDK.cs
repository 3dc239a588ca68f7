// Stand-in for the ZallalinSDK ads and billing service (not rebuilt): no ad shows, a reward ad completes at once, and a purchase stays unpaid unless a test approves it.
using System;
using UnityEngine;

public class ZallalinSDK
{
    public enum InterstitialAdsType { InterstitialHeyzapAds, InterstitialHouseAd }

    static ZallalinSDK instance;

    static ZallalinSDK()
    {
        Host.Cleared += () => instance = null;
    }

    public static ZallalinSDK Instance() => instance ??= new ZallalinSDK();

    public bool isAdmobInterstitialOpen { get; private set; } = true;

    // Set by a test to let BillItem approve purchases.
    public bool approvePurchases;

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        if (isAdmobInterstitialOpen)
            Console.WriteLine("ZallalinSDK: ShowInterstitialAds " + type);
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        isAdmobInterstitialOpen = false;
    }

    public bool IsRewardAdReady() => true;

    public void WatchRewardAd(ZallalinComponent target)
    {
        target.OnRewardAdCompleted();
    }

    public void BillItem(ZallalinComponent target, string itemKey)
    {
        Console.WriteLine("ZallalinSDK: BillItem " + itemKey + (approvePurchases ? " approved" : " unpaid"));
        if (approvePurchases)
            target.BuySucceeded();
    }
}

// The SDK's callbacks to a script.
public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }

    public virtual void OnRewardAdCompleted() { }
}
