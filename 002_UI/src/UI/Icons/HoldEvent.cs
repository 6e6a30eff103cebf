/*
 * A UnityEvent carrying PointerEventData, serializable so that listeners can be assigned in the
 * inspector.
 */
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.Icons
{
    [Serializable]
    public class HoldEvent : UnityEvent<PointerEventData>
    {
    }
}
