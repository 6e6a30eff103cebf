/*
 * Raises ClickedEvent on each pointer click on this object; with no subscribers the click does
 * nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class ClickableObj : MonoBehaviour, IPointerClickHandler
    {
        public event ClickedHandler ClickedEvent;
        public delegate void ClickedHandler();

        public void OnPointerClick(PointerEventData eventData)
        {
			ClickedEvent?.Invoke();
		}
    }
}
