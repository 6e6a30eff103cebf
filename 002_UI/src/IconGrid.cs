using System;
using System.Collections.Generic;
using Gameplay;
using UI.Icons;
using UI.IconSlots;
using UnityEngine;

namespace UI.IconGrids
{
    /// <summary>
    /// A grid of icons laid out in rows from the top left: one icon slot per index, each holding
    /// the icon that the grid type creates for it. UpdateContent keeps a slot's icon while it is
    /// still valid for its index and rebuilds it otherwise; slots past the total are cleaned up.
    /// </summary>
    public abstract class IconGrid : MonoBehaviour
    {
        public enum FixableDimension
        {
            Width,
            Height,
        }

        public RectOffset Padding = new RectOffset();
        public Vector2 IconSlotSize = new Vector2(100f, 100f);
        public Vector2 Spacing = Vector2.zero;
        /// <summary>With a fixed height, the number of rows; with a fixed width it follows from the width.</summary>
        public int FixedRowCount = 1;
        public bool FillEmptyIconSlot = true;
        public IconSlot IconSlotPrefab;
        public IconHoldEvent IconHoldEvent = new IconHoldEvent();

        protected FixableDimension _fixedDimension = FixableDimension.Width;
        protected bool _isIconHoldEventTriggerEnabled;
        protected Dictionary<int, IconSlot> _iconSlots = new Dictionary<int, IconSlot>();

        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
        }

        public Dictionary<int, IconSlot> GetIconSlots()
        {
            return _iconSlots;
        }

        public void SetIconHoldEventTriggerEnabled(bool enabled)
        {
            _isIconHoldEventTriggerEnabled = enabled;
        }

        protected abstract Icon CreateIcon(int index, Transform newParent);

        protected abstract int GetTotalIconCount();

        protected abstract bool IsValidIcon(int index);

        protected abstract void UpdateIcon(int index);

        /// <summary>
        /// Columns and rows for the current total: with a fixed width, as many columns as fit in
        /// it (at least one); with a fixed height, FixedRowCount rows.
        /// </summary>
        protected Tuple<int, int> GetIconSlotCount()
        {
            int total = Math.Max(GetTotalIconCount(), 1);
            if (_fixedDimension == FixableDimension.Width)
            {
                float innerWidth = RectTransform.sizeDelta.x - Padding.left - Padding.right + Spacing.x;
                int colCount = Math.Max(1, Mathf.FloorToInt(innerWidth / (IconSlotSize.x + Spacing.x)));
                colCount = Math.Min(colCount, total);
                return Tuple.Create(colCount, (total + colCount - 1) / colCount);
            }

            int rowCount = Math.Max(1, FixedRowCount);
            return Tuple.Create((total + rowCount - 1) / rowCount, rowCount);
        }

        /// <summary>
        /// The top-left corner of the slot at an index, in the grid's local space.
        /// </summary>
        protected Vector2 GetIconSlotLocalPosition(int iconIndex)
        {
            var iconSlotCount = GetIconSlotCount();
            int colIdx = iconIndex % iconSlotCount.Item1;
            int rowIdx = iconIndex / iconSlotCount.Item1;
            var rectTransform = RectTransform;
            float x = Padding.left + colIdx * (IconSlotSize.x + Spacing.x) - rectTransform.sizeDelta.x * rectTransform.pivot.x;
            float y = -(Padding.top + rowIdx * (IconSlotSize.y + Spacing.y)) + rectTransform.sizeDelta.y * (1f - rectTransform.pivot.y);
            return new Vector2(x, y);
        }

        /// <summary>
        /// Sizes the grid to hold every icon along the dimension that is not fixed.
        /// </summary>
        protected virtual void UpdateContentSize()
        {
            var iconSlotCount = GetIconSlotCount();
            var rectTransform = RectTransform;
            var size = rectTransform.sizeDelta;
            float width = iconSlotCount.Item1 * (IconSlotSize.x + Spacing.x) - Spacing.x + Padding.left + Padding.right;
            float height = iconSlotCount.Item2 * (IconSlotSize.y + Spacing.y) - Spacing.y + Padding.top + Padding.bottom;
            rectTransform.sizeDelta = _fixedDimension == FixableDimension.Width
                ? new Vector2(size.x, height)
                : new Vector2(width, size.y);

            foreach (var keyValuePair in _iconSlots)
            {
                PlaceIconSlot(keyValuePair.Key, keyValuePair.Value);
            }
        }

        protected virtual void PlaceIconSlot(int iconIndex, IIconSlot iconSlot)
        {
            iconSlot.GetIconSlotTF().SetParent(RectTransform, false);
            var position = GetIconSlotLocalPosition(iconIndex);
            var pivot = iconSlot.GetIconSlotRT() != null ? iconSlot.GetIconSlotRT().pivot : new Vector2(0.5f, 0.5f);
            iconSlot.GetIconSlotTF().localPosition = new Vector3(position.x + IconSlotSize.x * pivot.x,
                                                                 position.y - IconSlotSize.y * (1f - pivot.y), 0);
        }

        /// <summary>
        /// Brings the slots in line with the current total: an index whose icon is still valid
        /// only gets its icon updated, any other gets a new icon, and slots past the total go.
        /// </summary>
        protected virtual void UpdateContent()
        {
            int total = GetTotalIconCount();
            foreach (var index in new List<int>(_iconSlots.Keys))
            {
                if (index >= total)
                {
                    RemoveIconSlot(index);
                }
            }

            for (int index = 0; index < total; index++)
            {
                IconSlot iconSlot;
                if (_iconSlots.TryGetValue(index, out iconSlot) && iconSlot.Icon != null && IsValidIcon(index))
                {
                    UpdateIcon(index);
                    continue;
                }

                if (iconSlot == null)
                {
                    iconSlot = CreateIconSlot();
                    _iconSlots[index] = iconSlot;
                }
                else if (iconSlot.Icon != null)
                {
                    iconSlot.CleanUp();
                }

                PlaceIconSlot(index, iconSlot);
                iconSlot.Init(CreateIcon(index, iconSlot.transform));
                iconSlot.Icon.gameObject.SetActive(true); // the pool hands an icon under a parent back hidden
                UpdateIcon(index);
            }
        }

        private IconSlot CreateIconSlot()
        {
            if (IconSlotPrefab != null)
            {
                return Instantiate(IconSlotPrefab, RectTransform, false);
            }

            var slotObject = new GameObject("IconSlot");
            slotObject.transform.SetParent(RectTransform, false);
            var iconSlot = slotObject.AddComponent<IconSlot>();
            iconSlot.RectTransform = slotObject.GetComponent<RectTransform>() ?? slotObject.AddComponent<RectTransform>();
            return iconSlot;
        }

        private void RemoveIconSlot(int index)
        {
            var iconSlot = _iconSlots[index];
            _iconSlots.Remove(index);
            if (iconSlot == null)
            {
                return;
            }

            if (iconSlot.Icon != null)
            {
                iconSlot.CleanUp();
            }
            Destroy(iconSlot.gameObject);
        }

        /// <summary>
        /// Returns every icon to its pool and removes the slots.
        /// </summary>
        public virtual void CleanUp()
        {
            foreach (var index in new List<int>(_iconSlots.Keys))
            {
                RemoveIconSlot(index);
            }
        }

        protected virtual void OnDestroy()
        {
            CleanUp();
        }
    }
}
