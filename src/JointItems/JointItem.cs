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
        public Transform itemRoot;
        public Vector3 actionAxis = Vector3.forward;
        public Vector2 actionLimit = new Vector2(0, 360);
        public float actionSpeed = 10;
        public int actionDirection;
        public float targetValue;
        public Vector3 actionCurrentValue;
        public List<JointItem> connectedItems = new List<JointItem>();

        public float Length
        {
            get { return actionLimit.y - actionLimit.x; }
        }

        private void Awake()
        {
            if (itemRoot == null)
            {
                itemRoot = transform;
            }
        }

        private void Start()
        {
            Init();
        }

        private void Update()
        {
            if (actionDirection == 0)
            {
                return;
            }
            float value = GetCurrentValue();
            float next = value + actionDirection * actionSpeed * Time.deltaTime;
            // The target ends the move only when it lay ahead and this step reaches it.
            bool end = (targetValue - value) * actionDirection >= 0f && (targetValue - next) * actionDirection <= 0f;
            if (end)
            {
                next = targetValue;
            }
            end |= CheckEndActionFlag(ref next, actionLimit.x, actionLimit.y);
            SetCurrentValue(next);
            if (end)
            {
                actionDirection = 0;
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
            return Vector3.Dot(actionCurrentValue, actionAxis);
        }

        public virtual void SetCurrentValue(float value)
        {
            actionCurrentValue += actionAxis * (value - GetCurrentValue());
        }

        /// <summary>
        /// With immediatelyFlag the value is set at once; otherwise the part moves there.
        /// </summary>
        public virtual void SetTargetValue(float value, bool immediatelyFlag)
        {
            targetValue = value;
            if (immediatelyFlag)
            {
                actionDirection = 0;
                SetCurrentValue(value);
                return;
            }
            float current = GetCurrentValue();
            actionDirection = value > current ? 1 : (value < current ? -1 : 0);
        }

        public virtual void SetActionDirection(int targetDirection, float newTargetValue)
        {
            targetValue = newTargetValue;
            actionDirection = targetDirection;
        }

        public virtual void FreshItem()
        {
            FreshConnectedItem();
        }

        /// <summary>
        /// Puts the item at the value set on this script.
        /// </summary>
        public virtual void Init()
        {
            SetCurrentValue(GetCurrentValue());
        }

        /// <summary>
        /// The editor's defaults: the item is this object.
        /// </summary>
        public virtual void Reset()
        {
            itemRoot = transform;
        }

        public void FreshConnectedItem()
        {
            for (int i = 0; i < connectedItems.Count; i++)
            {
                connectedItems[i].FreshItem();
            }
        }

        /// <summary>
        /// Undoes the item's own scale on a point measured in its space.
        /// </summary>
        public void LocalScalePositionToNormalScale(ref Vector3 position)
        {
            position = Vector3.Scale(position, itemRoot.localScale);
        }
    }
}
