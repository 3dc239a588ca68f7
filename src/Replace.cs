/*
 * On Awake, spawns replaceObj with this object's position, rotation and parent, then destroys
 * itself.
 */
using UnityEngine;

public class Replace : MonoBehaviour {
    public GameObject replaceObj;
	void Awake () 
	{
        Debug.Log("xdcfds");
        GameObject car = GameObject.Instantiate(replaceObj, transform.position, transform.rotation) as GameObject;
        car.transform.parent = transform.parent;
        Destroy(gameObject);
	}
	

}
