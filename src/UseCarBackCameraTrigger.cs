/*
 * Tilts the back camera to 45 while ParkCube is inside, and restores 0 on exit or when this
 * component is disabled.
 */
using UnityEngine;

public class UseCarBackCameraTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.ChangeBackCameraAngle45();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.ChangeBackCameraAngle0();
		}
	}

	void OnDisable()
	{
		CarParkGameRule.single.ChangeBackCameraAngle0();
	}
}
