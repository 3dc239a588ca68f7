using UnityEngine;

public class AIWheel : MonoBehaviour
{
	private void Start()
	{
		// Spins on a fixed 0.02 s timer after a 0.08 s delay rather than each frame.
		base.InvokeRepeating("rotationSelf", 0.08f, 0.02f);
	}

	private void Update()
	{
	}

	public void rotationSelf()
	{
		if (this.iswalk)
		{
			// Turns by speed about its own x axis each tick.
			base.transform.Rotate(this.speed, 0f, 0f);
		}
	}

	public bool iswalk;

	public float speed = 0.01f;
}
