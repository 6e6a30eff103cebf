/*
 * Shows a story book's chapters as a vertically scrolling list and keeps only the rows that
 * overlap the viewport alive. Init(storyBookID) stores the book, sizes the content rect to fit
 * every chapter, then builds the visible rows. LateUpdate rebuilds the visible range whenever the
 * content rect has moved, for example by scrolling. Rows leaving the range are deactivated and
 * pushed onto a pool that later rows reuse, and the parameterless Init returns every live row to
 * that pool and scrolls back to the top.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.VillageLibrary
{
    public class OpenStoryBookEventArgs : EventArgs
    {
        public string StoryBookID;
    }

    public class OpenedStoryBook : MonoBehaviour
    {
        /// <summary>
        /// 내부 스크롤이 일어나는 영역의 RectTransform (내부 스크롤이 일어나더라도 본 오브젝트는 표시되지 않는다)
        /// </summary>
        public RectTransform ContentViewport;

        /// <summary>
        /// 행 1개가 스크롤 단위이기 때문에 행의 크기를 참조한다
        /// </summary>
        public RectTransform ContentRectTransform;

        /// <summary>
        /// ContentViewport와 ContentRect의 경계 사이의 카드의 간격
        /// </summary>
        public RectOffset Padding;

        /// <summary>
        /// 수퍼카드 1개의 크기 (위치에 따른 다른 수퍼카드와 차이 발생 시 수정 필요)
        /// </summary>
        public Vector2 RowSize;

        /// <summary>
        /// 행 간 간격
        /// </summary>
        public float Gap;

        protected string _storyBookID;
        public GameObject TUTO_ABOUT_BENCH_DECK_4_FirstHelpText;

        public void Init()
        {
            ContentRectTransform.localPosition = new Vector3(0, 0, 0);
            // Every live row goes back to the pool first, and the list is cleared only after the
            // loop, because removing items inside a foreach over the same list would throw.
            foreach (var item in _allStoryBookChapterRow)
            {
                ReturnStoryBookChapterRow(item);
            }
            _allStoryBookChapterRow.Clear();
        }

        public void Init(string storyBookID)
        {
            _storyBookID = storyBookID;

            // The content is sized and re-anchored first, so that the visible range computed next
            // is measured from the content's top edge.
            UpdateContentSize();
            UpdateContent();
        }

        protected Stack<StoryBookChapterRow> _storyBookChapterRowPool = new Stack<StoryBookChapterRow>();
        protected List<StoryBookChapterRow> _allStoryBookChapterRow = new List<StoryBookChapterRow>();

        public void LateUpdate()
        {
            if (!ContentRectTransform.hasChanged)
            {
                return;
            }
            // Clearing the flag means only a later movement of the content triggers another
            // rebuild.
            ContentRectTransform.hasChanged = false;
            UpdateContent();
        }

        protected StoryBookChapterRow GetStoryBookChapterRow()
        {
            if (_storyBookChapterRowPool.Count > 0)
            {
                var item = _storyBookChapterRowPool.Pop();
                // A pooled row is re-initialised and reactivated; only an empty pool costs a new
                // prefab instance, parented under the content rect.
                item.Init();
                item.gameObject.SetActive(true);
                return item;
            }
            
            var go = Contexts.Meta.AssetService.LoadAssetPrefabUI("VillageLibrary/LibrarySubChapter").CreateInst(ContentRectTransform);
            return go.GetComponent<StoryBookChapterRow>();
        }

        protected void ReturnStoryBookChapterRow(StoryBookChapterRow row)
        {
            // This does not remove the row from _allStoryBookChapterRow, so the caller must do
            // that.
            row.gameObject.SetActive(false);
            _storyBookChapterRowPool.Push(row);
        }

        private void UpdateContentSize()
        {
            var max = Mathf.CeilToInt(Contexts.Meta.GD.Get<StoryBook>(_storyBookID).Chapters.Count);

            float deltaWidth = RowSize.x + Padding.left + Padding.right;
            // The height is chapter count times the row stride, minus the trailing gap, plus
            // vertical padding. For example, 3 chapters with RowSize.y 100, Gap 10 and 20 padding
            // top and bottom give 3*110-10+40 = 360.
            float deltaHeight = max * (RowSize.y + Gap) - Gap + Padding.top + Padding.bottom;

            RectTransform rtf = this.ContentRectTransform;
            // Because the anchors stretch horizontally, sizeDelta.x is added to the parent's
            // width. The top pivot puts local y = 0 at the content's top, with rows at negative y
            // below it.
            rtf.anchorMin = new Vector2(0f, 1f);
            rtf.anchorMax = new Vector2(1f, 1f);
            rtf.pivot = new Vector2(0.5f, 1f);
            rtf.sizeDelta = new Vector2(deltaWidth, deltaHeight);
        }
        private void UpdateContent()
        {
            if (String.IsNullOrEmpty(_storyBookID))
            {
                return;
            }

            var storyBook = Contexts.Meta.GD.Get<StoryBook>(_storyBookID);

            var corners = new Vector3[4];
            ContentViewport.GetWorldCorners(corners);
            // GetWorldCorners returns bottom-left, top-left, top-right, bottom-right, so index 1
            // and index 3 give the viewport's top and bottom in content space.
            var topLTPoint = ContentRectTransform.InverseTransformPoint(corners[1]);
            var botRBPoint = ContentRectTransform.InverseTransformPoint(corners[3]);

            float width = Mathf.Abs(topLTPoint.x - botRBPoint.x);
            int max = Mathf.CeilToInt(storyBook.Chapters.Count);
            // 로컬 영역에 걸리는 행의 범위
            int from = Mathf.FloorToInt(Mathf.Abs((Mathf.Min(topLTPoint.y, 0) + Padding.top)/ (RowSize.y + Gap)));
            int to = Mathf.CeilToInt(Mathf.Abs(Mathf.Min(botRBPoint.y, 0) / (RowSize.y + Gap)));

            // 바깥 카드 제거
            int f = from;
            int t = Mathf.Min(to - 1, storyBook.Chapters.Count - 1);

            // Walking backwards keeps RemoveAt from shifting entries that have not been checked
            // yet.
            for (int i = _allStoryBookChapterRow.Count - 1; i >= 0; i--)
            {
                var row = _allStoryBookChapterRow[i];
                if ((row.ChapterIndex < f) || (t < row.ChapterIndex))
                {
                    ReturnStoryBookChapterRow(row);
                    _allStoryBookChapterRow.RemoveAt(i);
                }
            }

            for (int i = f; i <= t; ++i)
            {
                // 안보이던 것을 보이게 그리기
                if (_allStoryBookChapterRow.Exists((item) => item.ChapterIndex == i) == false)
                {
                    var TheRowSize = RowSize;
                    var rowNo = Mathf.FloorToInt(i);

                    var y = Padding.top + rowNo * RowSize.y + rowNo * Gap;

                    var row = GetStoryBookChapterRow();

                    row.Init(storyBook.id, i);

                    var pivot = row.RectTransform.pivot;
                    // Subtracting RowSize.y*(1-pivot.y) puts the row's top edge at -y whatever its
                    // pivot is. With pivot 0.5 the centre lands 50 units below the top of a row
                    // 100 high.
                    row.transform.localPosition = new Vector3(0, -y - RowSize.y * (1 - pivot.y), 0);
                    _allStoryBookChapterRow.Add(row);
                }
            }
        }
    }
}
