// Stand-in for the Unity engine (UnityEngine.EventSystems.EventSystem, uGUI): the current event system,
// the selected object (select/deselect handlers called), and raycasts done as plain rect math over the
// active Graphics that are raycast targets, front (last drawn) first.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;

        // A scene always holds one; if none was made, one is made on first use.
        public static EventSystem current
        {
            get
            {
                // Unity's EventSystem.current gives null when no event system is enabled.
                if (s_Current == null) s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_Current;
            }
            set => s_Current = value;
        }

        GameObject m_Selected;
        public int pixelDragThreshold { get; set; } = 10;
        public GameObject currentSelectedGameObject => m_Selected;

        protected override void OnEnable() { base.OnEnable(); s_Current = this; }
        protected override void OnDisable() { if (s_Current == this) s_Current = null; base.OnDisable(); }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // There is no guard against calling this again from inside a select or deselect
            // handler; Unity logs an error and ignores such a nested call.
            if (selected == m_Selected) return;
            var old = m_Selected;
            m_Selected = selected;
            ExecuteEvents.Execute(old, pointer, ExecuteEvents.deselectHandler);
            ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        public bool IsPointerOverGameObject(int pointerId)
        {
            Vector2 position = Input.mousePosition;
            if (pointerId >= 0)
                foreach (var t in Input.touches)
                    if (t.fingerId == pointerId) position = t.position;
            var hits = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { pointerId = pointerId, position = position }, hits);
            return hits.Count > 0;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(List<int> order, GameObject go)>();
            foreach (var g in FindObjectsOfType<Graphic>())
            {
                if (!g.raycastTarget || !g.isActiveAndEnabled || !BlocksRaycasts(g.transform)) continue;
                var rt = g.rectTransform;
                if (rt == null || !RectTransformUtility.RectangleContainsScreenPoint(rt, eventData.position)) continue;
                hits.Add((DrawOrder(g.transform), g.gameObject));
            }
            hits.Sort((a, b) => Compare(b.order, a.order));
            // Only gameObject is set on each result; Unity's raycasters also fill fields such as
            // distance, module and screenPosition.
            foreach (var h in hits) raycastResults.Add(new RaycastResult { gameObject = h.go });
        }

        static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled)
                {
                    if (!group.blocksRaycasts) return false;
                    if (group.ignoreParentGroups) break;
                }
            }
            return true;
        }

        // Path of sibling indices from the root: later in the hierarchy is drawn later, so in front.
        static List<int> DrawOrder(Transform t)
        {
            var path = new List<int>();
            for (; t != null; t = t.parent) path.Insert(0, t.parent != null ? t.GetSiblingIndex() : t.gameObject.GetInstanceID());
            return path;
        }

        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
    }
}
