/*
 * Shows the free-mode objects and hides the normal-mode ones, or the reverse, according to the
 * saved free-mode flag read at Start.
 */
using UnityEngine;

public class FreeModeUI : MonoBehaviour {

	public GameObject[] freeModeUI;
	public GameObject[] nomalModeUI;
	// Use this for initialization
	void Start () {
		SetModeUI(ModeInfo.GetSington().IsInFreeMode());
	}
	
    public void SetModeUI(bool isFreeMode){
		for (int i = 0; i < freeModeUI.Length; i++)
		{
			freeModeUI[i].gameObject.SetActive(isFreeMode);
		}
		for (int i = 0; i < nomalModeUI.Length; i++)
		{
			nomalModeUI[i].SetActive(!isFreeMode);
		}
	}
}
