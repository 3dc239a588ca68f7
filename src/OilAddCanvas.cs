/*
 * Popup for refilling oil in three ways: a rewarded ad adds watchAdAwardPesent, a real-money
 * purchase fills oil to MaxOil and records a purchase flag with a future time, and a cash purchase
 * adds 60. CheckBuyState sets which buttons are masked and runs again on a CheckBuyState
 * notification, while Update redraws the countdowns every frame. Each success path ends in
 * OnClose, which sets postOnBuyOil on OilAdder and destroys the popup.
 */
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using UnityEngine;
using System;
using DG;
using DG.Tweening;
//油量添加窗口
public class OilAddCanvas : ZallalinComponent
{

    public RewardWatchAdButton WatchReward;
    public GameObject watchADsMask;
    public GameObject buyButtonMask;
    public GameObject buyButton;
    public GameObject waitBuyButton;
    public Text remainTime_24Hour;
    public Text remainTime_OneLife;
    public Text watchAdAwardPesentText;

    public float watchAdAwardPesent = 50;


    public Text remainTime;

    public Text realMoneyText;
    public Text cashText;

    public GameObject garageButton;
    public GameObject notInGameObj;
    //玩cash购买的遊戲價格
    public string oilPrice = "$1.99";
    public string oilKey = "OilKey_2.99";
    public int cashPrice = 5000;

    void Start()
    {

        if (WatchReward != null)
        {
            // The reward button calls back into this popup: availableActionButton starts the ad
            // and finishWatchAdAction grants the oil.
            WatchReward.finishWatchAdAction = SuccessWatchADs;
            WatchReward.availableActionButton = OnClickWatchVideo;
        }

        CheckBuyState();

        NotificationCenter.DefaultCenter.AddObserver(this, "CheckBuyState");

        StartFreshData();
    }

    public void StartFreshData()
    {
        watchAdAwardPesentText.text = watchAdAwardPesent.ToString() + "%";
        realMoneyText.text = oilPrice;
    }

    public void CheckBuyState()
    {
        // The purchase flag is checked first, so a player who has bought sees the waiting button
        // whether or not oil is full.
        if (PlayerPrefs.GetInt(OilAdder.GetSington().realMoneyBuy_Oil) == 1)
        {
            waitBuyButton.SetActive(true);
            watchADsMask.SetActive(true);
            buyButtonMask.SetActive(false);
        }
        else if (OilAdder.GetSington().OilIsFull())
        {
            waitBuyButton.SetActive(false);
            watchADsMask.SetActive(true);
            buyButtonMask.SetActive(true);
        }
        else
        {
            waitBuyButton.SetActive(false);
            watchADsMask.SetActive(false);
            buyButtonMask.SetActive(false);
        }

        // Compares the active scene's name to choose between showing the garage button and
        // notInGameObj.
        if (Application.loadedLevelName == "ingame")
        {
            garageButton.SetActive(true);
            notInGameObj.SetActive(false);
        }
        else
        {
            garageButton.SetActive(false);
            notInGameObj.SetActive(true);
        }
        // Full oil hides notInGameObj in any scene, overriding the branch above.
        if(OilAdder.GetSington().OilIsFull()){
            notInGameObj.SetActive(false);
        }
    }

    public void Update()
    {
        FreshTime();
    }

    public void FreshTime()
    {
        // When oil is full the per-refill countdown shows zero, while remainTime below shows Full
        // only when remainAddoilTime is exactly 0.
        if (!OilAdder.GetSington().OilIsFull())
        {
            OilAdder.GetSington().SetTime(remainTime_OneLife, OilAdder.GetSington().remainAddoilTime);
        }
        else
        {
            OilAdder.GetSington().SetTime(remainTime_OneLife, 0f);
        }
        OilAdder.GetSington().SetTime(remainTime_24Hour, OilAdder.GetSington().RemainTime_24Hour);
        if (OilAdder.GetSington().remainAddoilTime != 0)
        {
            OilAdder.GetSington().SetTime(remainTime, OilAdder.GetSington().remainAddoilTime);

        }
        else
        {
            remainTime.text = "Full";
        }
    }

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, oilKey);
    }

    public override void BuySucceeded()
    {
        MasterAudio.PlaySound("Buy");
        PlayerPrefs.SetInt(OilAdder.GetSington().realMoneyBuy_Oil, 1);
        PlayerPrefs.SetString(OilAdder.GetSington().futureTime_24Hour_Oil,
            (DateTime.Now.DayOfYear * 86400 + DateTime.Now.TimeOfDay.TotalSeconds + 311040000).ToString());
        OilAdder.GetSington().WatchADsdPlayerLife(Main.Sington().GetUserData().MaxOil);
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        OilAdder.GetSington().showADsFlag = true;
        OnClose();
    }

    private void SuccessWatchADs()
    {
        MasterAudio.PlaySound("Buy");
        OilAdder.GetSington().WatchADsdPlayerLife(watchAdAwardPesent);
        OilAdder.GetSington().showADsFlag = true;
        OnClose();
    }

    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardAd(target);
    }

    public void OnClose()
    {
        OilAdder.GetSington().postOnBuyOil = true;
        Destroy(gameObject);
    }

    public void OnGarage()
    {
        Loading.LoadScene("Garage", "Loading");
    }
    /// <summary>
    /// Shop商店
    /// </summary>
    public void OnCashBuy()
    {
        // Full oil stops the purchase before money is checked.
        if (OilAdder.GetSington().OilIsFull())
        {
            return;
        }
        // With money at or above cashPrice, for example 5000 of 5000, oil rises by 60 and the
        // popup closes.
        if (Main.Sington().GetUserData().money >= cashPrice)
        {
            MasterAudio.PlaySound("Buy");
            OilAdder.GetSington().WatchADsdPlayerLife(60f);
            OnClose();
        }
        else
        {
        }
    }

    void GoShop()
    {
    }
}
