// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect, uGUI): a drag moves the content rect; the
// normalized positions are read from and written to the content's place within the viewport.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }

        Vector2 m_PointerStart, m_ContentStart;
        bool m_Dragging;

        RectTransform viewRect => viewport != null ? viewport : transform as RectTransform;

        /// <summary>
        /// Unlike Unity, any pointer button starts a drag here, even on an inactive component.
        /// Unity drags only with the left button while the component is active.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (content == null) return;
            m_Dragging = true;
            velocity = Vector2.zero;
            m_PointerStart = eventData.position;
            m_ContentStart = content.anchoredPosition;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || content == null) return;
            // This uses the raw screen-space pointer delta, with no clamping, elasticity or
            // release inertia. Unity maps the pointer into viewport space and bounds the content
            // by its movement type.
            Vector2 d = eventData.position - m_PointerStart;
            Vector2 p = m_ContentStart;
            if (horizontal) p.x += d.x;
            if (vertical) p.y += d.y;
            SetContentAnchoredPosition(p);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        public virtual void StopMovement() { velocity = Vector2.zero; }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            content.anchoredPosition = position;
        }

        // How far the content can move on an axis: its size beyond the viewport's.
        float Hidden(int axis)
        {
            var view = viewRect;
            if (content == null || view == null) return 0f;
            float c = axis == 0 ? content.rect.width : content.rect.height;
            float v = axis == 0 ? view.rect.width : view.rect.height;
            return c - v;
        }

        float GetNormalized(int axis)
        {
            float hidden = Hidden(axis);
            if (hidden <= 0f) return 0f;
            // Content pinned at its start (left/bottom edge with the viewport) reads 0; moved fully, 1.
            float offset = axis == 0 ? -content.anchoredPosition.x : content.anchoredPosition.y;
            return axis == 0 ? offset / hidden : 1f - offset / hidden;
        }

        void SetNormalized(float value, int axis)
        {
            if (content == null) return;
            float hidden = Mathf.Max(0f, Hidden(axis));
            Vector2 p = content.anchoredPosition;
            if (axis == 0) p.x = -value * hidden;
            else p.y = (1f - value) * hidden;
            SetContentAnchoredPosition(p);
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }
    }
}
