// The host's part for the fuel window and the shop: the prefabs the game loads by name.
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // "OilAddCanvas" (OiShowlPanel loads it from Resources) and the shop widget that
    // WidgetManager pushes as ShopPanle.
    public static void RegisterShop()
    {
        // OilAddCanvas is registered with Host under its own name, like the other prefabs.
        Host.Asset("OilAddCanvas", OilAddCanvas());
        // The shop goes to WidgetManager under WidgetName.ShopPanle, not to Host.
        WidgetManager.Instance.Register(WidgetName.ShopPanle, ShopPanel());
    }

    static GameObject OilAddCanvas()
    {
        return Host.Prefab("OilAddCanvas", root =>
        {
            root.AddComponent<RectTransform>();
            Transform t = root.transform;
            OilAddCanvas oil = root.AddComponent<OilAddCanvas>();
            // The watch-ad button has two child objects, Ready and NotReady, for the ad's
            // available and unavailable states, and the Award label sits under it.
            RewardWatchAdButton ad = Ui("WatchAd", t).AddComponent<RewardWatchAdButton>();
            oil.WatchReward = ad;
            ad.adStateAvailableObj = Ui("Ready", ad.transform);
            ad.adStateNoAvailableObj = Ui("NotReady", ad.transform);
            oil.watchAdAwardPesentText = Label("Award", ad.transform);
            oil.watchADsMask = Ui("WatchAdMask", t);
            // The Price label is a child of Buy, and Remain24Hour is a child of WaitBuy.
            oil.buyButton = Ui("Buy", t);
            oil.realMoneyText = Label("Price", oil.buyButton.transform);
            oil.buyButtonMask = Ui("BuyMask", t);
            oil.waitBuyButton = Ui("WaitBuy", t);
            oil.remainTime_24Hour = Label("Remain24Hour", oil.waitBuyButton.transform);
            oil.cashText = Label("Cash", t);
            oil.remainTime_OneLife = Label("RemainOneLife", t);
            oil.remainTime = Label("Remain", t);
            oil.garageButton = Ui("Garage", t);
            oil.notInGameObj = Ui("NotInGame", t);
        });
    }

    // Six coin packs, filled as the editor's GetCashButtons and FillInfos would leave them.
    static GameObject ShopPanel()
    {
        return Host.Prefab("ShopPanel", root =>
        {
            root.AddComponent<RectTransform>();
            root.AddComponent<UIW>();
            Shop shop = root.AddComponent<Shop>();
            // prices and coins are parallel, so index i pairs a price with a coin count: pack 1 is
            // 0.99 for 1000 coins and pack 6 is 49.99 for 100000. The loop is bounded by
            // prices.Length, so both arrays need the same length.
            float[] prices = { 0.99f, 1.99f, 4.99f, 9.99f, 19.99f, 49.99f };
            int[] coins = { 1000, 2500, 7000, 15000, 35000, 100000 };
            for (int i = 0; i < prices.Length; i++)
            {
                // Each button is named Cash1 to Cash6, the same string used as its purchase key.
                BuyCashButton b = Ui("Cash" + (i + 1), root.transform).AddComponent<BuyCashButton>();
                b.icon = b.gameObject.AddComponent<Image>();
                b.hotImage = Ui("Hot", b.transform).AddComponent<Image>();
                b.priceText = Label("Price", b.transform);
                b.coinText = Label("Coins", b.transform);
                // The four shop lists each gain one entry per pack in the same pass, so index i in
                // every list describes the same pack.
                shop.itemsPurchaseKey.Add("Cash" + (i + 1));
                shop.itemsPurchasePrice.Add(prices[i]);
                shop.itemsAddCoinCount.Add(coins[i]);
                shop.cashButtonsIcons.Add(new Sprite { name = "Cash" + (i + 1) });
            }
            // GetCashButtons and FillInfos run only after the loop, so they see all six buttons
            // and all list entries.
            shop.GetCashButtons();
            shop.FillInfos();
        });
    }
}
