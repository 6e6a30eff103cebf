/*
 * A ScrollRect whose begin, drag and end drag handlers can be switched off through
 * IsDragHandlerActive. ManualEndDrag ends a drag directly on the base class, whatever the flag is
 * set to.
 */
namespace UI.ManageParty
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    public class ScrollRect : UnityEngine.UI.ScrollRect
    {
        public bool IsDragHandlerActive;

        protected override void Awake()
        {
            base.Awake();
            // Forced to true in Awake, overriding any inspector value.
            IsDragHandlerActive = true;
        }

        /// <summary>
        /// 비지블링 처리를 위한 수동 end drag
        /// </summary>
        public void ManualEndDrag()
        {
            // Calls the base handler directly, so this ends a drag even when IsDragHandlerActive
            // is false; the pointer data is new and holds no position from the drag.
            PointerEventData pointer = new PointerEventData(EventSystem.current);
            base.OnEndDrag(pointer);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if(!IsDragHandlerActive)
            {
                return;
            }
            base.OnBeginDrag(eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!IsDragHandlerActive)
            {
                return;
            }
            base.OnDrag(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (!IsDragHandlerActive)
            {
                return;
            }
            base.OnEndDrag(eventData);
        }
    }
}
