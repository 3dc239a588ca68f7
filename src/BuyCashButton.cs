using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop button that sells coins for real money: a click bills key, a purchase adds AddCoin.
/// </summary>
public class BuyCashButton : ZallalinComponent
{
    public string key;
    public float price;
    public int AddCoin;
    public Image icon;
    public Image hotImage;
    public Text priceText;
    public Text coinText;

    public void FillInfo()
    {
        priceText.text = "$" + price;
        coinText.text = AddCoin.ToString();
    }

    public void OnClick()
    {
        ZallalinSDK.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
    }
}
