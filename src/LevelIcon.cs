/*
 * Drives one level button on a level-select screen. It shows the level as locked or unlocked with
 * its earned stars, and the first time three stars are shown it swaps the stars for a cup
 * animation. When an unlocked icon is clicked, it broadcasts "SetUnChoosed" so registered icons
 * clear their highlight, then highlights itself and records its level as the user's current level.
 */
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using UnityEngine;

public class LevelIcon : MonoBehaviour {

	public Text levelText;
	public Image lockimage;
	public Image[] stars;
	public int level;
	public int wheather;
	public int starCount = 0;
	public bool islock = false;
	public Image starImage;

	public GameObject choosedImage;
	public Sprite choosedbgSprite;
	public Sprite nomalbgSprite;
	public Image bgImage;
	public Image  bgquan;
	private bool choosed = false;
	public GameObject cup;
	public GameObject starRoot;

	private void Start(){

		SetUnChoosed();
		// Registering here lets any icon's click clear this icon's highlight through the shared
		// notification.
		NotificationCenter.DefaultCenter.AddObserver(this,"SetUnChoosed");
	}

	public void SetLock(){

		islock = true;
		lockimage.enabled = true;
		starImage.transform.localScale = Vector3.zero;
		levelText.enabled = false;
		cup.gameObject.SetActive(false);
	}

	public void SetUnLock(){

		islock = false;
		lockimage.enabled = false;
		starImage.transform.localScale = Vector3.one;
		levelText.enabled = true;
		levelText.text = string.Empty+level;
		// With starCount 2 and three star images, stars 0 and 1 are shown and star 2 is hidden.
		for(int i =0;i<stars.Length;i++){
			if(i<starCount){
				stars[i].enabled = true;
			}else{
				stars[i].enabled = false;
			}
		}

		if(starCount==3){
			// The per-level flag stays 0 until PlayGetCupAnim sets it, so the delayed cup
			// animation plays once per level and later calls show the cup directly.
			if(PlayerPrefs.GetInt("levelShowCupAnim"+level,0)==0){
				cup.gameObject.SetActive(false);
				starRoot.gameObject.SetActive(true);
				Invoke("PlayGetCupAnim",1);
			}else{
				cup.gameObject.SetActive(true);
				starRoot.gameObject.SetActive(false);
			}
		}else{
			cup.gameObject.SetActive(false);
			starRoot.gameObject.SetActive(true);
		}
	}

	public void PlayGetCupAnim(){

		PlayerPrefs.SetInt("levelShowCupAnim"+level,1);
		cup.gameObject.SetActive(true);
		// The cup starts at 100 times its size and shrinks to 0.44 over 0.2 seconds, then the
		// sound and particles play.
		cup.transform.localScale = Vector3.one*100;
		cup.transform.DOScale(Vector3.one*0.44f,0.2f).OnComplete(()=>{
			MasterAudio.PlaySound("VS");
			cup.gameObject.SetActive(true);
			starRoot.gameObject.SetActive(false);
			UIParticlesManage.single.PlayParticle(cup.transform.position,UIParticlesManage.single.congratulationParticle,transform);
		});
	}

	public void SetChoosed(){

		bgquan.gameObject.SetActive(true);
		bgImage.sprite = choosedbgSprite;
		bgImage.SetNativeSize();
		bgImage.color = Color.white;
		// This color loop never ends by itself; the DOKill in SetUnChoosed stops it before the
		// color is reset to white.
		bgImage.DOColor(new Color(0.5f,0.5f,0.5f,1),0.6f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
		bgImage.transform.DOScale(1.2f,0.2f);
		choosed = true;
	}


	public void SetUnChoosed(){

		bgquan.gameObject.SetActive(false);
		bgImage.sprite = nomalbgSprite;
		bgImage.SetNativeSize();
		bgImage.DOKill();
		bgImage.color = Color.white;
		bgImage.transform.DOScale(1f,0.2f);
		choosed = false;
	}

	public void OnClick(){

		MasterAudio.PlaySound("Menu_Click01");
		if(!islock){
			// The broadcast comes before SetChoosed so the reset is sent first and the new
			// highlight is applied afterwards.
			NotificationCenter.DefaultCenter.PostNotification(this,"SetUnChoosed");
			SetChoosed();
			Main.Sington().GetUserData().nowlevel = level;
			NotificationCenter.DefaultCenter.PostNotification(this,"FreshTaskText");
		}
	}
}
