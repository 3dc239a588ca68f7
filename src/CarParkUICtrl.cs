/*
 * Drives the parking game's on-screen HUD and its pause, win, fail and result panels. Each frame
 * it rewrites the clock text from gameRule.time, and each panel is opened by activating its
 * GameObject and playing a named UITween show tween. Pause state is shared with gameRule:
 * ClosePause checks gameRule.isPause a second later to decide whether to hide the panel.
 * FreashCtrl broadcasts a "FreashCtrl" notification through NotificationCenter, both at Start and
 * whenever the pause panel closes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable


public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public MissionInfoUI missionInfoUI;
    public Text gameTimeText;
    public Text infoText;
    public Text failInfoText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;
    public Text Bonue1;
    public Text Bonus2;
    public Text Bonus3;
    public Text totalBonus;
    public TwoStateButton yes1;
    public TwoStateButton yes2;
    public TwoStateButton yes3;
    public GameObject blackmask;
    public bool isShowFail;
    public GameObject[] ctrls;
    public TwoStateButton[] cameraButtons;
    public Text FreeModeInfo;
    public Text FreeModeReward;
    public Text FreeModeTotal;
    public GameObject result;
    public Text nowMoneyText;
    public GameObject cupRoot;
    public GameObject starRoot;

    void Start()
    {

        // The mask object is destroyed half a second after the scene starts rather than
        // immediately.
        Destroy(blackmask,0.5f);
        FreashCtrl();
        FreshMoney(0);
    }

    public void ShowResult(string _info,string _rewardInfo,string _Total)
    {
        // Putting the "win" tween into its hidden state first lets the later ShowTween("win") play
        // from hidden on the result panel.
        UITween.SetTweenHide("win");
        ClosePause();
        FreeModeInfo.text = _info;
        this.FreeModeReward.text = _rewardInfo;
        result.SetActive(true);
        UITween.ShowTween("win");
        
        FreeModeTotal.text = _Total;
    }


    public void FreshMoney(int _money)
    {
        nowMoneyText.text = _money.ToString();
    }


    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause");
        // The panel is deactivated only after a one-second delay so the "Pause" hide tween can
        // play on a visible object, unless the game was paused again in that second.
        DOVirtual.DelayedCall(1f, () =>
        {
            if (!gameRule.isPause)
            {
                pause.SetActive(false);
            }
        });
    }

    public void OpenFail()
    {
        // The isShowFail flag makes repeated calls open the fail panel only once, since nothing in
        // this class clears it.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }

    public void FreashCtrl()
    {
        NotificationCenter.DefaultCenter.PostNotification(this,"FreashCtrl");
    }

    public void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    public string GetTimeString(float mtime)
    {
        // For example, 125.7 seconds gives m = 2 and s = (int)(125.7 - 120) = 5, so the result is
        // "02:05"; minutes above 99 print with three digits.
        int m = (int)(mtime / 60f);
        int s = (int)(mtime - m * 60);
        return m.ToString("00") + ":" + s.ToString("00");
    }

    public void SetWinInfo(int mbonus1, int mbonus2, int mbonus3)
    {
        // The bonus lines get a "+" prefix, while the total just below is plain text.
        Bonue1.text = "+" + mbonus1;
        Bonus2.text = "+" + mbonus2;
        Bonus3.text = "+" + mbonus3;
        totalBonus.text = string.Empty + (mbonus1 + mbonus2 + mbonus3);
        // Each yes button shows the selected state for any nonzero bonus, including negative ones,
        // and the normal state only for zero.
        if (mbonus1 == 0)
        {
            yes1.ChangeToNormal();
        }
        else
        {
            yes1.ChangeToSelect();
        }

        if (mbonus2 == 0)
        {
            yes2.ChangeToNormal();
        }
        else
        {
            yes2.ChangeToSelect();
        }

        if (mbonus3 == 0)
        {
            yes3.ChangeToNormal();
        }
        else
        {
            yes3.ChangeToSelect();
        }


    }


    void Update()
    {
        // The clock text is rebuilt every frame, even while paused.
        FreashTime();
    }

    public void ShowInfo(string info)
    {
        infoText.text = info;
        // The same message goes to both the general info text and the fail panel text.
        failInfoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void ShowMissionInfo(string info, bool issuccess)
    {
        missionInfoUI.ShowInfo(info, issuccess);
    }

    void FreashTime()
    {
        // This uses the same minute and second split as GetTimeString, applied to gameRule.time.
        int m = (int)(gameRule.time / 60f);
        int s = (int)(gameRule.time - m * 60);
        gameTimeText.text = m.ToString("00") + ":" + s.ToString("00");
    }

}
