/*
 * Switches CarParkGameRule into tube mode while ParkCube is inside this trigger, and back out when
 * it leaves.
 */
using UnityEngine;

public class Tubetrigger : MonoBehaviour {

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.CloseTubeMode();
			Debug.Log("dsxcsdfsd");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.OpenTubeMode();
			Debug.Log("CloseTubeMode");
		}
	}
}
