/*
 * A rotation joint that writes its current value as Euler angles to itemRoot's local rotation.
 * When unlimit is set and Length is exactly 360, values wrap within the range instead of being
 * clamped, so the joint can spin indefinitely.
 */
using UnityEngine;

namespace JointItems
{
	public class RotateLocalItem : JointItem
	{
		public override bool CheckEndActionFlag(ref float value, float LowLimit, float highLimit)
		{
			if (this.CheckRotationLoop())
			{
				// With actionLimit.x 0 and Length 360, a value of 370 becomes 10; returning false
				// keeps the action running.
				value = Mathf.Repeat(value - this.actionLimit.x, this.Length) + this.actionLimit.x;
				return false;
			}
			return base.CheckEndActionFlag(ref value, LowLimit, highLimit);
		}

		public override void SetCurrentValue(float value)
		{
			if (this.CheckRotationLoop())
			{
				value = Mathf.Repeat(value - this.actionLimit.x, this.Length) + this.actionLimit.x;
			}
			base.SetCurrentValue(value);
			this.itemRoot.localRotation = Quaternion.Euler(this.actionCurrentValue);
			this.FreshConnectedItem();
		}

		public override void SetTargetValue(float value, bool immediatelyFlag)
		{
			if (!immediatelyFlag)
			{
				// A gradual target move turns looping off, so the joint stops at its target.
				this.unlimit = false;
			}
			base.SetTargetValue(value, immediatelyFlag);
		}

		public override void SetActionDirection(int targetDirection, float newTargetValue)
		{
			if (this.Length == 360f && newTargetValue != this.targetValue)
			{
				this.unlimit = true;
			}
			base.SetActionDirection(targetDirection, newTargetValue);
		}

		public bool CheckRotationLoop()
		{
			return this.unlimit && this.Length == 360f;
		}

		public void ToggleUnlimit(bool unlimitFlag)
		{
			this.unlimit = unlimitFlag;
		}

		public bool unlimit;
	}
}
