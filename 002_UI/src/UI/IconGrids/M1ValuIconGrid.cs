/*
 * ValuIconGrid variant that sizes its rect from the slot grid and anchors it at the top centre.
 * When there is less than one full row of values, it centres that last row horizontally instead of
 * leaving it left-aligned.
 */
using UI.IconSlots;
using UnityEngine;

namespace UI.IconGrids
{
    public class M1ValuIconGrid : ValuIconGrid
    {
        protected override void UpdateContentSize()
        {
            var iconSlotCount = GetIconSlotCount();
            var colCount      = iconSlotCount.Item1;
            var rowCount      = iconSlotCount.Item2;

            // Slot widths plus the gaps between slots, with one spacing taken off and padding
            // added. For example, 3 columns of 100 with spacing 10 and padding 5 on each side give
            // 3×110 − 10 + 10 = 330.
            var width  = (colCount * (IconSlotSize.x + Spacing.x)) - Spacing.x + Padding.left + Padding.right;
            var height = (rowCount * (IconSlotSize.y + Spacing.y)) - Spacing.y + Padding.top + Padding.bottom;

            var rectTransform = RectTransform;
            rectTransform.sizeDelta = new Vector2(width, height);

            // Integer division: this is true only when there is at least one full row. With 2
            // values and 4 columns it gives 0, so the else branch turns FillEmptyIconSlot off. The
            // two branches differ only in that flag.
            if (_valuObjs.Count / iconSlotCount.Item1 > 0)
            {
                _fixedDimension          = FixableDimension.Width;
                FillEmptyIconSlot        = true;
                rectTransform.anchorMin  = new Vector2(0.5f, 1);
                rectTransform.anchorMax  = new Vector2(0.5f, 1);
                rectTransform.pivot      = new Vector2(0.5f, 1);
            }
            else
            {
                _fixedDimension           = FixableDimension.Width;
                FillEmptyIconSlot         = false;
                RectTransform.anchorMin = new Vector2(0.5f, 1);
                RectTransform.anchorMax = new Vector2(0.5f, 1);
                RectTransform.pivot     = new Vector2(0.5f, 1);
            }

            // Existing slots are placed again because the rect size and the fill mode may have
            // changed.
            foreach (var keyValuePair in _iconSlots)
            {
                this.PlaceIconSlot(keyValuePair.Key, keyValuePair.Value);
            }
        }

        protected override void PlaceIconSlot(int iconIndex, IIconSlot iconSlot)
        {
            iconSlot.GetIconSlotTF().SetParent(RectTransform, false);
            var iconSlotLocalPosition = GetIconSlotLocalPosition(iconIndex);
            var anchor                = iconSlot.GetIconSlotRT().pivot;
            // The default position shifts by the slot size times the slot's pivot, so the slot's
            // pivot lands on its grid cell origin.
            iconSlot.GetIconSlotTF().localPosition = new Vector3(iconSlotLocalPosition.x + IconSlotSize.x  * anchor.x, 
                                                                 iconSlotLocalPosition.y - IconSlotSize.y * anchor.y,
                                                                 0);

            var iconSlotCount = GetIconSlotCount();
            var colCount      = iconSlotCount.Item1; //한줄에 보여지는 슬롯 갯수
            var rowCount      = iconSlotCount.Item2; //줄갯수
            // For example, index 5 with 4 columns gives column 1, row 1.
            var colIdx        = iconIndex % colCount; //한줄에서 몇번째 슬롯
            var rowIdx        = Mathf.FloorToInt(iconIndex / colCount); //몇번째 줄

            var x = Padding.left + colIdx * IconSlotSize.x + colIdx * Spacing.x;
            var y = Padding.top  + rowIdx * IconSlotSize.y + rowIdx * Spacing.y;

            // On the last row, when empty slots are not filled, x is recomputed to centre the
            // icons left. Example with slot pivot 0.5 and the values above plus 4 columns: 2 icons
            // give blankWidth 220, width 440 and newPivotPosX 110, which place the icons at x −55
            // and 55, symmetric about the top-centre pivot.
            if (FillEmptyIconSlot == false && rowIdx == rowCount - 1)
            {
                var blankWidth =
                    (GetTotalIconCount() - rowIdx * colCount) * IconSlotSize.x + (GetTotalIconCount() - rowIdx * colCount - 1) * Spacing.x + Padding.left + Padding.right;
                var offset = (blankWidth * 0.5f);
                var newPivotPosX = (RectTransform.sizeDelta.x * 0.5f) - offset;
                iconSlot.GetIconSlotTF().localPosition = new Vector3(x + (IconSlotSize.x * anchor.x) - ((RectTransform.sizeDelta.x - (Padding.left + Padding.right)) * RectTransform.pivot.x) - Padding.left + newPivotPosX,  -y - (IconSlotSize.y * anchor.y), 0);
            }
        }

    }
}
