// Stand-in for the Unity engine (UnityEngine.EventSystems handler interfaces and ExecuteEvents, uGUI):
// Execute calls the handler on every active component of the target that implements it.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        /// <summary>
        /// There is no pointerEnterHandler entry here, though IPointerEnterHandler is declared
        /// above; Unity's ExecuteEvents has one.
        /// </summary>
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(d as PointerEventData);
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(d as PointerEventData);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(d as PointerEventData);
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(d as PointerEventData);
        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag(d as PointerEventData);
        public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag(d as PointerEventData);
        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag(d as PointerEventData);
        public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);

        // Calls functor on each enabled component of target that implements T; true if any did.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            var handlers = new List<T>();
            foreach (var c in target.GetComponents<Component>())
            {
                if (c == null || !(c is T h)) continue;
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                handlers.Add(h);
            }
            // An exception thrown by a handler stops the loop and reaches the caller; Unity
            // catches each one, logs it and goes on to the next handler.
            foreach (var h in handlers) functor(h, eventData);
            return handlers.Count > 0;
        }
    }
}
