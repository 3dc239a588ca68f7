/*
 * A scale joint that stretches itemRoot to reach targetConnect. FreshItem takes the target's
 * position in itemRoot's local space, converts it with LocalScalePositionToNormalScale, and
 * divides its length by unitLength. For example, a distance of 4 with unitLength 2 sets the value
 * to 2.
 */
using UnityEngine;

public class ScaleLocalItem : JointItems.JointItem
{
	[ContextMenu("FreshItem")]
	public override void FreshItem()
	{
		// A zero value is first replaced with 1.
		if (this.GetCurrentValue() == 0f)
		{
			this.SetCurrentValue(1f);
		}
		this.targetPointLocalPosition = this.itemRoot.InverseTransformPoint(this.targetConnect.position);
		this.LocalScalePositionToNormalScale(ref this.targetPointLocalPosition);
		this.SetCurrentValue(this.targetPointLocalPosition.magnitude / this.unitLength);
	}

	public override void Init()
	{
		this.actionCurrentValue = this.itemRoot.localScale;
	}

	public override void SetCurrentValue(float value)
	{
		base.SetCurrentValue(value);
		this.itemRoot.localScale = this.actionCurrentValue;
		this.FreshConnectedItem();
	}

	public Transform targetConnect;

	public Vector3 targetPointLocalPosition = Vector3.zero;

	public float unitLength;
}
