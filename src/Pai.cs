/*
 * Pulses its renderer's material color toward half-bright white and back every 0.8 s with sine
 * easing, forever, and draws a red gizmo sphere of radius 5 at its position.
 */
using UnityEngine;
using DG.Tweening;

public class Pai : MonoBehaviour {
	
	public Material mat;

	void Start () 
	{
        mat = GetComponent<Renderer>().material;
        mat.DOColor(Color.white * 0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}

	void Update () 
	{
	
	}
   
    static bool show = true;
    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position,5);
        }
    }
}
