using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace JointItems
{
	/// <summary>
	/// Joint moves run one after another by BeginSequenceAction (a crane's pick-up or put-down).
	/// Each step moves its item to its target value; when the item stops there, the step's event
	/// runs (the crane prefab wires CranControlAI.setItemOnCrane and setItemOnFou to them) and the
	/// next step starts.
	/// </summary>
	public class JointItemSequenceAction : MonoBehaviour
	{
		[System.Serializable]
		public class Step
		{
			public JointItem item;

			public float targetValue;

			public UnityEvent onReached = new UnityEvent();
		}

		public void BeginSequenceAction()
		{
			this.nowStep = -1;
			this.NextStep();
		}

		private void NextStep()
		{
			this.nowStep++;
			if (this.nowStep < this.steps.Count)
			{
				this.steps[this.nowStep].item.SetTargetValue(this.steps[this.nowStep].targetValue, false);
			}
		}

		private void Update()
		{
			if (this.nowStep >= 0 && this.nowStep < this.steps.Count && this.steps[this.nowStep].item.actionDirection == 0)
			{
				this.steps[this.nowStep].onReached.Invoke();
				this.NextStep();
			}
		}

		public List<Step> steps = new List<Step>();

		private int nowStep = -1;
	}
}
