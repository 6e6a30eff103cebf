/*
 * Builds a vertically scrolling list of story book chapter rows, creating rows only for the slots
 * inside the viewport. Start clears any live rows, then binds the "SB_AREA_PASS" book, which sizes
 * the content from its chapter count and fills the visible slots. Scrolling sets the content
 * transform's hasChanged flag, and LateUpdate uses that flag to recompute which slots are visible,
 * return off-screen rows to a pooled stack and place fresh ones. Chapters are ordered so the
 * chapter at the last reward number comes first, and a change to that number re-sorts and
 * re-places the rows.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Market
{
    public class LocalClearPassList : MonoBehaviour, IWorldAchieveLastRewardNoListener
    {
        public ScrollRect ScrollRect;
        public RectTransform ContentViewport;
        public RectTransform ContentRectTransform;

        public RectOffset Padding;
        /// <summary>
        /// RowSize.y plus Gap is the vertical stride from one row top to the next; RowSize.x plus
        /// the horizontal padding gives the content width.
        /// </summary>
        public Vector2 RowSize;
        public float Gap;

        /// <summary>
        /// Set by Init(string); OnDestroy uses it to unsubscribe from the same achievement entity.
        /// </summary>
        protected string _storyBookID;

        /// <summary>
        /// Inactive rows waiting for reuse; GetBeginnersQuestRow pops from here before it
        /// instantiates a new prefab.
        /// </summary>
        protected Stack<LocalClearPassRow> _beginnersQuestRowPool = new Stack<LocalClearPassRow>();
        /// <summary>
        /// Live rows keyed by their slot index in the sorted chapter order, not by their chapter
        /// index.
        /// </summary>
        protected Dictionary<int, LocalClearPassRow> _allStoryBookChapterRow = new Dictionary<int, LocalClearPassRow>();

        private void Start()
        {
            // Init() runs first so that any rows already present go back to the pool before the
            // book is bound.
            Init();
            Init("SB_AREA_PASS");
        }

        private void OnEnable()
        {
            // Stops leftover scroll inertia and moves the content back to its origin, so the list
            // reopens at the top.
            ScrollRect.StopMovement();
            ContentRectTransform.localPosition = Vector3.zero;
        }

        public void Init()
        {
            foreach (var row in _allStoryBookChapterRow)
            {
                ReturnBeginnersQuestRow(row.Value);
            }
            _allStoryBookChapterRow.Clear();
        }

        private void OnDestroy()
        {
            Contexts.World.GetAchieveCompleteEntity(_storyBookID).RemoveWorldAchieveLastRewardNoListener(this);
        }

        public void Init(string storyBookID)
        {
            _storyBookID = storyBookID;
            
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(_storyBookID);
            achiCompE.AddWorldAchieveLastRewardNoListener(this);
            UpdateContentSize();
            UpdateContent();
        }

        public void LateUpdate()
        {
            // Transform.hasChanged stays true until code clears it, so it is reset here before the
            // refresh; without the reset every frame would rebuild the visible rows.
            if (ContentRectTransform.hasChanged == false)
            { 
                return;
            }

            ContentRectTransform.hasChanged = false;
            UpdateContent();
        }

        protected LocalClearPassRow GetBeginnersQuestRow()
        {
            if (_beginnersQuestRowPool.Count > 0)
            {
                var res = _beginnersQuestRowPool.Pop();
                // A reused row is cleared with Init(), which drops its previous book listeners,
                // before it is shown again; returning a row to the pool does not clear it.
                res.Init();
                res.gameObject.SetActive(true);
                return res;
            }

            // With an empty pool, a new row is instantiated from the "LocalClearPassRow" prefab in
            // the "ui_market" bundle, under the content transform.
            return Contexts.Meta.AssetService.LoadAssetPrefab("ui_market", "LocalClearPassRow").CreateInst(ContentRectTransform).GetComponent<LocalClearPassRow>();
        }

        protected void ReturnBeginnersQuestRow(LocalClearPassRow row)
        {
            row.gameObject.SetActive(false);
            _beginnersQuestRowPool.Push(row);
        }

        void UpdateContentSize()
        {
            var storyBook = Contexts.Meta.GD.Get<StoryBook>(_storyBookID);

            int rowCount = Mathf.CeilToInt(storyBook.Chapters.Count);

            float width = RowSize.x + Padding.left + Padding.right;
            // Example: 5 chapters, RowSize.y 100, Gap 10 and vertical padding 20 + 20 give 5*110 -
            // 10 + 40 = 580; the gap after the last row is subtracted.
            float height = rowCount * (RowSize.y + Gap) - Gap + Padding.top + Padding.bottom;

            var rectTransform = ContentRectTransform;

            // Stretches the content across the viewport width and anchors and pivots it at the
            // top, so local y grows more negative further down the list.
            rectTransform.anchorMin = new Vector2(0f, 1f);
            rectTransform.anchorMax = new Vector2(1f, 1f);
            rectTransform.pivot = new Vector2(0.5f, 1f);
            rectTransform.sizeDelta = new Vector2(width, height);
        }

        void UpdateContent()
        {
            var storyBook = Contexts.Meta.GD.Get<StoryBook>(_storyBookID);
            var chapterIndexes = Enumerable.Range(0, storyBook.Chapters.Count).ToList();

            var achiCompE = Contexts.World.GetAchieveCompleteEntity(_storyBookID);
            // The chapter at the last reward number goes first, then the later chapters in
            // ascending order, then the earlier ones in ascending order. For example, 5 chapters
            // with last reward number 2 sort to [2, 3, 4, 0, 1].
            chapterIndexes.Sort((x, y) =>
            {
                var lastRewardNo = achiCompE.worldAchieveLastRewardNo.Value;
                if (x == lastRewardNo)
                {
                    return -1;
                }
                if (y == lastRewardNo)
                {
                    return 1;
                }
                if (x < lastRewardNo && y > lastRewardNo)
                {
                    return 1;
                }
                if (x > lastRewardNo && y < lastRewardNo)
                {
                    return -1;
                }
                return x.CompareTo(y);
            });

            Vector3[] corners = new Vector3[4];
            // The viewport corners are converted into the content's local space so the visible
            // band can be measured in row strides.
            ContentViewport.GetWorldCorners(corners);

            Vector3 localPoint0 = ContentRectTransform.InverseTransformPoint(corners[1]); // 좌상단
            Vector3 localPoint1 = ContentRectTransform.InverseTransformPoint(corners[3]); // 우하단

            //맨위 줄이 뷰포트 밖에 있을 경우 -로 들어옴
            int fromIndex = Mathf.FloorToInt(Mathf.Abs(((localPoint0.y > 0f ? 0f : localPoint0.y) + Padding.top) / (RowSize.y + Gap)));
            //맨아래 줄이 뷰포트 밖에 있을 경우 -로 들어옴
            int toIndex = Mathf.CeilToInt(Mathf.Abs((localPoint1.y > 0f ? 0f : localPoint1.y) / (RowSize.y + Gap)));

            // Example: RowSize.y 100, Gap 10, Padding.top 20, with the viewport top at local y
            // -250 and its bottom at -600. Then fromIndex = floor(|-250 + 20| / 110) = 2 and
            // toIndex = ceil(600 / 110) = 6, so slots 2 to 5 are visible.
            int beginIdx = fromIndex;
            // Clamping to the chapter count means slots past the last chapter are never filled.
            int endIdx = Mathf.Min(toIndex - 1, storyBook.Chapters.Count - 1);

            // ToList copies the keys so that entries can be removed while looping.
            foreach (var key in _allStoryBookChapterRow.Keys.ToList())
            {
                if (key < beginIdx || endIdx < key)
                {
                    ReturnBeginnersQuestRow(_allStoryBookChapterRow[key]);
                    _allStoryBookChapterRow.Remove(key);
                }
            }

            // Surviving rows are re-keyed by where their chapter now sits in the sorted order; a
            // row is moved only when that slot differs from its old key, which happens after the
            // sort order changes.
            var newDic = new Dictionary<int, LocalClearPassRow>();
            foreach (var item in _allStoryBookChapterRow)
            {
                var index = chapterIndexes.FindIndex((chapterIndex) => { return chapterIndex == item.Value.ChapterIndex; });
                newDic[index] = item.Value;
                if (index != item.Key)
                {
                    var height = RowSize.y;

                    // Worked example: Padding.top 20, RowSize.y 100, Gap 10, slot 2 and pivot.y
                    // 0.5 give posY 240 and anchored y -240 - 50 = -290, which is where the row's
                    // pivot goes.
                    float posY = Padding.top + index * RowSize.y + index * Gap;

                    float anchoredPosX;
                    float anchoredPosY;

                    Vector2 pivot = item.Value.RectTransform.pivot; // anchor is related to the rect transform's pivot. This assumes the anchors are the same.
                    anchoredPosX = 0;
                    anchoredPosY = -posY - height * (1 - pivot.y);

                    item.Value.transform.localPosition = new Vector3(anchoredPosX, anchoredPosY, 0f);
                }
            }
            _allStoryBookChapterRow = newDic;

            var curChapters = _allStoryBookChapterRow.Values.ToList();
            // Fills each visible slot whose sorted chapter is not already shown by a surviving
            // row.
            for (int i = beginIdx; i <= endIdx; i++)
            {
                if(curChapters.FindIndex((item) => { return item.ChapterIndex == chapterIndexes[i]; }) < 0)
                {
                    var height = RowSize.y;

                    int rowIndex = Mathf.FloorToInt(i);

                    float posY = Padding.top + rowIndex * RowSize.y + rowIndex * Gap;

                    float anchoredPosX;
                    float anchoredPosY;

                    var respectRow = GetBeginnersQuestRow();
                    respectRow.Init(storyBook.id, chapterIndexes[i]);
                    Vector2 pivot = respectRow.RectTransform.pivot; // anchor is related to the rect transform's pivot. This assumes the anchors are the same.
                    anchoredPosX = 0;
                    anchoredPosY = -posY - height * (1 - pivot.y);

                    respectRow.transform.localPosition = new Vector3(anchoredPosX, anchoredPosY, 0f);

                    // Keyed by slot i, the same way the re-keyed survivors are.
                    _allStoryBookChapterRow[i] = respectRow;
                }
            }
        }

        public void OnWorldAchieveLastRewardNo(WorldEntity entity, int value)
        {
            // A new last reward number changes the sort order, so the visible rows are re-keyed
            // and repositioned.
            UpdateContent();
        }
    }
}
