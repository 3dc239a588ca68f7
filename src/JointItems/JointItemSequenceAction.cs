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

        public List<Step> steps = new List<Step>();

        private int nowStep = -1;

        public void BeginSequenceAction()
        {
            nowStep = -1;
            NextStep();
        }

        private void NextStep()
        {
            nowStep++;
            if (nowStep < steps.Count)
            {
                steps[nowStep].item.SetTargetValue(steps[nowStep].targetValue, false);
            }
        }

        private void Update()
        {
            if (nowStep >= 0 && nowStep < steps.Count && steps[nowStep].item.actionDirection == 0)
            {
                steps[nowStep].onReached.Invoke();
                NextStep();
            }
        }
    }
}
