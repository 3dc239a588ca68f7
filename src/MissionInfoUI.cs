/*
 * A slide-in banner that shows mission success or failure messages one at a time. ShowInfo queues
 * a message, and Show displays the head of the queue when the banner is free. After keepTime the
 * banner slides out, and HideOver then shows the next message.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[System.Serializable]
public class MissionInfoData
{
	public bool isSuccess;
	public string info;
}

public class MissionInfoUI : MonoBehaviour {

	public Vector2 showPosition;
	public Vector2 hidePosition;

	public Image SuccessImage;
	public Image FailImage;
	public Text infoText;
	public float keepTime = 2;

	public List<MissionInfoData>  infoList = new List<MissionInfoData>();

	public bool isCanUse = true;

	// Use this for initialization
	void Awake () {
		GetComponent<RectTransform>().anchoredPosition = hidePosition;
	}

	public void ShowInfo(string info ,bool isSuccess)
	{
		MissionInfoData temp = new MissionInfoData();
		temp.isSuccess = isSuccess;
		temp.info = info;
		infoList.Add(temp);
		Show();
	}

	public void Show()
	{
		if (!isCanUse)
			return;
		if (infoList.Count > 0)
		{
			infoText.text = infoList[0].info;
			if (infoList[0].isSuccess)
			{
				FailImage.enabled = false;
				SuccessImage.enabled = true;
				MasterAudio.PlaySound("completemissionone");
			}
			else
			{
				FailImage.enabled = true;
				SuccessImage.enabled = false;
				MasterAudio.PlaySound("failonemission");
			}
			

			// The width grows with the text length: 10 characters give 50 + 80 = 130.
			GetComponent<RectTransform>().sizeDelta = new Vector2(50 + 8 * infoList[0].info.Length, 32.5f);

			GetComponent<RectTransform>().DOAnchorPos(showPosition, 0.5f);

			Invoke("HideBar", keepTime);

			infoList.RemoveAt(0);

			// isCanUse stays cleared until HideOver, so any Show call in between only leaves
			// messages queued.
			isCanUse = false;
		}
	}

	void HideBar()
	{
		GetComponent<RectTransform>().DOAnchorPos(hidePosition, 0.5f).OnComplete(HideOver);
	}

	void HideOver()
	{
		isCanUse = true;
		Show();
	}

	/// <summary>
	/// These editor commands record the current anchored position as the shown or hidden spot.
	/// </summary>
	[ContextMenu("SetShowPosition")]
	public void SetShowPosition()
	{
		showPosition = GetComponent<RectTransform>().anchoredPosition;
	}

	[ContextMenu("SetHidePosition")]
	public void SetHidePosition()
	{
		hidePosition = GetComponent<RectTransform>().anchoredPosition;
	}
}
