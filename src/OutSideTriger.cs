/*
 * Posts the OutSide notification whenever a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class OutSideTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		
		if (other.gameObject.tag == "Player")
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
		}
		
	}
}
