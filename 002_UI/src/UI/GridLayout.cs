/*
 * Places the active objects added through AddLayoutElement in a grid of equal cells and fits its
 * RectTransform to that grid. When the rect's size changes while the component is active, it first
 * works out the column and row counts from Mode and the number of active elements. It then
 * positions each active element in sibling order and finally sets the size. Both later steps read
 * GridSize, so they must come after the first. Inactive elements are skipped and take no cell.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ui
{
    public class GridLayout : UIBehaviour
    {
        public enum MODE
        {
            Flexible = 0,
            FixedColumnIndex = 1,
            FixedRowIndex = 2,
        }

        public MODE Mode;
        public Vector2 Pivot;
        public Vector2 CellSize;
        public Vector2 Spacing;
        public Vector2 GridSize;

        List<GameObject> _layoutElements;
        RectTransform _rect;

        protected override void Awake()
        {
            base.Awake();
            _layoutElements = new List<GameObject>();
            _rect = GetComponent<RectTransform>();
        }

        public bool RemoveLayoutElement(GameObject layoutElement)
        {
            return _layoutElements.Remove(layoutElement);
        }

        public void AddLayoutElement(GameObject layoutElement)
        {
            Vector3 localScale = layoutElement.transform.localScale;
            // SetParent keeps world transforms by default, which can alter localScale; saving and
            // restoring it keeps the element's own scale.
            layoutElement.transform.SetParent(transform);
            layoutElement.transform.localScale = localScale;
            _layoutElements.Add(layoutElement);
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            if (!IsActive())
            {
                return;
            }
            UpdateGridSize();
            UpdateLayoutElementPositions();
            UpdateSize();
        }

        public void UpdateGridSize()
        {
            int activeCount = 0;
            for (int i = 0; i < _layoutElements.Count; i++)
            {
                if (_layoutElements[i].activeSelf)
                {
                    activeCount++;
                }
            }

            switch (Mode)
            {
                case MODE.Flexible:
                    // Worked example: a width of 500 with 100-wide cells gives 5 columns, and 12
                    // active items then need 3 rows. A width below one cell still gives 1
                    // column.
                    GridSize.x = Mathf.Max(1f, Mathf.Floor(_rect.rect.size.x / CellSize.x));
                    GridSize.y = Mathf.Ceil(activeCount / GridSize.x);
                    break;
                // Keeps the column count set in GridSize.x and derives the rows: 3 columns with 7
                // active elements gives Ceil(7/3) = 3 rows. FixedRowIndex below is the mirror
                // case, with the row count fixed.
                case MODE.FixedColumnIndex:
                    GridSize.y = Mathf.Ceil(activeCount / GridSize.x);
                    break;
                case MODE.FixedRowIndex:
                    GridSize.x = Mathf.Ceil(activeCount / GridSize.y);
                    break;
            }
        }

        public void UpdateLayoutElementPositions()
        {
            // The comparer puts inactive elements before active ones and otherwise orders by
            // sibling index, so active elements fill cells in hierarchy order.
            _layoutElements.Sort(CompareLayoutElements);

            float width = GridSize.x * (CellSize.x + Spacing.x) - Spacing.x;
            float height = GridSize.y * (CellSize.y + Spacing.y) - Spacing.y;
            // Shifts the grid so its Pivot point, given as fractions from 0 to 1, sits at the
            // local origin: 3 columns of 100 with spacing 10 give a width of 320, and a pivot x of
            // 0.5 gives an offset of 160.
            Vector2 pivotOffset = new Vector2(width * Pivot.x, height * Pivot.y);

            int index = 0;
            for (int i = 0; i < _layoutElements.Count; i++)
            {
                GameObject element = _layoutElements[i];
                if (!element.activeSelf)
                {
                    continue;
                }

                // With 3 columns, index 4 lands in row 1, column 1, at x = 110 × 1 + 50 − 160 = 0
                // in the example above.
                float row = Mathf.Floor(index / GridSize.x);
                float column = index - row * GridSize.x;
                element.transform.localPosition = new Vector3(
                    (CellSize.x + Spacing.x) * column + CellSize.x * 0.5f - pivotOffset.x,
                    -(CellSize.y + Spacing.y) * row - CellSize.y * 0.5f + pivotOffset.y,
                    0f);
                index++;
            }
        }

        public void UpdateSize()
        {
            Vector2 sizeDelta = _rect.sizeDelta;

            float width = GridSize.x * (CellSize.x + Spacing.x) - Spacing.x;
            // When the rect stretches across its parent's full width (anchors 0 and 1), sizeDelta
            // is relative to the parent, so the current width is kept; the same holds for height
            // below.
            if (_rect.anchorMax.x == 1f && _rect.anchorMin.x == 0f)
            {
                width = sizeDelta.x;
            }

            float height = GridSize.y * (CellSize.y + Spacing.y) - Spacing.y;
            if (_rect.anchorMax.y == 1f && _rect.anchorMin.y == 0f)
            {
                height = sizeDelta.y;
            }

            _rect.sizeDelta = new Vector2(width, height);
        }

        private static int CompareLayoutElements(GameObject x, GameObject y)
        {
            if (x.activeSelf && !y.activeSelf)
            {
                return 1;
            }
            if (!x.activeSelf && y.activeSelf)
            {
                return -1;
            }
            return x.transform.GetSiblingIndex().CompareTo(y.transform.GetSiblingIndex());
        }
    }
}
