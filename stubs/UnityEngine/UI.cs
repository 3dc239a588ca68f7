// Stand-in for the Unity engine's UI (not rebuilt here): event data and handler, UnityEvent, Graphic, Text, Image, Toggle; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color c = Color.white;
        public virtual Color color { get => c; set => c = value; }
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string t = "";
        public virtual string text { get => t; set => t = value; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
        /// <summary>
        /// Does nothing here, whereas Unity resizes the RectTransform to the sprite's native pixel
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour { }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; } = true;
    }
}
