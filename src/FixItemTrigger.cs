/*
 * When a collider named fixcube enters, its parent is moved under this object at local origin.
 */
using UnityEngine;

public class FixItemTrigger : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.name == "fixcube")
		{
			collider.transform.parent.parent = base.transform;
			collider.transform.parent.localPosition = Vector3.zero;
		}
	}
}
