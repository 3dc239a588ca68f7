/*
 * Kills the car through CarParkGameRule.CarDead whenever ParkCube enters or leaves this volume,
 * and draws the volume in the chosen gizmo colour.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {
	public Color color;

	void OnDrawGizmos()
	{
		Gizmos.color = color;
		Gizmos.DrawCube(transform.position, transform.localScale);
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.CarDead();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ParkCube")
		{
			CarParkGameRule.single.CarDead();
		}
	}
}
