using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places items at poses saved by getPositions, matched by index.
/// </summary>
public class ItemsShow : MonoBehaviour {
	public List<Transform> items;

	public List<Vector3> localPositions;
	public List<Quaternion> localRotations;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// index must be valid in both saved lists. The mesh renderer and filter are destroyed,
	/// so the object no longer draws its own mesh.
	/// </summary>
	public void setItemShow(int index , Transform obj)
	{
		obj.parent = transform;
		obj.localPosition = localPositions[index];
		obj.localRotation = localRotations[index];
		Destroy(obj.GetComponent<MeshRenderer>());
		Destroy(obj.GetComponent<MeshFilter>());
	}

	/// <summary>
	/// Editor helper: saves the local pose of each item in order.
	/// </summary>
	[ContextMenu("getPositions")]
	public void getPositions()
	{
		localPositions = new List<Vector3>();
		for (int i = 0; i < items.Count; i++)
		{
			localPositions.Add(items[i].transform.localPosition);
		}

		localRotations = new List<Quaternion>();
		for (int i = 0; i < items.Count; i++)
		{
			localRotations.Add(items[i].transform.localRotation);
		}
	}
}
