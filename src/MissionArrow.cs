/*
 * A floating arrow that sits at target and turns toward lookTarget on the horizontal plane. It is
 * hidden when lookTarget is missing, nearer than 10, farther than 500, or when show is off.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour {
	public Transform target;
	public Transform lookTarget;
	public Vector3 angleOffset;
	public Material arrowMat;

	public float value1 = 15;
	public float value2 = 20;
	public bool show = true;
	// Use this for initialization
	void Start () {
	
	}

	public void ChangeColor(Color color)
	{
		arrowMat.SetColor("_Color" ,color);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (lookTarget == null)
		{
			transform.localScale = Vector3.zero;
			return;
		}

		transform.position = target.position;
		transform.LookAt(lookTarget.transform.position);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		
		transform.Rotate(angleOffset);

		point = lookTarget.transform.position;
		point.y = transform.position.y;

		if (Vector3.Distance(point, transform.position) < 10 || Vector3.Distance(point, transform.position) > 500)
		{
			transform.localScale = Vector3.zero;
		}
		else
		{
			transform.localScale = Vector3.one;
		}

		if (!show)
			transform.localScale = Vector3.zero;



		point = target.forward;
		point.y = 0;
		point = point.normalized;

		point2 = transform.forward;
		point2.y = 0;
		point2 = point2.normalized;
		float offAngle = Vector3.Angle(point, point2) - 90;

		float angle = Mathf.Abs(offAngle) / 90f;

		// offAngle is 0 when the headings are at right angles and ±90 when they are parallel. With
		// the default values, parallel headings give x 15 and z 0, while a right angle gives x 0
		// and z 20. The new offset is applied by the next frame's Rotate.
		angleOffset.x = angle * value1;
		angleOffset.z = ( 1- angle) * value2;
	}


	Vector3 point;
	Vector3 point2;
}
