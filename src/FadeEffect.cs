using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a black overlay in (unscaled time), sends methodName to target, and fades it out again
/// after delay.
/// </summary>
public class FadeEffect
{
    public static void DoFade(float fadeTime, GameObject target, string methodName, float delay)
    {
        GameObject black = new GameObject();
        black.name = "FadeEffect";
        black.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        CanvasGroup group = black.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.DOFade(1, fadeTime).SetUpdate(true).OnComplete(() =>
        {
            if (target != null)
            {
                target.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
            }
            DOVirtual.DelayedCall(delay, () =>
            {
                group.DOFade(0, fadeTime).SetUpdate(true).OnComplete(() => Object.Destroy(black));
            });
        });
    }
}
