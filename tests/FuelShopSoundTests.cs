// Fuel, the reward-ad buttons, remove-ads and the shop, the sound settings.
using System;
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class FuelShopSoundTests : GameTest
{
    /// <summary>
    /// Fuel state is read and written through the one OilAdder instance and its PlayerPrefs keys.
    /// </summary>
    static OilAdder Oil => OilAdder.GetSington();

    /// <summary>
    /// Settable, so tests can give the player exact sums before a buy.
    /// </summary>
    static int Money
    {
        get { return global::Main.Sington().GetUserData().money; }
        set { global::Main.Sington().GetUserData().money = value; }
    }

    /// <summary>
    /// Captures what the action writes to the console, where sound and vibration calls show up;
    /// finally puts the old writer back even if the action throws.
    /// </summary>
    static string Printed(Action act)
    {
        TextWriter was = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try { act(); } finally { Console.SetOut(was); }
        return w.ToString();
    }

    static OilAddCanvas OpenOil()
    {
        // The fuel canvas prefab from Resources; one frame runs its start-up.
        GameObject g = (GameObject)Object.Instantiate(Resources.Load("OilAddCanvas"));
        Host.Frame();
        return g.GetComponent<OilAddCanvas>();
    }

    static T Made<T>(string name) where T : Component
    {
        // A fresh UI object with the given component, for testing ad buttons outside a scene.
        return Scenes.Ui(name, null).AddComponent<T>();
    }

    [Fact]
    public void FuelRefillsShowsAndIsToppedUpByAnAdInGame()
    {
        CarParkGameRule rule = StartLevel();
        // The fuel button, shown as in free mode.
        rule.oilButton.SetActive(true);
        OiShowlPanel panel = rule.oilButton.GetComponent<OiShowlPanel>();
        // 75 % is saved with a time stamp 1300 s in the past, so the refill runs over that gap on
        // the next frame.
        PlayerPrefs.SetFloat(Oil.oilKey, 75);
        PlayerPrefs.SetString(Oil.oilTimeKey, DateTime.Now.AddSeconds(-1300).Ticks.ToString());
        Host.Frame();
        // The gap raises 75 to 95 and leaves about 500 s, shown as 08:.., until the next step.
        Assert.Equal("95%", panel.pesentText.text);
        Assert.Equal(0.95f, panel.pesentImage.fillAmount, 3);
        Assert.InRange(Oil.remainAddoilTime, 495, 500);
        Assert.StartsWith("08:", panel.remainText.text);

        // The buy-fuel notification opens the fuel canvas within 0.2 s.
        NotificationCenter.DefaultCenter.PostNotification(panel, "OnBuyOil");
        Host.Run(0.2f);
        OilAddCanvas oil = Object.FindObjectOfType<OilAddCanvas>();
        // In a level the canvas offers the garage button, hides the out-of-level note and leaves
        // the ad usable because fuel is not full.
        Assert.True(oil.garageButton.activeSelf && !oil.notInGameObj.activeSelf && !oil.watchADsMask.activeSelf);
        Assert.Equal("50%", oil.watchAdAwardPesentText.text);
        Assert.StartsWith("08:", oil.remainTime.text);
        // The reward adds 50 to 95, capped at 100; the canvas closes, which Unity's bool test
        // reads as false, and at full the timer shows 00:00.
        oil.WatchReward.OnClickWatchVideo();
        Host.Frame();
        Assert.False(oil);
        Assert.Equal("100%", panel.pesentText.text);
        Assert.Equal("00:00", panel.remainText.text);

        // Low fuel plays the LowOil sound and vibrates; stopping sound stops it and vibrates
        // again.
        string low = Printed(rule.CheckLowOil);
        Assert.Contains("PlaySound LowOil", low);
        Assert.Contains("Vibrate", low);
        string stop = Printed(rule.StopSound);
        Assert.Contains("StopAllOfSound LowOil", stop);
        Assert.Contains("Vibrate", stop);
    }

    [Fact]
    public void CashBuyIsRefusedWhenFullOrShortOfMoney()
    {
        Money = 9000;
        // Fuel starts full here: the ad and the buy are both masked, the timer reads Full and a
        // cash buy leaves the canvas open.
        OilAddCanvas full = OpenOil();
        Assert.True(full.watchADsMask.activeSelf && full.buyButtonMask.activeSelf);
        Assert.False(full.waitBuyButton.activeSelf || full.notInGameObj.activeSelf || full.garageButton.activeSelf);
        Assert.Equal("Full", full.remainTime.text);
        full.OnCashBuy();
        Host.Frame();
        Assert.True(full);
        Object.Destroy(full.gameObject);

        // At 20 % the buttons unmask, and the out-of-level note shows because no level is loaded.
        PlayerPrefs.SetFloat(Oil.oilKey, 20);
        OilAddCanvas low = OpenOil();
        Assert.False(low.watchADsMask.activeSelf || low.buyButtonMask.activeSelf);
        Assert.True(low.notInGameObj.activeSelf);
        // The price is 5000: 4999 is refused with fuel unchanged, while 5000 adds 60 to reach 80
        // and closes the canvas.
        Money = 4999;
        low.OnCashBuy();
        Assert.Equal(20, Oil.OilPesent());
        Money = 5000;
        low.OnCashBuy();
        Assert.Equal(80, Oil.OilPesent());
        Host.Frame();
        Assert.False(low);
    }

    [Fact]
    public void OnlyAnApprovedPurchaseBuysFuelAndEndsInterstitials()
    {
        PlayerPrefs.SetFloat(Oil.oilKey, 20);
        OilAddCanvas oil = OpenOil();
        // An unapproved purchase leaves the canvas open, the bought flag at 0, fuel and the
        // 24-hour timer untouched and interstitials on.
        oil.OnRealMoneyBuy();
        Host.Frame();
        Assert.True(oil);
        Assert.Equal(0, PlayerPrefs.GetInt(Oil.realMoneyBuy_Oil));
        Assert.Equal((20f, 0f), (Oil.OilPesent(), Oil.RemainTime_24Hour));
        Assert.True(ZallalinSDK.Instance().isAdmobInterstitialOpen);

        // An approved one saves the flag as 1, fills fuel to 100, starts the 24-hour timer and
        // switches interstitials off.
        ZallalinSDK.Instance().approvePurchases = true;
        oil.OnRealMoneyBuy();
        Host.Frame();
        Assert.False(oil);
        Assert.Equal(1, PlayerPrefs.GetInt(Oil.realMoneyBuy_Oil));
        Assert.Equal(100, Oil.OilPesent());
        Assert.InRange(Oil.RemainTime_24Hour, 311039000, 311040000);
        Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);
        // A canvas opened after the purchase shows the wait button and masks the ad, but not the
        // buy button.
        OilAddCanvas bought = OpenOil();
        Assert.True(bought.waitBuyButton.activeSelf && bought.watchADsMask.activeSelf);
        Assert.False(bought.buyButtonMask.activeSelf);

        Load("Garage");
        Host.Frame();
        RemoveAdButton remove = Object.FindObjectOfType<RemoveAdButton>();
        // After the approved purchase the remove-ads button is greyed to half brightness and opens
        // no shop; the shop test shows it white and opening the shop otherwise.
        remove.OnPointerUp(null);
        Host.Frame();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), remove.GetComponent<Image>().color);
        Assert.Null(Object.FindObjectOfType<Shop>());
    }

    [Fact]
    public void AdButtonsDrawReadinessAndRunTheirCallbacks()
    {
        RewardWatchAdButton ad = Made<RewardWatchAdButton>("Ad");
        ad.adStateAvailableObj = Scenes.Ui("Ready", ad.transform);
        ad.adStateNoAvailableObj = Scenes.Ui("NotReady", ad.transform);
        ad.adStateImage = ad.gameObject.AddComponent<Image>();
        ad.availableSprite = new Sprite();
        // ready counts availableAction; done counts finishWatchAdAction as 1 and the two-state
        // reward as 10.
        int ready = 0, done = 0;
        ad.availableAction = () => ready++;
        ad.availableActionButton = b => ZallalinSDK.Instance().WatchRewardAd(b);
        ad.finishWatchAdAction = () => done++;
        WatchAdButtonWithTwoStates two = Made<WatchAdButtonWithTwoStates>("TwoStates");
        two.availableObject = Scenes.Ui("Ready", two.transform);
        two.noAvailableObject = Scenes.Ui("NotReady", two.transform);
        two.OnReward.AddListener(() => done += 10);
        // One frame lets both buttons draw their ready state and set the ready sprite.
        Host.Frame();
        Assert.True(ad.adStateAvailableObj.activeSelf && two.availableObject.activeSelf);
        Assert.False(ad.adStateNoAvailableObj.activeSelf || two.noAvailableObject.activeSelf);
        Assert.Same(ad.availableSprite, ad.adStateImage.sprite);
        ad.OnClickWatchVideo();
        two.OnClickWatchVideo();
        // Each click runs its button's reward path once: ready is 1, and done is 1 + 10.
        Assert.Equal((1, 11), (ready, done));
    }

    [Fact]
    public void AdButtonsWithNoAdReadyOpenTheirDialogs()
    {
        RewardWatchAdButton ad = Made<RewardWatchAdButton>("Ad");
        WatchAdButtonWithTwoStates two = Made<WatchAdButtonWithTwoStates>("TwoStates");
        // Each reward path adds 100 and the ad button's no-ad path adds 1, so a total of 1 shows
        // that only the no-ad path ran.
        int none = 0;
        ad.noAvailableAction = () => none++;
        ad.availableAction = () => none += 100;
        // The two-state button's no-ad event is hooked to its own OnNoAD, which opens the second
        // dialog.
        two.onNoAvailable.AddListener(two.OnNoAD);
        two.OnReward.AddListener(() => none += 100);
        ad.OnClickWatchVideo();
        two.OnClickWatchVideo();
        Assert.Equal(1, none);
        // One dialog per button, in this order, each with its own text.
        Assert.Equal(new[] { "Please check your internet connection", "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION." },
            Object.FindObjectsOfType<InfoWindowsCtrl>().Select(w => w.infoText.text));
    }

    [Fact]
    public void RemoveAdsOpensTheShopWhoseButtonsSellCoins()
    {
        Load("Garage");
        // Time is stopped before the press; removing ads sets the scale back to 1.
        TimeManager.scale = 0;
        Host.Frame();
        RemoveAdButton remove = Object.FindObjectOfType<RemoveAdButton>();
        Assert.Equal(Color.white, remove.GetComponent<Image>().color);
        remove.OnPointerUp(null);
        Assert.Equal(1, TimeManager.scale);
        Shop shop = Object.FindObjectOfType<Shop>();
        // The sixth and last pack: $49.99 for 100000 coins.
        BuyCashButton pack = shop.cashButtons[5];
        Assert.Equal(("$49.99", "100000"), (pack.priceText.text, pack.coinText.text));
        // Unapproved, the click pays nothing; approved, it adds 100000 to the starting 1000.
        pack.OnClick();
        Assert.Equal(1000, Money);
        ZallalinSDK.Instance().approvePurchases = true;
        pack.OnClick();
        Assert.Equal(101000, Money);
        // Back returns to the garage within 0.1 s, and the shop is destroyed.
        shop.Back();
        Host.Run(0.1f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.False(shop);
    }

    [Fact]
    public void ShopMarksTheLastHotCountAndGoesBackToOtherScenes()
    {
        WidgetManager.Instance.Push(WidgetName.ShopPanle);
        Shop shop = Object.FindObjectOfType<Shop>();
        // Of the six packs only the last three show the hot mark; their keys run from Cash1 to
        // Cash6.
        Assert.Equal(new[] { false, false, false, true, true, true }, shop.cashButtons.Select(b => b.hotImage.gameObject.activeSelf));
        Assert.Equal(Enumerable.Range(1, 6).Select(i => "Cash" + i), shop.cashButtons.Select(b => b.key));
        // Back goes to the scene recorded here.
        ChangeScene.lastSceneName = "Cover";
        shop.Back();
        Host.Frame();
        Assert.Equal("Cover", Application.loadedLevelName);
        AT at = Made<AT>("AT");
        // Destroying only the AT component removes its whole object by the next frame.
        Object.Destroy(at);
        Host.Frame();
        Assert.False(at.gameObject);
    }

    [Fact]
    public void SoundSettingsSaveTheVolumesThatSilenceTheGame()
    {
        // Music is saved as off before the garage loads, so its toggle starts off while sound
        // starts on.
        PersistentAudioSettings.MusicVolume = 0;
        Load("Garage");
        Host.Frame();
        SoundSetting setting = Object.FindObjectOfType<SoundSetting>();
        Assert.True(setting.sound.isOn);
        Assert.False(setting.music.isOn);
        // Turning sound off sets the mixer to 0, and turning music on sets music to 1; music is
        // then turned off again.
        setting.OnSound(false);
        setting.OnMusic(true);
        Assert.Equal((0f, 1f), (PersistentAudioSettings.MixerVolume.Value, PersistentAudioSettings.MusicVolume.Value));
        setting.OnMusic(false);
        CarParkGameRule rule = StartLevel();
        // With music off no playlist starts in the level, and low fuel vibrates without playing a
        // sound.
        Assert.Null(MasterAudio.PlaylistName);
        string low = Printed(rule.CheckLowOil);
        Assert.DoesNotContain("PlaySound", low);
        Assert.Contains("Vibrate", low);
    }
}
