using UnityEngine;

/// <summary>
/// A joint that slides its item: the value is the item's local position along actionAxis (a
/// forklift's fork, a crane's hook).
/// </summary>
public class MoveLocalItem : JointItems.JointItem
{
	public override void Init()
	{
		// Starts from the position set in the scene.
		this.actionCurrentValue = this.itemRoot.localPosition;
	}

	public override void SetCurrentValue(float value)
	{
		base.SetCurrentValue(value);
		this.itemRoot.localPosition = this.actionCurrentValue;
		this.FreshConnectedItem();
	}
}
