/*
 * Controls the free-mode unlock popup. It switches between locked and unlocked artwork and shows
 * the target and current star counts with a progress fill and the price. It sells the unlock
 * through ZallalinSDK, whose purchase success calls BuySucceeded.
 */
using UnityEngine.UI;
using UnityEngine;
using DarkTonic.MasterAudio;
//FreeMode界面的弹出窗口
public class FreeModePopPanel : ZallalinComponent {

	//进度条上面显示的 目标 星星 和 现在星星
	public Text destStar;
	public Text nowStar;

	public Text destStar2;
	public Text nowStar2;
	//进度条上面显示的进度图片
	public Image ProsessSliderImage;
	//ButOn上面的 目标星数
	public Text destStar3;
	//鎖著和開啓的自由模式图片
	public GameObject LockFreemodeImage;
	public GameObject nomalFreemodeImage;
	//真钱购买的Text 和价格的Text
	public Text freeModeFriceText;
	public Text priceText;
	
	public string freeModePrice = "$3.99";
	public string freeModeKey ="FreeModeKey_6";


	void Awake()
	{
		// Runs in Awake so the first-launch PlayerPrefs defaults exist before Start reads them.
		ModeInfo.GetSington().GameStartSet();
	}
	//检查是否解锁 自由模式 并设置相应的图片显示
	public void CheckFreeModeIsUnlock(){
		if(!ModeInfo.GetSington().UnlockFreeMode()){
			LockFreemodeImage.SetActive(true);
			nomalFreemodeImage.SetActive(false);
		}
		else{
			LockFreemodeImage.SetActive(false);
			nomalFreemodeImage.SetActive(true);
		}
	}

	void Start () {
		CheckFreeModeIsUnlock();
		FreshStarNumber();
	}

	public void HideFreePanel(){
		UITween.HideTween("FreeModePanel");
	}

	public void FreshStarNumber(){
		int destStars = Main.Sington().GetUserData().unlockStarsNumber;
		int nowStars = ModeInfo.GetSington().NowStarNumber();
		destStar.text = destStars.ToString();
		nowStar.text = nowStars.ToString();
		destStar2.text = destStars.ToString();
		nowStar2.text = nowStars.ToString();
		destStar3.text = destStars.ToString();
		// Progress is current stars over target, clamped to 0..1: 12 of 30 gives 0.4, and 35 of 30
		// stays at 1.
		ProsessSliderImage.fillAmount = Mathf.Clamp01((float)nowStars / destStars);
		freeModeFriceText.text = freeModePrice;
		priceText.text = freeModePrice;
	}

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, freeModeKey);
    }

    public override void BuySucceeded()
    {
		// Writing the flag directly makes UnlockFreeMode return true from now on, even without
		// enough stars.
		PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock,1);
        HideFreePanel();
		CheckFreeModeIsUnlock();
		ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
    }
}
