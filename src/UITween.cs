using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A UI object shown and hidden by its tweenName: it scales in from zero and out to zero in
/// unscaled time, so it also plays while the game is paused. Each one registers itself in Awake,
/// so the scene builds these objects active and startHidden hides one at once.
/// </summary>
public class UITween : MonoBehaviour
{
    public static List<UITween> all = new List<UITween>();
    public string tweenName;
    public bool startHidden;
    public float time = 0.3f;
    private Vector3 normalScale;
    private Tween showing;

    void Awake()
    {
        normalScale = transform.localScale;
        all.Add(this);
        if (startHidden)
        {
            gameObject.SetActive(false);
        }
    }

    static List<UITween> Named(string tweenName)
    {
        all.RemoveAll(u => u == null);
        return all.FindAll(u => u.tweenName == tweenName);
    }

    public static void ShowTween(string tweenName)
    {
        foreach (UITween u in Named(tweenName))
        {
            u.gameObject.SetActive(true);
            u.transform.DOKill();
            u.transform.localScale = Vector3.zero;
            u.showing = u.transform.DOScale(u.normalScale, u.time).SetUpdate(true).OnComplete(() => u.showing = null);
        }
    }

    public static void HideTween(string tweenName)
    {
        foreach (UITween u in Named(tweenName))
        {
            // A hide right after a show waits for the show to end, so the object flashes.
            if (u.showing != null)
            {
                u.showing.OnComplete(u.TweenOut);
            }
            else if (u.gameObject.activeSelf)
            {
                u.TweenOut();
            }
        }
    }

    public static void SetTweenHide(string tweenName)
    {
        foreach (UITween u in Named(tweenName))
        {
            u.transform.DOKill();
            u.showing = null;
            u.gameObject.SetActive(false);
        }
    }

    void TweenOut()
    {
        showing = null;
        transform.DOScale(Vector3.zero, time).SetUpdate(true).OnComplete(() => gameObject.SetActive(false));
    }
}
