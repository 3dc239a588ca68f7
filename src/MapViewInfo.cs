/*
 * Fills a map card with its name and preview image. Locked maps show the lock icon and a preview
 * tinted to half grey.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class MapViewInfo : MonoBehaviour {
	public Text name;
	public Image view;
	public Image lockImage;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Show(Sprite image , string  map ,bool lockmap)
	{
		//freash text. sprite , lock color
		Debug.Log("ggg");
		name.text = map;
		view.sprite = image;
		
		if (lockmap)
		{
			lockImage.enabled = true;
			view.color = new Color(0.5f,0.5f,0.5f,1);
		}
		else
		{
			lockImage.enabled = false;
			view.color = Color.white;
		}
	}
}
