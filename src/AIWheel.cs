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
			// Adds the current x angle plus speed, so each tick roughly doubles the angle instead
			// of stepping by speed.
			base.transform.localEulerAngles += new Vector3(base.transform.localEulerAngles.x + this.speed, 0f, 0f);
		}
	}

	public bool iswalk;

	public float speed = 0.01f;
}
