/*
 * Shows one monster card per id in a scrolling grid, and builds only the slots that are inside the
 * viewport. SetAllMonsterID sizes the content rect from the id count and from how many columns fit
 * the viewport. UpdateContent runs after either setter and from LateUpdate whenever the grid's
 * transform has moved. It works out the visible index range, sends slots and cards outside that
 * range back to two stacks, and places new slots inside it. Slots and cards are taken from those
 * stacks before any prefab is instantiated. Awake creates every collection, so it must run before
 * either setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.AlchemistHouse
{
    public class MonsterCardSlotGrid : UI.CollectBook.ItemCardSlotGrid
    {
        [SerializeField]
        public MonsterCardClickEvent MonsterCardClickEvent;

        /// <summary>
        /// Keyed by flat index into _allMonsterID, and holds only the slots that are currently
        /// visible.
        /// </summary>
        private Dictionary<int, MonsterCardSlot> _cells;
        private Stack<MonsterCardSlot> _monsterCardSlotPool;
        private Stack<MonsterCard> _monsterCardPool;
        private List<string> _allMonsterID;
        private List<string> _allSelectedMonsterID;

        #region MonoBehaviours
        private void Awake()
        {
            _cells = new Dictionary<int, MonsterCardSlot>();
            _monsterCardSlotPool = new Stack<MonsterCardSlot>();
            _monsterCardPool = new Stack<MonsterCard>();
            _allMonsterID = new List<string>();
            _allSelectedMonsterID = new List<string>();
        }

        private void OnEnable()
        {
            // Puts the grid back at its unscrolled position each time it is enabled.
            SlotGrid.transform.localPosition = Vector3.zero;
        }
        #endregion

        public Dictionary<int, MonsterCardSlot> GetCells()
        {
            return _cells;
        }

        public void SetAllMonsterID(List<string> allMonsterID)
        {
            _allMonsterID = allMonsterID;
            UpdateContentSize();
            UpdateContent();
        }

        public void SetAllSelectedMonsterID(List<string> allSelectedMonsterID)
        {
            _allSelectedMonsterID = allSelectedMonsterID;
            UpdateContent();
        }

        public void LateUpdate()
        {
            // Unity sets hasChanged when the transform moves, for example when scrolling. The flag
            // is cleared here so the layout is only recomputed on frames where it actually
            // changed.
            if (!transform.hasChanged)
            {
                return;
            }
            transform.hasChanged = false;

            UpdateContent();
        }

        private void UpdateContentSize()
        {
            Vector3[] corners = new Vector3[4];
            Viewport.GetWorldCorners(corners);
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right in that order,
            // so these are the viewport's top-left and bottom-right corners in grid-local space.
            Vector3 localPos = transform.InverseTransformPoint(corners[1]);
            Vector3 localPos2 = transform.InverseTransformPoint(corners[3]);

            // Example: viewport width 500, padding 10+10, spacing 10, cell 100 gives
            // (500-20+10)/110 = 4 columns. With 9 ids that is 3 rows, a width of 4*110-10+20 =
            // 450, and a height of 3*110-10+20 = 340 when the vertical values match.
            int viewportCellXCount = Mathf.FloorToInt((Mathf.Abs(localPos.x - localPos2.x) - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x));
            int numberOfXIndex = Mathf.CeilToInt(_allMonsterID.Count / (float)viewportCellXCount);
            float width = viewportCellXCount * (CellSize.x + Spacing.x) - Spacing.x + Padding.left + Padding.right;//exclusive last content spacing
            float height = numberOfXIndex * (CellSize.y + Spacing.y) - Spacing.y + Padding.top + Padding.bottom;//exclusive last content spacing

            var rectTransform = RectTransform;
            // A top-centre anchor and pivot make the content grow downward from its top edge,
            // which the y maths in UpdateContent relies on.
            rectTransform.anchorMin = new Vector2(0.5f, 1.0f);
            rectTransform.anchorMax = new Vector2(0.5f, 1.0f);
            rectTransform.pivot = new Vector2(0.5f, 1.0f);
            rectTransform.sizeDelta = new Vector2(width, height);
        }

        private void UpdateContent()
        {
            Vector3[] corners = new Vector3[4];
            Viewport.GetWorldCorners(corners);
            RectTransform gridRect = this.RectTransform;
            Vector3 localPos = transform.InverseTransformPoint(corners[1]);
            Vector3 localPos2 = transform.InverseTransformPoint(corners[3]);

            int viewportCellXCount = Mathf.Max(1, Mathf.FloorToInt((Mathf.Abs(localPos.x - localPos2.x) - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x)));
            Mathf.CeilToInt(_allMonsterID.Count / viewportCellXCount);
            // The top corner's local y becomes more negative as the grid scrolls, and positive
            // values clamp to row 0. Example: top at -230 with top padding 10 gives floor(220/110)
            // = 2, and bottom at -560 gives ceil(550/110) = 5, so rows 2 to 4 are visible.
            int yStartIndex = Mathf.FloorToInt(Mathf.Abs((localPos.y + Padding.top > 0 ? 0 : localPos.y + Padding.top) / (CellSize.y + Spacing.y)));
            int yEndIndex = Mathf.CeilToInt(Mathf.Abs((localPos2.y + Padding.top > 0 ? 0 : localPos2.y + Padding.top) / (CellSize.y + Spacing.y)));

            int startIndex = viewportCellXCount * yStartIndex;
            // Clamped to the last id, so a partly filled final row does not index past the list.
            int endIndex = Mathf.Min(viewportCellXCount * yEndIndex - 1, _allMonsterID.Count - 1);

            // The keys are copied first, because removing entries while enumerating the dictionary
            // itself would throw.
            foreach (var i in _cells.Keys.ToArray())
            {
                if (i < startIndex || endIndex < i)
                {
                    var monsterCard = _cells[i].GetMonsterCard();
                    if (monsterCard != null)
                    {
                        _cells[i].UnsetMonsterCard();
                        ReturnMonsterCard(monsterCard);
                    }
                    ReturnMonsterCardSlot(_cells[i]);
                    _cells.Remove(i);
                }
            }

            for (int i = startIndex; i <= endIndex; ++i)
            {
                if (_cells.ContainsKey(i))
                {
                    var monsterCard = _cells[i].GetMonsterCard();
                    // A reused slot whose card shows a different id (after the id list was
                    // replaced) is emptied here, and the fill pass below refills it.
                    if (monsterCard != null && !monsterCard.GetMonsterID().Equals(_allMonsterID[i]))
                    {
                        _cells[i].UnsetMonsterCard();
                        ReturnMonsterCard(monsterCard);
                    }
                }
                else
                {
                    int xIndex = i % viewportCellXCount;
                    float left = Padding.left + xIndex * CellSize.x + xIndex * Spacing.x;
                    int yIndex = Mathf.FloorToInt(i / viewportCellXCount);
                    float top = Padding.top + yIndex * CellSize.y + yIndex * Spacing.y;

                    MonsterCardSlot MonsterCardSlot = GetMonsterCardSlot();
                    Vector2 beginCellPivot = MonsterCardSlot.RectTransform.pivot;

                    // Positions are measured from the grid's pivot. Example: column 1, cell 100,
                    // spacing 10, padding 10, width 450, slot pivot 0.5: left = 120, so x =
                    // 120+50-430*0.5-10 = -55, which is the slot's centre relative to the grid's
                    // centre.
                    MonsterCardSlot.transform.localPosition = new Vector3(
                        left + CellSize.x * beginCellPivot.x - (gridRect.sizeDelta.x - (Padding.left + Padding.right)) * gridRect.pivot.x - Padding.left,
                        -top - CellSize.y * (1 - beginCellPivot.y),
                        0);

                    _cells[i] = MonsterCardSlot;
                }
            }

            // This separate pass fills both the slots created above and the slots emptied by the
            // id check.
            for (int i = startIndex; i <= endIndex; ++i)
            {
                if (_cells[i].GetMonsterCard() == null)
                {
                    var monsterCard = GetMonsterCard(_allMonsterID[i]);
                    _cells[i].SetMonsterCard(monsterCard);
                }
            }
            // Every visible slot gets its selection mark and scale refreshed, which is why
            // SetAllSelectedMonsterID only needs UpdateContent. Each lookup is a linear search of
            // the selected ids.
            for (int i = startIndex; i <= endIndex; ++i)
            {
                var monsterCardSlot = _cells[i];
                var monsterID = monsterCardSlot.GetMonsterCard().GetMonsterID();
                monsterCardSlot.SetActiveSelectMarkPanel(_allSelectedMonsterID.Exists(id => id == monsterID));
                monsterCardSlot.SetSlotScale(ItemCardSlotScale);
            }
        }

        private MonsterCard GetMonsterCard(string monsterID)
        {
            MonsterCard monsterCard = null;
            if (_monsterCardPool.Count > 0)
            {
                monsterCard = _monsterCardPool.Pop();
                monsterCard.gameObject.SetActive(true);
            }
            else
            {
                monsterCard = new Meta.PrefabAsset(ItemCardPrefab, null).CreateInst(null, false).GetComponent<MonsterCard>();
            }

            monsterCard.Init(monsterID);
            // Every card handed out forwards its clicks through OnClickMonsterCardEvent to
            // MonsterCardClickEvent.
            monsterCard.ClickEvent.AddListener(OnClickMonsterCardEvent);
            return monsterCard;
        }

        protected void OnClickMonsterCardEvent(MonsterCard card)
        {
            MonsterCardClickEvent.Invoke(card);
        }

        private void ReturnMonsterCard(MonsterCard monsterCard)
        {
            // The card is cleaned up and hidden before it is pushed, so GetMonsterCard only has to
            // re-activate it and call Init.
            monsterCard.CleanUp();
            monsterCard.gameObject.SetActive(false);
            _monsterCardPool.Push(monsterCard);
        }

        private MonsterCardSlot GetMonsterCardSlot()
        {
            MonsterCardSlot MonsterCardSlot = null;
            if (_monsterCardSlotPool.Count > 0)
            {
                MonsterCardSlot = _monsterCardSlotPool.Pop();
                MonsterCardSlot.gameObject.SetActive(true);
            }
            else
            {
                // New slots are parented under SlotGrid, anchored top-left and sized to CellSize,
                // which matches the top-down offsets used in UpdateContent.
                MonsterCardSlot = new Meta.PrefabAsset(ItemCardSlotPrefab, null).CreateInst(SlotGrid, false).GetComponent<MonsterCardSlot>();
                var rect = MonsterCardSlot.GetComponent<RectTransform>();
                rect.anchorMin = new Vector2(0, 1.0f);
                rect.anchorMax = new Vector2(0, 1.0f);
                rect.sizeDelta = CellSize;
                MonsterCardSlot.SetSlotScale(ItemCardSlotScale);
            }
            return MonsterCardSlot;
        }

        private void ReturnMonsterCardSlot(MonsterCardSlot MonsterCardSlot)
        {
            MonsterCardSlot.CleanUp();
            MonsterCardSlot.gameObject.SetActive(false);
            _monsterCardSlotPool.Push(MonsterCardSlot);
        }
    }
}
