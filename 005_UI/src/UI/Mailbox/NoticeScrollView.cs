/*
 * Shows the notices held in a ContOpenInst list, creating rows only for indexes inside the
 * viewport. Init stores the list and the shared helper, sets the count and calls Refresh. After
 * that, each content move runs UpdateContent. It returns rows outside the visible index range to
 * the pool and sets up rows for indexes that have just come into view.
 */
using FF.GameOpera.JsonObject;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using World.Message;

namespace UI.Mailbox
{
    public class NoticeScrollView : MailboxScroll
    {
        List<ContOpenInst> _contOpenInsts;
		MailInfoCreateHelper m_kMailInfoCreateHelper = null;

        public void Init(
            List<ContOpenInst> contOpenInsts,
            MailInfoCreateHelper kMailInfoCreateHelper)
        {
            _contOpenInsts = contOpenInsts;
            m_kMailInfoCreateHelper = kMailInfoCreateHelper;

            SetContentCount(_contOpenInsts.Count);
            Refresh();
        }

        protected override void UpdateContent()
        {
            // Before Init there is no list, so no rows are placed.
            if (_contOpenInsts == null)
            {
                return;
            }

            Vector3[] corners = new Vector3[4];
            ContentViewport.GetWorldCorners(corners);
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right. Index 1 is the
            // viewport's top-left and index 3 its bottom-right, both in content-local space.
            Vector3 bottomLeft = ContentRectTransform.InverseTransformPoint(corners[1]);
            Vector3 topRight = ContentRectTransform.InverseTransformPoint(corners[3]);

            float viewportWidth = Mathf.Abs(bottomLeft.x - topRight.x);

            // Example: row height 100, gap 10, padding top 5, viewport top at -225 gives |(-225 +
            // 5) / 110| = 2. With the bottom at -600, ceil(600 / 110) = 6, so toIndex is min(5,
            // count - 1).
            int topRowIndex = Mathf.FloorToInt(Mathf.Abs(((bottomLeft.y > 0.0f ? 0.0f : bottomLeft.y) + Padding.top) / (RowSize.y + Gap)));
            int bottomRowIndex = Mathf.CeilToInt(Mathf.Abs(((topRight.y > 0.0f ? 0.0f : topRight.y)) / (RowSize.y + Gap)));

            int fromIndex = topRowIndex;
            int toIndex = Mathf.Min(bottomRowIndex - 1, _contentCount - 1);

            // Walks backward so RemoveAt does not shift entries that have not been checked yet.
            for (int replaceRowIndex = _viewingRows.Count - 1; replaceRowIndex >= 0; replaceRowIndex--)
            {
                MailboxRow viewingRow = _viewingRows[replaceRowIndex];
                if (viewingRow.RowIndex < fromIndex || toIndex < viewingRow.RowIndex)
                {
                    _viewingRows.RemoveAt(replaceRowIndex);
                    ReturnRow(viewingRow);
                }
            }

            for (int rowIndex = fromIndex; rowIndex <= toIndex; rowIndex++)
            {
                // Rows already showing an index are kept, so they are not initialised again on
                // every scroll step.
                if (!_viewingRows.Exists(item => item.RowIndex == rowIndex))
                {
                    float contentSpacing = Padding.top + rowIndex * RowSize.y + rowIndex * Gap;
                    MailboxRow row = GetRow();
                    row.InitNotice(_contOpenInsts[rowIndex], rowIndex, m_kMailInfoCreateHelper);
                    Vector2 pivot = row.RectTransform.pivot;
                    // Offsets by the pivot so the row's top edge sits at -contentSpacing. For
                    // example, pivot y 0.5, index 2, height 100, gap 10, padding 5 gives -225 - 50
                    // = -275.
                    row.transform.localPosition = new Vector3(0.0f, -contentSpacing - RowSize.y * (1 - pivot.y), 0.0f);
                    _viewingRows.Add(row);
                }
            }
        }
    }
}
