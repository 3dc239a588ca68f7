/*
 * Redraws the oil percentage and refill countdown every frame from OilAdder. On the OnBuyOil
 * notification it loads the OilAddCanvas resource and instantiates it 0.1 seconds later.
 */
using UnityEngine.UI;
using UnityEngine;
using DG;
using DG.Tweening;
/// <summary>
/// 同步位于屏幕的油量
/// </summary>
public class OiShowlPanel : MonoBehaviour {

	public Text pesentText;
	public Image pesentImage;
	public Text remainText;

	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this,"OnBuyOil");
	}

	void Update(){
		FreshData();
	}

	public void FreshData(){
		float  nowRemainOilTime = OilAdder.GetSington().remainAddoilTime;
		OilAdder.GetSington().SetTime(remainText,nowRemainOilTime);
		pesentText.text = ((int)OilAdder.GetSington().OilPesent()).ToString()+"%";
		// OilPesent is on a 0..100 scale, so 75 gives a fill of 0.75.
		pesentImage.fillAmount = OilAdder.GetSington().OilPesent()/ 100;
	}

	public void OnBuyOil(){
		DOVirtual.DelayedCall(0.1f, () => {
			Instantiate(Resources.Load("OilAddCanvas"));	
		});
	}
}
