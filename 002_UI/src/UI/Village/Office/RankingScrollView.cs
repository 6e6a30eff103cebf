/*
 * Drives a virtualized, row-recycling vertical ranking list. Init stores the category, rank
 * entries and rank type, sets the content count and calls Refresh from the base class.
 * UpdateContent works out which row indices fall inside the viewport and returns rows that have
 * left it. It then takes a row from the pool for every visible index that has none and places it
 * at that index's offset below the content top.
 */
using System.Collections.Generic;
using FF.Res;
using UnityEngine;

namespace UI.Village.Office
{
    /// <summary>
    /// 스크롤뷰
    /// </summary>
    public class RankingScrollView : RankingListScroll
    {
        private string _category;
        private List<RankQueryRank.Rank> _ranks;
        private RankType _rankType;
        
        /// <summary>
        /// Sets every field before SetContentCount and Refresh, because the refresh can reach
        /// UpdateContent, which reads them. A null ranks list throws on the Count access.
        /// </summary>
        public void Init(string category, List<RankQueryRank.Rank> ranks, RankType rankType = RankType.Default)
        {
            _category = category;
            _ranks = ranks;
            _rankType = rankType;

            SetContentCount(_ranks.Count);
            Refresh();
        }

        protected override void UpdateContent()
        {
            if (_ranks == null) return;

            // GetWorldCorners fills the array in the order bottom-left, top-left, top-right,
            // bottom-right. Index 1 is therefore the viewport's top-left corner and index 3 its
            // bottom-right corner, both converted into content space below.
            var corners = new Vector3[4];
            ContentViewport.GetWorldCorners(corners);
            
            var localMin = ContentRectTransform.InverseTransformPoint(corners[1]);
            var localMax = ContentRectTransform.InverseTransformPoint(corners[3]);
            var localViewportHeight = Mathf.Abs(localMin.x - localMax.x);
            
            // Rows stack downward from the content top, so visible y values are negative and each
            // row takes RowSize.y + Gap. Example: RowSize.y 100, Gap 10, Padding.top 20, viewport
            // top at -250 gives floor(|-250 + 20| / 110) = 2.
            var minRowIndex = Mathf.FloorToInt((Mathf.Abs((localMin.y > 0 ? 0 : localMin.y) + Padding.top) / (RowSize.y + Gap)) );
            // Example with the same sizes and the viewport bottom at -800: ceil(800 / 110) = 8,
            // minus 1 gives 7. The result is then capped at the last content index.
            var maxRowIndex = Mathf.Min(Mathf.CeilToInt (Mathf.Abs(((localMax.y > 0 ? 0 : localMax.y)               ) / (RowSize.y + Gap)) ) - 1, _contentCount - 1); // 밑에서 1부터 카운팅하니까 마지막 row는 -1        
            
            // remove row.
            {
                // Walks backwards so RemoveAt does not shift entries that have not been checked
                // yet.
                for (var i = _viewingRows.Count - 1; i >= 0; i--)
                {
                    var row = _viewingRows[i];
                    if (row.RowIndex < minRowIndex || maxRowIndex < row.RowIndex)
                    {
                        ReturnRow(row);
                        _viewingRows.RemoveAt(i);
                    }
                }
            }
            
            // add row.
            {
                // Exists skips indices that already have a row, so a row that stays on screen is
                // neither rebuilt nor moved.
                for (var i = minRowIndex; i <= maxRowIndex; i++)
                {
                    // add.
                    var hasRow = _viewingRows.Exists(item => item.RowIndex == i) ;
                    if (hasRow == false)
                    {
                        // add new.
                        var rowSize = RowSize;
                        // Top edge of row i in content space is Padding.top plus i times (row
                        // height + gap). Example: i = 2 gives 20 + 200 + 20 = 240.
                        var localY = Padding.top + i * rowSize.y + i * Gap;
                        var row  = GetRow();
                        row.Init(_category, _ranks[i], i, false, _rankType);
                        var pivot = row.RectTransform.pivot;
                        // Shifts down by the part of the row above its pivot. Example: pivot.y 0.5
                        // and localY 240 put the row at -290, so its top edge sits at -240.
                        row.transform.localPosition = new Vector3(0, -localY - (rowSize.y * (1 - pivot.y)), 0);
                        _viewingRows.Add(row);
                    }
                }
            }
        }
    }
}
