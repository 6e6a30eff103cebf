// Stand-in for the Unity engine (UnityEngine.EventSystems event data, uGUI): BaseEventData, PointerEventData
// and RaycastResult, plain holders of what the input side fills in.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        readonly EventSystem m_eventSystem;
        public BaseEventData(EventSystem eventSystem) { m_eventSystem = eventSystem; }
        internal EventSystem eventSystem => m_eventSystem;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }
}
