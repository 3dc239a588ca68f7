/*
 * Spawns one randomly chosen prefab from items as a child. Big instances place it using the local
 * position and rotation stored at that index, which getPositions captures from each prefab's own
 * transform. Small instances place it at local origin. Only big instances spawn an item on Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomItem : MonoBehaviour
{
	private void Start()
	{
		if (this.isBig)
		{
			this.showRandomItems();
		}
	}

	public void showRandomItems()
	{
		// Integer Random.Range excludes the upper bound, so the index runs from 0 to Count-1.
		this.itemNum = UnityEngine.Random.Range(0, this.items.Count);
		this.item = UnityEngine.Object.Instantiate<GameObject>(this.items[this.itemNum]);
		this.item.transform.parent = base.transform;
		if (!this.isBig)
		{
			this.item.transform.localRotation = Quaternion.Euler(Vector3.zero);
			this.item.transform.localPosition = Vector3.zero;
			return;
		}
		this.item.transform.localPosition = this.localPositions[this.itemNum];
		this.item.transform.localRotation = this.localRotations[this.itemNum];
	}

	[ContextMenu("getPositions")]
	public void getPositions()
	{
		this.localPositions = new List<Vector3>();
		for (int i = 0; i < this.items.Count; i++)
		{
			this.localPositions.Add(this.items[i].transform.localPosition);
		}
		this.localRotations = new List<Quaternion>();
		for (int j = 0; j < this.items.Count; j++)
		{
			this.localRotations.Add(this.items[j].transform.localRotation);
		}
	}

	public List<GameObject> items;

	public int itemNum;

	public GameObject item;

	public bool isBig;

	public List<Vector3> localPositions;

	public List<Quaternion> localRotations;
}
