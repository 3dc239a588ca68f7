/*
 * Spawns one prefab from items at random under itemPosition, using local poses stored in the
 * parallel localPositions and localRotations lists. Two context-menu commands fill those lists in
 * the editor.
 */
using UnityEngine;
using System.Collections.Generic;
public class RandomItemsShow : MonoBehaviour {
	public List<GameObject> items;
	public List<Vector3> localPositions;
    public List<Quaternion> localRotations;
	public Transform itemPosition;
	public GameObject singleObj;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void showRandomItem()
	{
		// The int overload excludes the upper bound, so index covers every item. The pose lists
		// must hold at least as many entries, in the same order.
		int index = Random.Range(0, items.Count);
		GameObject item = (GameObject )Instantiate(items[index]);
		item.transform.parent = itemPosition;
		item.transform.localPosition = localPositions[index];
        item.transform.localRotation = localRotations[index];
	}

	[ContextMenu("getPositions")]
	public void getPositions()
	{
		// Rebuilds both pose lists from the items' current local poses, so the entries line up
		// with items by index.
		localPositions = new List<Vector3>() ;
		for(int i=0;i<items.Count;i++)
		{
			localPositions.Add(items[i].transform.localPosition);
		}
        localRotations = new List<Quaternion>();
        for (int i = 0; i < items.Count; i++)
        {
            localRotations.Add(items[i].transform.localRotation);
        }
	}

	[ContextMenu("getSinglePosition")]
	public void getSinglePosition()
	{
		localPositions.Add(singleObj.transform.localPosition);
        localRotations.Add(singleObj.transform.localRotation);
	}

}
