/*
 * A slot that holds one cargo box. On start it can swap its placeholder container for a spawned
 * goods prefab. SetFull records the box, hides the view, and either messages parent objects with
 * ContainOK or, in crane mode, posts FreshAreaContainArea. Reset undoes this only in crane mode.
 */
using System;
using UnityEngine;

public class ContainerArea : MonoBehaviour
{
	private void Start()
	{
		if (this.autoAdd)
		{
			this.ReplaceGoods();
		}
		if (this.usePreAdjust)
		{
			base.Invoke("DoPreAdjust", 2f);
		}
	}

	public void DoPreAdjust()
	{
	}

	public void SetFull(CargoBox target)
	{
		this.isEmpty = false;
		this.currentCargoBox = target;
		if (this.view != null)
		{
			this.view.SetActive(false);
		}
		if (this.sendMassage)
		{
			base.gameObject.SendMessageUpwards("ContainOK");
		}
		if (this.isCraneMode)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "FreshAreaContainArea");
		}
	}

	public void Reset()
	{
		// Outside crane mode, an area stays full once SetFull has run.
		if (this.isCraneMode)
		{
			this.isEmpty = true;
			this.currentCargoBox = null;
			if (this.view != null)
			{
				this.view.SetActive(true);
			}
		}
	}

	public void ReplaceGoods()
	{
		this.container.SetActive(false);
		UnityEngine.Object.Instantiate(this.goodsPrefab, this.container.transform.position, this.container.transform.rotation);
	}

	public GameObject container;

	public GameObject goodsPrefab;

	private DiscControl targetDisc;

	public CargoBox currentCargoBox;

	public bool autoAdd = true;

	public GameObject view;

	public bool usePreAdjust;

	public Transform adjustTrigger;

	public bool isEmpty = true;

	public bool sendMassage = true;

	public bool isCraneMode;
}
