/*
 * Sets InGameMission.isInCanNotHitTrigger while the object named ParkCube is inside this trigger,
 * so the hit counters only count there, and draws the volume as a translucent yellow gizmo.
 */
using UnityEngine;

public class CanNotHitTrigger : MonoBehaviour {

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.ingameMission.isInCanNotHitTrigger = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.ingameMission.isInCanNotHitTrigger = true;
		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = new Color(1, 1, 0, 0.5f);
		Gizmos.DrawCube(transform.position, transform.localScale);
	}
}
