/*
 * Carries a public show flag; a contact with its trigger changes nothing.
 */
using UnityEngine;

public class MissionArrowTrigger : MonoBehaviour {
	public bool show = false;

	void OnTriggerEnter(Collider other)
	{
	}
}
