/*
 * Keeps one spawned object at this mission point. After MissionStart, a coroutine checks every 180
 * to 299 seconds whether the node has no children. If it has none, it destroys hadUnlockItem and
 * places either the park car or a random park item at its local origin, switching between the two
 * each time. isParkPoint chooses which comes next and is saved as extra data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FreeModeLevel : MissionNode {
	public List<GameObject> parkItems;
	public GameObject parkCar;
	public GameObject hadUnlockItem;

	public bool isParkPoint = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public override void GetExData()
	{
		base.GetExData();
		RegisterValue(isParkPoint, "isParkPoint");
	}

	public override void MissionInit () {
		base.MissionInit ();
	}

	public override void MissionStart () {
		base.MissionStart ();
		StartCoroutine(showParkItem());
	}

	public override void MissionComplete () {
		base.MissionComplete ();
	}

	IEnumerator showParkItem(){
		while(true){
			if(transform.childCount==0){
				Destroy(hadUnlockItem);
				// With isParkPoint true, which is its default, the car comes first, then an item,
				// then the car again.
				if(!isParkPoint){
					setRandomParkItems();
					isParkPoint = true;
				}
				else{
					setCarParking();
					isParkPoint = false;
				}
			}
			// Integer Random.Range leaves out the upper bound, so each wait is a whole number of
			// seconds from 180 to 299.
			yield return new WaitForSeconds(Random.Range(180,300));
		}
	}

	public void setRandomParkItems(){
		int randomItemId = Random.Range(0,parkItems.Count);
		GameObject item = GameObject.Instantiate(parkItems[randomItemId]) as GameObject;
		item.transform.parent = transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}

	public void setCarParking(){
		GameObject carItem = GameObject.Instantiate(parkCar) as GameObject;
		carItem.transform.parent = transform;
		carItem.transform.localPosition = Vector3.zero;
		carItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),new Vector3(3,1,1));
    }
}
