/*
 * Serializable Unity event that carries the pointer data together with the clicked IconSlot.
 */
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI.IconSlots
{
    [System.Serializable]
    public class IconSlotClickEvent : UnityEvent<PointerEventData, IconSlot> { }
}
