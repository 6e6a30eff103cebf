/*
 * Virtualized scrolling grid of gear cards. The content is sized for every gear id, but slots and
 * cards exist only for rows overlapping the viewport. SetAllGearEid resizes the content and
 * refreshes, SetAllSelectedGearEid only refreshes, and LateUpdate refreshes whenever this
 * transform has moved, as during scrolling. Each refresh keeps slots already showing a visible
 * gear, returns the rest to two stacks of inactive objects, and fills the empty visible cells from
 * those stacks before creating new instances. Card clicks are forwarded through
 * GearCardClickEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Blacksmith
{

    [Serializable]
    public class GearCardClickEvent : UnityEvent<GearCard> { }

    public class GearCardSlotGrid : MonoBehaviour
    {
        public GameObject GearCardSlotPrefab;
        public GameObject GearCardPrefab;
        
        public RectTransform RectTransform;
        public RectTransform Viewport;
        public RectOffset Padding;
        public Vector2 CellSize;
        public Vector2 Spacing;

        public Transform SlotGrid;
        
        [SerializeField] private float _gearCardSlotScale;

        [SerializeField] public GearCardClickEvent GearCardClickEvent;

        /// <summary>
        /// Visible slots keyed by cell index, where cell = row * columns + column, following the
        /// order of _allGearEid.
        /// </summary>
        private Dictionary<int, GearCardSlot> _cells;
        private Stack<GearCardSlot> _gearCardSlotPool;
        private Stack<GearCard>     _gearCardPool;

        private List<int> _allGearEid;
        private List<int> _allSelectedGearEid;

        private void Awake()
        {
            _cells = new Dictionary<int, GearCardSlot>();
            _gearCardSlotPool = new Stack<GearCardSlot>();
            _gearCardPool = new Stack<GearCard>();
            _allGearEid = new List<int>();
            _allSelectedGearEid = new List<int>();
        }

        void OnDisable() // Reset position when disabled due to GameObject.SetActive(false)
        {
            ResetScrollPosition();            
        }

        public Dictionary<int, GearCardSlot> GetCells()
        {
            return _cells;
        }

        public void ResetScrollPosition()
        {
            RectTransform.localPosition = new Vector3(0, 0, 0);
        }

        public void SetAllGearEid(List<int> gearEids)
        {
            // The list is kept by reference, so later changes by the caller show up on the next
            // refresh.
            _allGearEid = gearEids;
            
            UpdateContentSize();
            UpdateContent();
        }
        
        public void SetAllSelectedGearEid(List<int> gearEids)
        {
            _allSelectedGearEid = gearEids;
            UpdateContent();
        }

        public void LateUpdate()
        {
            if(transform.hasChanged == false)
            {
                return;
            }

            transform.hasChanged = false;
            UpdateContent();
        }

        void UpdateContentSize()
        {
            var worldCorners = new Vector3[4];
            Viewport.GetWorldCorners(worldCorners);
            
            // Corners 1 and 3 are the viewport's top-left and bottom-right, converted into this
            // transform's local space so they can be compared with cell positions.
            var viewportTopLeft = this.transform.InverseTransformPoint(worldCorners[1]);
            var viewportBottomRight = this.transform.InverseTransformPoint(worldCorners[3]);
            
            // Columns that fit. Take a 500-wide viewport, 10+10 padding, 100-wide cells and 10
            // spacing: (500 - 20 + 10) / 110 = 4.45, floored to 4. The added spacing covers the
            // missing gap after the last column.
            var minColumn = Mathf.FloorToInt((Mathf.Abs(viewportTopLeft.x - viewportBottomRight.x) - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x));
            var maxRow = Mathf.CeilToInt((float)(_allGearEid.Count) / (float)minColumn);
            // Continuing with 10 gears: rows = ceil(10 / 4) = 3 and width = 4 * 110 - 10 + 20 =
            // 450. With 100-high cells, 10 spacing and 10+10 padding, height = 3 * 110 - 10 + 20 =
            // 340.
            var width = minColumn * (CellSize.x + Spacing.x) - Spacing.x + Padding.left + Padding.right;
            var height = maxRow * (CellSize.y + Spacing.y) - Spacing.y + Padding.top + Padding.bottom;
            
            var zRectTransform = RectTransform;
            // Top-centre anchor and pivot make the content grow downward. Cell y values are
            // therefore negative, and x is measured from the centre.
            zRectTransform.anchorMin = new Vector2(0.5f, 1);
            zRectTransform.anchorMax = new Vector2(0.5f, 1);
            zRectTransform.pivot = new Vector2(0.5f, 1);
            zRectTransform.sizeDelta = new Vector2(width, height);
        }

        void UpdateContent()
        {
            var worldCorners = new Vector3[4];
            Viewport.GetWorldCorners(worldCorners);
            
            var contentRectTransform = RectTransform;
            var viewportTopLeft = this.transform.InverseTransformPoint(worldCorners[1]);
            var viewportBottomRight = this.transform.InverseTransformPoint(worldCorners[3]);
            
            var minColumn = Mathf.FloorToInt((Mathf.Abs(viewportTopLeft.x - viewportBottomRight.x) - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x));
            var maxColumn = Mathf.CeilToInt(_allGearEid.Count / minColumn);
            
            // Visible rows come from the viewport edges in content space, where y is 0 at the top
            // and negative below; a positive edge counts as 0. With the top at -250, the bottom at
            // -700 and rows 110 apart, this gives rows floor(2.27) = 2 to ceil(6.36) = 7.
            int minRow = Mathf.FloorToInt(Mathf.Abs(viewportTopLeft.y > 0 ? 0 : viewportTopLeft.y) / (CellSize.y + Spacing.y));
            int maxRow = Mathf.CeilToInt(Mathf.Abs(viewportBottomRight.y > 0 ? 0 : viewportBottomRight.y) / (CellSize.y + Spacing.y));

            int minCell = minColumn * minRow;
            // With 4 columns that gives cells 8 through min(27, count - 1), so the last partial
            // row stops at the final gear.
            int maxCell = Math.Min(minColumn * maxRow - 1, _allGearEid.Count - 1);

            var updatedCells = new Dictionary<int, GearCardSlot>();

            for (var cell = minCell; cell <= maxCell; cell++)
            {
                var gearEid = _allGearEid[cell];
                // Searches every old slot for one already showing this gear, so a gear that moved
                // to another cell keeps its card.
                var cellEntry =
                    _cells.FirstOrDefault(entry =>
                        entry.Value.GetGearCard() != null && entry.Value.GetGearCard().GetGearEid() == gearEid);
                // The predicate dereferenced the matched slot, so a match is non-null and differs
                // from the default pair.
                if (cellEntry.Equals(default(KeyValuePair<int, GearCardSlot>)) == false)
                {
                    var x = cell % minColumn;
                    var posX = Padding.left + (x * CellSize.x) + (x * Spacing.x);
                    var y = Mathf.FloorToInt(cell / minColumn);
                    var posY = Padding.top + (y * CellSize.y) + (y * Spacing.y);

                    var targetCell = cellEntry.Value;
                    var targetPivot = targetCell.RectTransform.pivot;
                    // x is the cell's left edge plus the pivot share of its width, shifted by the
                    // content pivot share of the inner width. For column 1 with 100-wide cells,
                    // pivot 0.5, 10 spacing, 10 padding and 450 width: 120 + 50 - 215 - 10 = -55.
                    // y is the cell top below the padding, lowered by the pivot share of the cell
                    // height.
                    targetCell.transform.localPosition = new Vector3(posX + (CellSize.x * targetPivot.x) - ((contentRectTransform.sizeDelta.x - (Padding.left + Padding.right)) * contentRectTransform.pivot.x) - Padding.left , -posY - (CellSize.y * (1 - targetPivot.y)), 0);

                    updatedCells[cell] = targetCell;
                    // After this pass, _cells holds only slots whose gear is no longer in a
                    // visible cell.
                    _cells.Remove(cellEntry.Key);
                }
            }

            // UnsetGearCard runs first so the slot stops listening to the gear entity. Then the
            // card and the slot each go back to their pools.
            foreach (var entry in _cells)
            {
                var gearCard = entry.Value.GetGearCard();
                if (gearCard != null)
                {
                    entry.Value.UnsetGearCard();
                    ReturnGearCard(gearCard);
                }

                ReturnGearCardSlot(entry.Value);
            }

            _cells = updatedCells;
            
            // Fills visible cells that got no reused slot, using the same position formula.
            for (var cell = minCell; cell <= maxCell; cell++)
            {
                if (_cells.ContainsKey(cell))
                {
                    continue;
                }

                var x = cell % minColumn;
                var posX = Padding.left + ( x * CellSize.x ) + ( x * Spacing.x );
                var y = Mathf.FloorToInt(cell / minColumn);
                var posY = Padding.top + ( y * CellSize.y ) + ( y * Spacing.y );

                var cellGo = GetGearCardSlot();
                var cellPivot = cellGo.RectTransform.pivot;
                cellGo.transform.localPosition = new Vector3(posX + (CellSize.x * cellPivot.x) - ((contentRectTransform.sizeDelta.x - (Padding.left + Padding.right)) * contentRectTransform.pivot.x) - Padding.left, -posY - (CellSize.y * (1 - cellPivot.y)), 0);
                
                _cells[cell] = cellGo;
                
                var card = GetGearCard(Contexts.World.GetEntityWithId(_allGearEid[cell]));
                _cells[cell].SetGearCard(card);
                _cells[cell].SetSlotScale(_gearCardSlotScale);
            }

            // Marks are set on every visible cell, reused or new, because a pooled slot keeps its
            // previous mark state.
            for (var cell = minCell; cell <= maxCell; cell++)
            {
                var cellGo = _cells[cell];
                var cellId = cellGo.GetGearCard().GetGearEid();

                cellGo.SetActiveSelectMarkPanel(_allSelectedGearEid.Exists(eid => eid == cellId));
            }
        }
        
        /// <summary>
        /// Pops an inactive card from the pool if there is one, otherwise instantiates the prefab.
        /// Either way the card is bound to the entity id and its click is routed to
        /// OnClickGearCardEvent.
        /// </summary>
        private GearCard GetGearCard(WorldEntity worldEntity)
        {
            GearCard gearCard = null;
            if (_gearCardPool.Count > 0)
            {
                gearCard = _gearCardPool.Pop();
                gearCard.gameObject.SetActive(true);
            }
            else
            {
                var prefabAsset = new PrefabAsset(GearCardPrefab);
                var gameObject = prefabAsset.CreateInst();
                gearCard = gameObject.GetComponent<GearCard>();
            }
			
            gearCard.Init(worldEntity.id.Value);
            gearCard.ClickEvent.AddListener(OnClickGearCardEvent);

            return gearCard;
        }
        
        protected void OnClickGearCardEvent(GearCard card)
        {
            GearCardClickEvent.Invoke(card);
        }

        private void ReturnGearCard(GearCard gearCard)
        {
            gearCard.CleanUp();
            gearCard.gameObject.SetActive(false);
            _gearCardPool.Push(gearCard);
        }

        private GearCardSlot GetGearCardSlot()
        {
            GearCardSlot gearCardSlot = null;
            if (_gearCardSlotPool.Count > 0)
            {
                gearCardSlot = _gearCardSlotPool.Pop();
                gearCardSlot.gameObject.SetActive(true);
            }
            else
            {
                // Only newly created slots get parented under SlotGrid, anchored top-left, sized
                // to CellSize and scaled; pooled slots keep these settings.
                var prefabAsset = new PrefabAsset(GearCardSlotPrefab);
                var gameObject = prefabAsset.CreateInst(this.SlotGrid);
                gearCardSlot = gameObject.GetComponent<GearCardSlot>();
                
                var zRectTransform = gearCardSlot.GetComponent<RectTransform>();
                zRectTransform.anchorMin = new Vector2(0, 1);
                zRectTransform.anchorMax = new Vector2(0, 1);
                zRectTransform.sizeDelta = CellSize;
                gearCardSlot.SetSlotScale(_gearCardSlotScale);
            }
			
            return gearCardSlot;
        }
        
        private void ReturnGearCardSlot(GearCardSlot gearCardSlot)
        {
            gearCardSlot.CleanUp();
            gearCardSlot.gameObject.SetActive(false);
            _gearCardSlotPool.Push(gearCardSlot);
        }
    }
}
