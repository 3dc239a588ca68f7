/*
 * Holds a cargo type and size; length and height read the z and y components of cargoSize.
 */
using UnityEngine;

public class Cargocontrol : MonoBehaviour
{
	public float length
	{
		get
		{
			return this.cargoSize.z;
		}
	}

	public float height
	{
		get
		{
			return this.cargoSize.y;
		}
	}

	public CraneLimitTriggerCombos triggerCombos;

	public int cargoType;

	[SerializeField]
	public Vector3 cargoSize = Vector3.zero;
}
