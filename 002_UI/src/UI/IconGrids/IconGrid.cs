using System;
using System.Collections.Generic;
using System.Linq;
using UI.Icons;
using UI.IconSlots;
using UnityEngine;

namespace UI.IconGrids
{
    /// <summary>
    /// Base of the icon grids: one IconSlot per icon index, laid out row by row from the top-left
    /// inside RectTransform. Subclasses say how many icons there are and build, check and update
    /// each icon; UpdateContent keeps the slots in step with them.
    /// </summary>
    public abstract class IconGrid : MonoBehaviour
    {
        public enum FixableDimension
        {
            Width,
            Height,
        }

        public RectTransform RectTransform;
        public Vector2 IconSlotSize = new Vector2(100, 100);
        public Vector2 Spacing;
        public RectOffset Padding = new RectOffset();

        // The dimension kept as it is; the other one grows with the icon count.
        [SerializeField] protected FixableDimension _fixedDimension = FixableDimension.Width;

        // Set by grids that centre a partly filled last row only when it is the sole row.
        protected bool FillEmptyIconSlot;

        protected readonly Dictionary<int, IconSlot> _iconSlots = new Dictionary<int, IconSlot>();

        protected abstract Icon CreateIcon(int index, Transform newParent);
        protected abstract int GetTotalIconCount();
        protected abstract bool IsValidIcon(int index);
        protected abstract void UpdateIcon(int index);

        protected virtual void Awake()
        {
            if (RectTransform == null)
                RectTransform = GetComponent<RectTransform>();
        }

        // The icons go back to the pool rather than down with the grid.
        protected virtual void OnDestroy()
        {
            foreach (var slot in _iconSlots.Values)
                if (slot != null && slot.Icon != null)
                    slot.CleanUp();
            _iconSlots.Clear();
        }

        public IEnumerable<KeyValuePair<int, IconSlot>> GetIconSlots()
        {
            return _iconSlots;
        }

        /// <summary>
        /// Columns and rows: Item1 columns, Item2 rows. With the width fixed, as many columns as fit
        /// in it (at least one); with the height fixed, as many rows as fit.
        /// </summary>
        protected Tuple<int, int> GetIconSlotCount()
        {
            int total = GetTotalIconCount();
            if (_fixedDimension == FixableDimension.Width)
            {
                int colCount = Math.Max(1, (int)((RectTransform.sizeDelta.x - Padding.left - Padding.right + Spacing.x) / (IconSlotSize.x + Spacing.x)));
                return Tuple.Create(colCount, (total + colCount - 1) / colCount);
            }
            int rowCount = Math.Max(1, (int)((RectTransform.sizeDelta.y - Padding.top - Padding.bottom + Spacing.y) / (IconSlotSize.y + Spacing.y)));
            return Tuple.Create((total + rowCount - 1) / rowCount, rowCount);
        }

        /// <summary>
        /// Top-left corner of the slot at iconIndex in the grid's local space (y goes down).
        /// </summary>
        protected Vector2 GetIconSlotLocalPosition(int iconIndex)
        {
            var count = GetIconSlotCount();
            int colIdx, rowIdx;
            if (_fixedDimension == FixableDimension.Width)
            {
                colIdx = iconIndex % count.Item1;
                rowIdx = iconIndex / count.Item1;
            }
            else
            {
                colIdx = iconIndex / count.Item2;
                rowIdx = iconIndex % count.Item2;
            }
            var size = RectTransform.sizeDelta;
            var pivot = RectTransform.pivot;
            return new Vector2(Padding.left + colIdx * (IconSlotSize.x + Spacing.x) - size.x * pivot.x,
                               -(Padding.top + rowIdx * (IconSlotSize.y + Spacing.y)) + size.y * (1 - pivot.y));
        }

        protected virtual void PlaceIconSlot(int iconIndex, IIconSlot iconSlot)
        {
            iconSlot.GetIconSlotTF().SetParent(RectTransform, false);
            var position = GetIconSlotLocalPosition(iconIndex);
            var anchor = iconSlot.GetIconSlotRT().pivot;
            iconSlot.GetIconSlotTF().localPosition = new Vector3(position.x + IconSlotSize.x * anchor.x,
                                                                 position.y - IconSlotSize.y * anchor.y,
                                                                 0);
        }

        /// <summary>
        /// Sizes the free dimension to hold every icon, then lays the slots out again.
        /// </summary>
        protected virtual void UpdateContentSize()
        {
            var count = GetIconSlotCount();
            var size = RectTransform.sizeDelta;
            if (_fixedDimension == FixableDimension.Width)
                size.y = Math.Max(0, count.Item2 * (IconSlotSize.y + Spacing.y) - Spacing.y) + Padding.top + Padding.bottom;
            else
                size.x = Math.Max(0, count.Item1 * (IconSlotSize.x + Spacing.x) - Spacing.x) + Padding.left + Padding.right;
            RectTransform.sizeDelta = size;

            foreach (var pair in _iconSlots)
                PlaceIconSlot(pair.Key, pair.Value);
        }

        /// <summary>
        /// Gives every index a slot with a valid icon and updates it; an icon that no longer fits
        /// its index (or every icon, with repeat) goes back to the pool and is built again, and
        /// slots past the count go away.
        /// </summary>
        protected void UpdateContent(bool repeat = false)
        {
            int total = GetTotalIconCount();

            foreach (var index in _iconSlots.Keys.Where(index => index >= total).ToList())
                RemoveIconSlot(index);

            for (int index = 0; index < total; index++)
            {
                if (_iconSlots.TryGetValue(index, out var slot))
                {
                    if (repeat || !IsValidIcon(index))
                    {
                        slot.CleanUp();
                        slot.Init(CreateIcon(index, slot.transform));
                    }
                }
                else
                {
                    var go = new GameObject("IconSlot" + index, typeof(RectTransform));
                    slot = go.AddComponent<IconSlot>();
                    slot.RectTransform = go.GetComponent<RectTransform>();
                    slot.RectTransform.sizeDelta = IconSlotSize;
                    PlaceIconSlot(index, slot);
                    _iconSlots[index] = slot;
                    slot.Init(CreateIcon(index, slot.transform));
                }
                UpdateIcon(index);
            }
        }

        void RemoveIconSlot(int index)
        {
            var slot = _iconSlots[index];
            _iconSlots.Remove(index);
            if (slot.Icon != null)
                slot.CleanUp();
            Destroy(slot.gameObject);
        }

        /// <summary>
        /// Returns every icon to the pool and removes the slots.
        /// </summary>
        public virtual void CleanUp()
        {
            foreach (var index in _iconSlots.Keys.ToList())
                RemoveIconSlot(index);
        }
    }
}
