/*
 * Turns off shadow casting on every renderer on this object and its active children at Awake.
 */
using UnityEngine;

public class SetDontCastShadow : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		Renderer[] list = transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < list.Length; i++)
		{
			list[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}
	}
}
