/*
 * Base for a virtualised vertical list of MailboxRow objects: only rows in view exist, and rows
 * leaving view are cleared, hidden and pushed onto a pool. Subclasses set the item count, call
 * Refresh to recycle every visible row and resize the content, and override UpdateContent to place
 * rows. LateUpdate calls UpdateContent whenever the content transform has changed, which is how
 * scrolling drives row updates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Mailbox
{
    public class MailboxScroll : MonoBehaviour
    {
        public ScrollRect ScrollRect;

        public RectTransform ContentViewport;
        public RectTransform ContentRectTransform;

        public RectOffset Padding;
        public Vector2 RowSize;
        public float Gap;

        protected int _contentCount;

        /// <summary>
        /// Rows are reused last in, first out. A new prefab instance is created only when the pool
        /// is empty.
        /// </summary>
        protected Stack<MailboxRow> _rowPool = new Stack<MailboxRow>();
        protected List<MailboxRow> _viewingRows = new List<MailboxRow>();

        void OnEnable()
        {
            ScrollRect.StopMovement();
            // Re-enabling halts any scroll inertia and puts the content back at its top position.
            ContentRectTransform.localPosition = Vector3.zero;
        }

        public void LateUpdate()
        {
            if (!ContentRectTransform.hasChanged)
            {
                return;
            }
            // The flag is cleared before updating, so only a later change triggers the next
            // update.
            ContentRectTransform.hasChanged = false;
            UpdateContent();
        }

        protected void SetContentCount(int contentCount)
        {
            _contentCount = contentCount;
        }

        public IEnumerable<MailboxRow> GetRows()
        {
            return _viewingRows;
        }

        protected void Refresh()
        {
            foreach (var row in _viewingRows)
            {
                ReturnRow(row);
            }
            _viewingRows.Clear();

            UpdateContentSize();
            UpdateContent();
        }

        protected void ReturnRow(MailboxRow row)
        {
            row.ClearRow();
            row.gameObject.SetActive(false);
            _rowPool.Push(row);
        }

        protected MailboxRow GetRow()
        {
            if ( _rowPool.Count > 0 )
            {
                var row = _rowPool.Pop();
                row.gameObject.SetActive(true);
                return row;
            }

            // New rows are loaded from the ui_mailbox bundle and parented under the content
            // transform.
            return Contexts.Meta.AssetService.LoadAssetPrefab("ui_mailbox", "MailboxRow").CreateInst(ContentRectTransform).GetComponent<MailboxRow>();
        }

        void UpdateContentSize()
        {
            int maxContentRowCount = Mathf.CeilToInt(_contentCount);
            float width = RowSize.x + Padding.left + Padding.right;
            // Example: 3 rows of height 100, gap 10, padding 5 top and bottom gives 3 * 110 - 10 +
            // 10 = 330. With zero rows the height is Padding.top + Padding.bottom - Gap.
            float height = maxContentRowCount * (RowSize.y + Gap) - Gap + Padding.top + Padding.bottom;

            RectTransform contentRect = ContentRectTransform;
            // Anchored across the top with a top pivot, so the content grows downward and row y
            // positions are negative offsets from its top edge.
            contentRect.anchorMin = new Vector2(0.0f, 1.0f);
            contentRect.anchorMax = new Vector2(1.0f, 1.0f);
            contentRect.pivot = new Vector2(0.5f, 1.0f);
            contentRect.sizeDelta = new Vector2(width, height);
        }

        protected virtual void UpdateContent()
        {
        }

        /// <summary>
        /// Clears each visible row's contents but leaves them active and in the viewing list.
        /// </summary>
        public void ClearRow()
        {
            foreach (var row in _viewingRows)
            {
                row.ClearRow();
            }
        }
    }
}
