/*
 * A button that works only while the SDK's interstitial flag is on. On pointer release it sets
 * TimeManager.scale to 1, opens the shop panel and posts SetAllUnchoosed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using eeGames.Widget;

public class RemoveAdButton : MonoBehaviour,IPointerUpHandler {
	void Start () 
	{
        if (!ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            // Greys the button with full alpha; the tint is set once at Start.
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            TimeManager.scale = 1;
            WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
            NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");


        }
    }
}
