using System.Collections.Generic;
using UnityEngine;

namespace JointItems
{
	/// <summary>
	/// A moving part of a machine (crane arm, fork). Its value is actionCurrentValue along
	/// actionAxis, kept inside actionLimit (x low, y high). While actionDirection is +1 or -1 it
	/// moves by actionSpeed a second until it passes targetValue or meets a limit, then stops (0).
	/// Subclasses write the value to itemRoot; connectedItems are refreshed after it.
	/// </summary>
	public class JointItem : MonoBehaviour
	{
		public float Length
		{
			get
			{
				return this.actionLimit.y - this.actionLimit.x;
			}
		}

		private void Awake()
		{
			if (this.itemRoot == null)
			{
				this.itemRoot = base.transform;
			}
		}

		private void Start()
		{
			this.Init();
		}

		private void Update()
		{
			if (this.actionDirection == 0)
			{
				return;
			}
			float value = this.GetCurrentValue();
			float next = value + this.actionDirection * this.actionSpeed * Time.deltaTime;
			// The target ends the move only when it lay ahead and this step reaches it.
			bool end = (this.targetValue - value) * this.actionDirection >= 0f && (this.targetValue - next) * this.actionDirection <= 0f;
			if (end)
			{
				next = this.targetValue;
			}
			end |= this.CheckEndActionFlag(ref next, this.actionLimit.x, this.actionLimit.y);
			this.SetCurrentValue(next);
			if (end)
			{
				this.actionDirection = 0;
			}
		}

		/// <summary>
		/// Clamps the value into the limits and says whether it met one.
		/// </summary>
		public virtual bool CheckEndActionFlag(ref float value, float lowLimit, float highLimit)
		{
			if (value > lowLimit && value < highLimit)
			{
				return false;
			}
			value = Mathf.Clamp(value, lowLimit, highLimit);
			return true;
		}

		public float GetCurrentValue()
		{
			return Vector3.Dot(this.actionCurrentValue, this.actionAxis);
		}

		public virtual void SetCurrentValue(float value)
		{
			this.actionCurrentValue += this.actionAxis * (value - this.GetCurrentValue());
		}

		/// <summary>
		/// With immediatelyFlag the value is set at once; otherwise the part moves there.
		/// </summary>
		public virtual void SetTargetValue(float value, bool immediatelyFlag)
		{
			this.targetValue = value;
			if (immediatelyFlag)
			{
				this.actionDirection = 0;
				this.SetCurrentValue(value);
				return;
			}
			float current = this.GetCurrentValue();
			this.actionDirection = value > current ? 1 : (value < current ? -1 : 0);
		}

		public virtual void SetActionDirection(int targetDirection, float newTargetValue)
		{
			this.targetValue = newTargetValue;
			this.actionDirection = targetDirection;
		}

		public virtual void FreshItem()
		{
			this.FreshConnectedItem();
		}

		/// <summary>
		/// Puts the item at the value set on this script.
		/// </summary>
		public virtual void Init()
		{
			this.SetCurrentValue(this.GetCurrentValue());
		}

		/// <summary>
		/// The editor's defaults: the item is this object.
		/// </summary>
		public virtual void Reset()
		{
			this.itemRoot = base.transform;
		}

		public void FreshConnectedItem()
		{
			for (int i = 0; i < this.connectedItems.Count; i++)
			{
				this.connectedItems[i].FreshItem();
			}
		}

		/// <summary>
		/// Undoes the item's own scale on a point measured in its space.
		/// </summary>
		public void LocalScalePositionToNormalScale(ref Vector3 position)
		{
			position = Vector3.Scale(position, this.itemRoot.localScale);
		}

		public Transform itemRoot;

		public Vector3 actionAxis = Vector3.forward;

		public Vector2 actionLimit = new Vector2(0, 360);

		public float actionSpeed = 10;

		public int actionDirection;

		public float targetValue;

		public Vector3 actionCurrentValue;

		public List<JointItem> connectedItems = new List<JointItem>();
	}
}
