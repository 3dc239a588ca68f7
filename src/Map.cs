/*
 * A road tile that caches its renderers and statically batches itself 0.1 s after Awake.
 * ChooseRotateRandom turns the tile toward a random exit that matches the side it is entered from,
 * and records that exit in outMapVec.
 */
using UnityEngine;

[System.Serializable]
public class MapData
{
	/// <summary>
	/// outRotate and outMap are parallel arrays: the same index gives an exit's Y rotation and its
	/// direction.
	/// </summary>
	public Vector2 inMap;
	public float[] outRotate;
	public Vector2[] outMap;
}

public class Map : MonoBehaviour {

	public bool easy;
	public bool medium;
	public bool hard;

	Renderer[] list;
	public MapData[] mapDatas;

	public bool is90;
	public Vector2 outMapVec;

	// Use this for initialization
	void Awake()
	{
		list = transform.GetComponentsInChildren<Renderer>();
		Invoke("BatchObj",0.1f);
	}


	void Start () {

	}

	void BatchObj()
	{
		StaticBatchingUtility.Combine(gameObject);
	}

	void SetDisVisibal()
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i].enabled = false;
		}
	}



	public void ChooseRotateRandom(Vector2 mapVec)
	{
		if (!is90)
		{
			mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
		}
		else
		{
			mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
		}

		for (int i = 0; i < mapDatas.Length; i++)
		{
			
			// Only the first entry with a matching inMap is used. With no match, the rotation and
			// outMapVec stay as they were.
			if (mapDatas[i].inMap == mapVec)
			{
				
				// Integer Random.Range excludes the upper bound, so outIndex always falls inside
				// outMap.
				int outIndex = Random.Range(0, mapDatas[i].outMap.Length);
				transform.eulerAngles = new Vector3(0, mapDatas[i].outRotate[outIndex], 0);
				outMapVec = mapDatas[i].outMap[outIndex];
				return;
			}
		}
	}

	void SetVisibal()
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i].enabled = true;
		}
	}
}
