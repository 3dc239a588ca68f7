/*
 * A joint that points itemRoot at a target transform and copies the resulting rotation onto that
 * target. Reset finds the target as a sibling whose name swaps Root for Target, so ArmRoot finds
 * ArmTarget. Init and FreshItem re-aim the joint before the base refresh runs.
 */
using System;
using UnityEngine;

namespace JointItems
{
	public class TowardSupportItem : JointItem
	{
		public override void Reset()
		{
			if (base.transform.parent != null)
			{
				this.targetConnect = base.transform.parent.Find(base.name.Replace("Root", "Target"));
			}
			base.Reset();
		}

		[ContextMenu("FreshItem")]
		public override void FreshItem()
		{
			this.TowardLookAtForward();
			base.FreshItem();
		}

		[ContextMenu("TowardLookAtForward")]
		public void TowardLookAtForward()
		{
			this.itemRoot.LookAt(this.targetConnect, this.itemRoot.up);
			if (this.rotationAdjust)
			{
				this.itemRoot.Rotate(this.rotationAdjustValue, Space.World);
			}
			if (this.targetConnect != null)
			{
				this.targetConnect.rotation = this.itemRoot.rotation;
			}
		}

		public override void Init()
		{
			base.Init();
			this.FreshItem();
		}

		public Transform targetConnect;

		public bool rotationAdjust;

		public Vector3 rotationAdjustValue = Vector3.zero;
	}
}
