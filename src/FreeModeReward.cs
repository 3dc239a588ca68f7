/*
 * A reward popup whose amount is read from its own text at Start. playAnimation credits that
 * amount, counts the text up from zero, then lifts and fades the panel before hiding and resetting
 * it.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FreeModeReward : MonoBehaviour {

	public Text rewardText;

	public int money;


	void Start()
	{
		money = int.Parse(rewardText.text);
	}

	void Update()
	{
		
	}



	public void playAnimation()
	{
		MasterAudio.PlaySound("GetReward");
		// The money is credited before the count-up starts, so the player keeps it even if the
		// animation is cut short.
		Main.Sington().GetUserData().money += money;
		StartCoroutine(DoAnim(0, money, 2f, () =>
		{
			transform.DOBlendableMoveBy(new Vector3(0 , 40 , 0) , 1);

			rewardText.DOColor(new Color(1f , 1f , 1f , 0) , 1.5f);
			transform.GetComponent<Image>().DOColor(new Color(1f , 1f , 1f , 0) , 1.5f);

            Invoke("reverseAnimationPosition", 2.5f);
		}));
	}


    public void reverseAnimationPosition() {
        UITween.HideTween("freeModeReward");
        rewardText.color = new Color(1f, 1f, 1f, 1f);
        transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        // Moves the panel back down by the 40 units that playAnimation lifted it, so the next
        // showing starts in place.
        transform.DOBlendableMoveBy(new Vector3(0, -40, 0), 0.1f);
    }



	// 播放文字数字动画
	public IEnumerator DoAnim(int from , int to , float time = 2 , System.Action callback = null)
	{
		float timer = 0;
		while (timer <= time)
		{
			// While the game is paused (scale 0), unscaled time keeps the count running.
			if (TimeManager.scale == 0)
			{
				timer += Time.unscaledDeltaTime;
			}
			else
			{
				timer += Time.deltaTime;
			}
			
			// With from 0, to 100 and time 2, a timer of 1 shows 50. The last pass can overshoot
			// slightly, so the exact target is written after the loop.
			rewardText.text = ((int)(from + (timer / time) * (to - from))).ToString();
			yield return null;
		}
		rewardText.text = to.ToString();

		if (callback != null)
		{
			callback();
		}
	}
}
