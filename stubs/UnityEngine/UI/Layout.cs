// Stand-in for the Unity engine (UnityEngine.UI layout: LayoutGroup, Horizontal/Vertical/GridLayoutGroup,
// LayoutElement, ContentSizeFitter, AspectRatioFitter, LayoutRebuilder; uGUI): a rebuild places the active
// children of a group by their sizes and lets a fitter size its rect to the group's total.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutController
    {
        public RectOffset padding { get; set; } = new RectOffset();
        protected RectTransform rectTransform => transform as RectTransform;

        protected List<RectTransform> ActiveChildren()
        {
            var list = new List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var rt = transform.GetChild(i) as RectTransform;
                if (rt == null || !rt.gameObject.activeInHierarchy) continue;
                var le = rt.GetComponent<LayoutElement>();
                if (le != null && le.ignoreLayout) continue;
                list.Add(rt);
            }
            return list;
        }

        internal static Vector2 SizeOf(RectTransform rt)
        {
            Vector2 s = rt.rect.size;
            var le = rt.GetComponent<LayoutElement>();
            // The size comes from the child's current rect, raised to the LayoutElement minimums;
            // Unity works from each element's minimum, preferred and flexible sizes instead.
            if (le != null) s = new Vector2(Mathf.Max(s.x, le.minWidth), Mathf.Max(s.y, le.minHeight));
            return s;
        }

        // The size the children need along both axes, padding included.
        public abstract Vector2 TotalSize();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        // Children are placed from the top-left corner of the group, by their own pivot.
        protected void Place(RectTransform child, float x, float y)
        {
            child.anchorMin = new Vector2(0f, 1f);
            child.anchorMax = new Vector2(0f, 1f);
            Vector2 size = SizeOf(child);
            child.anchoredPosition = new Vector2(x + size.x * child.pivot.x, -y - size.y * (1f - child.pivot.y));
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        protected abstract bool isVertical { get; }

        public override Vector2 TotalSize()
        {
            float along = 0f, across = 0f;
            var kids = ActiveChildren();
            foreach (var c in kids)
            {
                Vector2 s = SizeOf(c);
                along += isVertical ? s.y : s.x;
                across = Mathf.Max(across, isVertical ? s.x : s.y);
            }
            if (kids.Count > 1) along += spacing * (kids.Count - 1);
            return isVertical
                ? new Vector2(across + padding.left + padding.right, along + padding.top + padding.bottom)
                : new Vector2(along + padding.left + padding.right, across + padding.top + padding.bottom);
        }

        public override void SetLayoutHorizontal() => Arrange();
        public override void SetLayoutVertical() => Arrange();

        void Arrange()
        {
            float pos = isVertical ? padding.top : padding.left;
            foreach (var c in ActiveChildren())
            {
                Vector2 s = SizeOf(c);
                // Children keep their own sizes and every child starts at the same top or left
                // padding; this stub has no child alignment and no control of child size as
                // Unity's groups have.
                if (isVertical) { Place(c, padding.left, pos); pos += s.y + spacing; }
                else { Place(c, pos, padding.top); pos += s.x + spacing; }
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override bool isVertical => false; }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override bool isVertical => true; }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;

        int Columns(int count)
        {
            if (count == 0) return 1;
            if (constraint == Constraint.FixedColumnCount) return Mathf.Max(1, constraintCount);
            if (constraint == Constraint.FixedRowCount) return Mathf.Max(1, Mathf.CeilToInt(count / (float)Mathf.Max(1, constraintCount)));
            float width = rectTransform != null ? rectTransform.rect.width - padding.left - padding.right : cellSize.x;
            return Mathf.Max(1, Mathf.FloorToInt((width + spacing.x) / (cellSize.x + spacing.x)));
        }

        public override Vector2 TotalSize()
        {
            int n = ActiveChildren().Count, cols = Columns(n), rows = n == 0 ? 0 : Mathf.CeilToInt(n / (float)cols);
            cols = Mathf.Min(cols, n);
            return new Vector2(padding.left + padding.right + cols * cellSize.x + Mathf.Max(0, cols - 1) * spacing.x,
                               padding.top + padding.bottom + rows * cellSize.y + Mathf.Max(0, rows - 1) * spacing.y);
        }

        public override void SetLayoutHorizontal() { }
        public override void SetLayoutVertical()
        {
            var kids = ActiveChildren();
            int cols = Columns(kids.Count);
            for (int i = 0; i < kids.Count; i++)
            {
                kids[i].sizeDelta = cellSize;
                Place(kids[i], padding.left + (i % cols) * (cellSize.x + spacing.x), padding.top + (i / cols) * (cellSize.y + spacing.y));
            }
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout { get; set; }
        public float minWidth { get; set; } = -1f;
        public float minHeight { get; set; } = -1f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutController
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }

        // Sizes the rect to the layout group on the same object, on the axes set to fit.
        void Fit(int axis)
        {
            var mode = axis == 0 ? horizontalFit : verticalFit;
            var rt = transform as RectTransform;
            var group = GetComponent<LayoutGroup>();
            if (mode == FitMode.Unconstrained || rt == null || group == null) return;
            // MinSize and PreferredSize both get the group's total size here; Unity sizes the rect
            // from the minimum or preferred layout size, depending on the mode.
            rt.SetSizeWithCurrentAnchors(axis == 0 ? RectTransform.Axis.Horizontal : RectTransform.Axis.Vertical,
                                         axis == 0 ? group.TotalSize().x : group.TotalSize().y);
        }

        public virtual void SetLayoutHorizontal() => Fit(0);
        public virtual void SetLayoutVertical() => Fit(1);
    }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : UIBehaviour
    {
        public enum AspectMode { None = 0, WidthControlsHeight = 1, HeightControlsWidth = 2, FitInParent = 3, EnvelopeParent = 4 }

        AspectMode m_Mode;
        public float aspectRatio { get; set; } = 1f;
        public AspectMode aspectMode { get => m_Mode; set { m_Mode = value; Apply(); } }

        /// <summary>
        /// This runs only when aspectMode is set, not when aspectRatio changes, and FitInParent and
        /// EnvelopeParent change nothing; Unity applies all modes and reacts to either property.
        /// </summary>
        void Apply()
        {
            var rt = transform as RectTransform;
            if (rt == null || aspectRatio <= 0f) return;
            if (m_Mode == AspectMode.WidthControlsHeight)
                rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / aspectRatio);
            else if (m_Mode == AspectMode.HeightControlsWidth)
                rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * aspectRatio);
        }
    }

    public static class LayoutRebuilder
    {
        // Children first, then the rect itself: its fitters size it, then its groups place its children.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            for (int i = 0; i < layoutRoot.childCount; i++)
                if (layoutRoot.GetChild(i) is RectTransform child) ForceRebuildLayoutImmediate(child);
            var controllers = new List<ILayoutController>();
            foreach (var c in layoutRoot.GetComponents<Component>())
                if (c is ILayoutController lc && (!(c is Behaviour b) || b.isActiveAndEnabled)) controllers.Add(lc);
            foreach (var lc in controllers) if (!(lc is LayoutGroup)) { lc.SetLayoutHorizontal(); lc.SetLayoutVertical(); }
            foreach (var lc in controllers) if (lc is LayoutGroup) { lc.SetLayoutHorizontal(); lc.SetLayoutVertical(); }
        }
    }
}
