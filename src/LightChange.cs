/*
 * Cycles the attached Light through red, green and blue, 0.5 s per step, looping forever and
 * playing every other loop backward.
 */
using UnityEngine;
using DG.Tweening;
public class LightChange : MonoBehaviour {
    private Light slight;
	void Start () 
	{
        slight = GetComponent<Light>();
        var se = DOTween.Sequence();
        se.Append(slight.DOColor(Color.red,0.5f));
        se.Append(slight.DOColor(Color.green, 0.5f));
        se.Append(slight.DOColor(Color.blue, 0.5f));
        se.SetLoops(-1,LoopType.Yoyo);
	}
	void Update () 
	{
	
	}
}
