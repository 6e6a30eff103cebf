using System;
using System.Collections.Generic;
using System.Linq;
using UI.Icons;
using UI.IconSlots;
using UnityEngine;

namespace UI.IconGrids
{
    /// <summary>
    /// Base of the icon grids: lays icon slots out in rows and columns under RectTransform and
    /// keeps one slot with one icon per index. Subclasses say how many icons there are, build an
    /// icon for an index, tell whether a slot's icon still fits its index and refresh it.
    /// </summary>
    public abstract class IconGrid : MonoBehaviour
    {
        public enum FixableDimension
        {
            Width,
            Height,
        }

        public RectTransform RectTransform;
        public IconSlotPool IconSlotPool;
        public RectOffset Padding = new RectOffset();
        public Vector2 IconSlotSize;
        public Vector2 Spacing;

        /// <summary>
        /// Also places blank slots after the last icon, up to the end of the last row.
        /// </summary>
        public bool FillEmptyIconSlot;

        [SerializeField]
        protected FixableDimension _fixedDimension = FixableDimension.Width;

        /// <summary>
        /// Columns (width fixed) or rows (height fixed); 0 means as many as fit in the parent.
        /// </summary>
        [SerializeField]
        protected int _fixedCount;

        protected Dictionary<int, IconSlot> _iconSlots = new Dictionary<int, IconSlot>();
        protected List<IconSlot> _emptyIconSlots = new List<IconSlot>();

        protected abstract Icon CreateIcon(int index, Transform newParent);
        protected abstract int GetTotalIconCount();
        protected abstract bool IsValidIcon(int index);
        protected abstract void UpdateIcon(int index);

        public Dictionary<int, IconSlot> GetIconSlots()
        {
            return _iconSlots;
        }

        /// <summary>
        /// Item1 is the column count, Item2 the row count.
        /// </summary>
        protected Tuple<int, int> GetIconSlotCount()
        {
            var total = GetTotalIconCount();
            var fixedCount = _fixedCount > 0 ? _fixedCount : GetFittingCount();
            var otherCount = Mathf.Max(1, Mathf.CeilToInt(total / (float) fixedCount));
            return _fixedDimension == FixableDimension.Width
                ? Tuple.Create(fixedCount, otherCount)
                : Tuple.Create(otherCount, fixedCount);
        }

        private int GetFittingCount()
        {
            var parent = RectTransform.parent as RectTransform;
            if (parent == null)
                return Mathf.Max(1, GetTotalIconCount());

            var size = parent.rect;
            var available = _fixedDimension == FixableDimension.Width
                ? size.width - Padding.left - Padding.right + Spacing.x
                : size.height - Padding.top - Padding.bottom + Spacing.y;
            var step = _fixedDimension == FixableDimension.Width
                ? IconSlotSize.x + Spacing.x
                : IconSlotSize.y + Spacing.y;
            if (step <= 0)
                return Mathf.Max(1, GetTotalIconCount());
            return Mathf.Max(1, Mathf.FloorToInt(available / step));
        }

        /// <summary>
        /// Top-left corner of the slot at iconIndex, in RectTransform's local space (y up).
        /// </summary>
        protected Vector2 GetIconSlotLocalPosition(int iconIndex)
        {
            var colCount = GetIconSlotCount().Item1;
            var colIdx = iconIndex % colCount;
            var rowIdx = iconIndex / colCount;
            var size = RectTransform.sizeDelta;
            var pivot = RectTransform.pivot;

            var x = Padding.left + colIdx * (IconSlotSize.x + Spacing.x) - size.x * pivot.x;
            var y = size.y * (1 - pivot.y) - Padding.top - rowIdx * (IconSlotSize.y + Spacing.y);
            return new Vector2(x, y);
        }

        protected virtual void UpdateContentSize()
        {
            var iconSlotCount = GetIconSlotCount();
            var colCount = iconSlotCount.Item1;
            var rowCount = iconSlotCount.Item2;

            var width = (colCount * (IconSlotSize.x + Spacing.x)) - Spacing.x + Padding.left + Padding.right;
            var height = (rowCount * (IconSlotSize.y + Spacing.y)) - Spacing.y + Padding.top + Padding.bottom;
            RectTransform.sizeDelta = new Vector2(width, height);

            foreach (var keyValuePair in _iconSlots)
                PlaceIconSlot(keyValuePair.Key, keyValuePair.Value);
        }

        protected virtual void PlaceIconSlot(int iconIndex, IIconSlot iconSlot)
        {
            iconSlot.GetIconSlotTF().SetParent(RectTransform, false);
            var iconSlotLocalPosition = GetIconSlotLocalPosition(iconIndex);
            var anchor = iconSlot.GetIconSlotRT().pivot;
            iconSlot.GetIconSlotTF().localPosition = new Vector3(iconSlotLocalPosition.x + IconSlotSize.x * anchor.x,
                                                                 iconSlotLocalPosition.y - IconSlotSize.y * anchor.y,
                                                                 0);
        }

        /// <summary>
        /// Brings the slots in step with the icon count: surplus slots go back to the pool, a slot
        /// whose icon no longer fits its index (or every slot, with rebuild) gets a new icon, and
        /// every icon is then refreshed.
        /// </summary>
        protected virtual void UpdateContent(bool rebuild = false)
        {
            var total = GetTotalIconCount();

            foreach (var index in _iconSlots.Keys.Where(index => index >= total).ToList())
            {
                IconSlotPool.Return(_iconSlots[index]);
                _iconSlots.Remove(index);
            }

            for (var index = 0; index < total; index++)
            {
                IconSlot iconSlot;
                if (_iconSlots.TryGetValue(index, out iconSlot))
                {
                    if (rebuild == false && IsValidIcon(index))
                    {
                        PlaceIconSlot(index, iconSlot);
                        UpdateIcon(index);
                        continue;
                    }

                    iconSlot.CleanUp();
                }
                else
                {
                    iconSlot = IconSlotPool.Get();
                    _iconSlots.Add(index, iconSlot);
                }

                PlaceIconSlot(index, iconSlot);
                iconSlot.gameObject.SetActive(true);
                iconSlot.Init(CreateIcon(index, iconSlot.transform));
                UpdateIcon(index);
            }

            UpdateEmptyIconSlots(total);
        }

        private void UpdateEmptyIconSlots(int total)
        {
            var iconSlotCount = GetIconSlotCount();
            var emptyCount = FillEmptyIconSlot
                ? iconSlotCount.Item1 * iconSlotCount.Item2 - total
                : 0;

            while (_emptyIconSlots.Count > Mathf.Max(0, emptyCount))
            {
                var last = _emptyIconSlots[_emptyIconSlots.Count - 1];
                _emptyIconSlots.RemoveAt(_emptyIconSlots.Count - 1);
                IconSlotPool.Return(last);
            }

            while (_emptyIconSlots.Count < emptyCount)
                _emptyIconSlots.Add(IconSlotPool.Get());

            for (var i = 0; i < _emptyIconSlots.Count; i++)
            {
                PlaceIconSlot(total + i, _emptyIconSlots[i]);
                _emptyIconSlots[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sends every slot, with its icon, back to the pool.
        /// </summary>
        public virtual void CleanUp()
        {
            foreach (var iconSlot in _iconSlots.Values)
                IconSlotPool.Return(iconSlot);
            _iconSlots.Clear();

            foreach (var iconSlot in _emptyIconSlots)
                IconSlotPool.Return(iconSlot);
            _emptyIconSlots.Clear();
        }

        protected virtual void OnDestroy()
        {
            if (IconSlotPool != null)
                CleanUp();
        }
    }
}
