/*
 * Fills the free-mode lock screen. If free mode is unlocked, it hides every freeModeObj and shows
 * the tip only when ShowCanPlayFreeMode holds. Otherwise it hides the tip and writes the star
 * counts into the text arrays.
 */
using UnityEngine.UI;
using UnityEngine;
public class FreeModeLockInfo : MonoBehaviour {

	public Text[] destStarNumber;
	public Text[] nowStarNumber;
	public Text[] nowAndDestStarNumber;
	public GameObject[] freeModeObj;

	public GameObject tip;

	public void Start(){
		if(ModeInfo.GetSington().UnlockFreeMode()){
			if(freeModeObj.Length > 0 ){
				for (int i = 0; i < freeModeObj.Length; i++)
				{
					freeModeObj[i].SetActive(false);
				}
			}
			if(ModeInfo.GetSington().ShowCanPlayFreeMode()){
				if(tip != null){
					tip.SetActive(true);
				}
			}
			else{
				if(tip != null){
					tip.SetActive(false);
				}
			}
		}
		else{
			if(tip != null){
					tip.SetActive(false);
				}
			SetStarNumberShow();
		}
		
	}

	public void SetStarNumberShow(){
		int destStars = Main.Sington().GetUserData().unlockStarsNumber;
		int nowStars = ModeInfo.GetSington().NowStarNumber();
		for (int i = 0; i < destStarNumber.Length; i++)
		{
			destStarNumber[i].text = destStars.ToString();
		}
		for (int i = 0; i < nowStarNumber.Length; i++)
		{
			nowStarNumber[i].text = nowStars.ToString();
		}
		for (int i = 0; i < nowAndDestStarNumber.Length; i++)
		{
			// Shows the current count over the target: 12 three-star levels against a target of 30
			// gives 12/30.
			nowAndDestStarNumber[i].text = nowStars.ToString()+"/"+destStars.ToString();
		}
	}
}
