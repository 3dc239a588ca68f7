/*
 * A cargo piece that shows its teaching animation object when a StartAnim notification arrives and
 * hides it again once it is loaded. Reset detaches the box to its root's parent, marks it alone
 * again, resets its trigger combos, and removes its Rigidbody two seconds later through
 * DestroyRigi.
 */
using System;
using UnityEngine;

public class CargoBox : MonoBehaviour
{
	public void Start()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "StartAnim");
		if (this.teachAnimObj != null)
		{
			this.teachAnimObj.SetActive(false);
		}
	}

	public float length
	{
		get
		{
			return this.cargoSize.z;
		}
	}

	public float height
	{
		get
		{
			return this.cargoSize.y;
		}
	}

	public void StartAnim()
	{
		if (this.teachAnimObj != null)
		{
			this.teachAnimObj.SetActive(true);
		}
	}

	[ContextMenu("SetBeLoaded")]
	public void SetNotAlone()
	{
		this.isAlone = false;
		if (this.teachAnimObj != null)
		{
			this.teachAnimObj.SetActive(false);
		}
	}

	[ContextMenu("Reset")]
	public void Reset()
	{
		// Passing true keeps the box's world position while moving it under the root's parent.
		base.transform.SetParent(base.transform.root.parent, true);
		base.Invoke("DestroyRigi", 2f);
		this.isAlone = true;
		this.triggerCombos.ResetTrigger();
	}

	public void DestroyRigi()
	{
		if (base.transform.GetComponent<Rigidbody>() != null)
		{
			UnityEngine.Object.Destroy(base.transform.GetComponent<Rigidbody>());
		}
	}

	public CraneLimitTriggerCombos triggerCombos;

	public GameObject teachAnimObj;

	public bool isAlone = true;

	public Vector3 positionOffset = Vector3.zero;

	public Vector3 cargoSize = Vector3.zero;

	public string name = "Cargo";
}
