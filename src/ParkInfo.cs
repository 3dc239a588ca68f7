/*
 * Shows parking progress as the fill of an Image, from 0 (empty) to 1 (full).
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkInfo : MonoBehaviour {

    public Image bar;

	void Start () 
	{
        
	}

    public void SetBar(float t)
    {
        bar.fillAmount = t;
    }
}
