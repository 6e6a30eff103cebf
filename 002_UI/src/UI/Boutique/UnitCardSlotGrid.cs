/*
 * Shows a scrollable grid of unit cards and creates slot objects only for the rows the viewport
 * currently covers. Callers pass units in through SetUnitEntities. That call sizes the content
 * rect, sorts the id list by the chosen comparison chain and fills the visible range in
 * UpdateContent, and LateUpdate repeats the fill whenever the grid transform moves. Slots that
 * leave the range go back to a pool, and their cards go into a cache keyed by unit guid for reuse.
 * Mark lists such as the selected, joined or banned ids are kept as fields and applied to live
 * cells when set and to each newly filled cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UI.UnitCard;

namespace UI.Boutique
{
    /// <summary>
    /// 유닛 카드 슬롯들을 관리하는 그리드.
    /// 성능을 위해 가시 영역 외의 오브젝트는 비활성화 처리한다.
    /// </summary>
    public class UnitCardSlotGrid : MonoBehaviour, IWorldPartyUnitEidsListener, IWorldAnyUnitWillBeDestroyedListener
    {
        /// <summary>
        /// Handed to every slot in UpdateContent when a card is set into it; only SetPartyType
        /// changes it.
        /// </summary>
        private GameEnums.PartyType _partyType;

        /// <summary>
        /// RectTransform is resized by UpdateContentSize, and its sizeDelta and pivot feed the
        /// horizontal placement of each cell; Viewport's world corners decide which rows count as
        /// visible and how many columns fit.
        /// </summary>
        public RectTransform RectTransform;
        public RectTransform Viewport;
        /// <summary>
        /// Added around the cell block both in the content size and in every cell's position.
        /// </summary>
        public RectOffset Padding;

        /// <summary>
        /// One column takes CellSize.x + Spacing.x and one row CellSize.y + Spacing.y, with no
        /// spacing after the last column or row.
        /// </summary>
        public Vector2 CellSize;
        public Vector2 Spacing;

        /// <summary>
        /// Copied only into newly created cards; cards taken from the cache keep the value they
        /// were created with.
        /// </summary>
        public float HoldTime = 0.5f;

        /// <summary>
        /// Parent of new slot instances and the transform that ResetScrollPosition and
        /// FocusUnitCard move.
        /// </summary>
        public Transform SlotGrid;

        /// <summary>
        /// Applied to new slots, to every visible slot by SetUnitCardSlotScale, and again whenever
        /// a slot receives a card.
        /// </summary>
        [SerializeField]
        private float _unitCardSlotScale;

        //Events
        [SerializeField]
        public UnitCardClickEvent  UnitCardClickEvent;
        [SerializeField]
        public UnitCardHoldEvent   UnitCardHoldEvent;
        [SerializeField]
        public UnitCardPointerUpEvent UnitCardPointerUpEvent;
        [SerializeField]
        public UnitCardBeginDragEvent UnitCardBeginDragEvent;
        [SerializeField]
        public UnitCardSlotClickEvent UnitCardSlotClickEvent;
        [SerializeField]
        public UnitCardSettedEvent UnitCardSettedEvent;

        /// <summary>
        /// Prefab handles loaded on first use by GetUnitCardSlotPrefab and GetUnitCardPrefab and
        /// kept afterwards.
        /// </summary>
        private PrefabAsset _pfUnitCardSlot;
        private PrefabAsset _pfUnitCard;

        /// <summary>
        /// Inactive slots awaiting reuse; taken from and added to the end, so the most recently
        /// returned slot is used first.
        /// </summary>
        private List<UnitCardSlot> _unitCardSlotPool;
        /// <summary>
        /// Inactive cards keyed by worldUnitGuid; a card is removed from here when handed out, so
        /// it is never both cached and in a cell.
        /// </summary>
        private Dictionary<string, UnitCard.UnitCard> _unitCardCache;

        // the cells that are necessary to show
        private Dictionary<int, UnitCardSlot> _cells = new Dictionary<int, UnitCardSlot>();
        private List<UnitCardSlot> _unitCardSlots;
        /// <summary>
        /// _sortType picks the chain from _sortComparisons; _sortOrderType is read only by
        /// CompareUnitAcquireTime.
        /// </summary>
        private SortType _sortType;
        private SortOrderType _sortOrderType;

        /// <summary>
        /// Display order of the units; every key of _cells is a position in this list, and Sort
        /// rewrites it.
        /// </summary>
        private List<int> _unitEids;
        /// <summary>
        /// The mark lists are stored by reference as passed in, so SelectUnit, DeselectUnit and
        /// BannUnit change the caller's own list objects.
        /// </summary>
        private List<int> _selectedUnitEids;
        private List<int> _joinedUnitEids;
        private List<int> _defenseUnitEids;
        private List<int> _unselectableUnitEids;
        private List<int> _ascendableUnitEids;
        private List<int> _bannedUnitEids;

        private bool _showHashtagPointBonusTag;
        private bool _showPartyJoinedIconCheckMark;
        private bool _isActivePartyJoinedListener;
        private bool _isBadgeDotEnabled;

        /// <summary>
        /// When false, Sort returns at once and _unitEids keeps the order the entities were handed
        /// in.
        /// </summary>
        public bool sortAvailable = true;

        /// <summary>
        /// A SortType without an entry here makes Sort throw on lookup; IsAvailableSortType lets
        /// callers check first.
        /// </summary>
        private Dictionary<SortType, Comparison<WorldEntity>> _sortComparisons;

        /// <summary>
        /// When null, hashtag tags on slots are left untouched both when toggled and when a card is
        /// placed.
        /// </summary>
        public Func<WorldEntity, bool> IsHashtagBonusUnit;
        
        /// <summary>
        /// Runs first in every sort chain, so it must be non-null whenever Sort runs; Awake gives
        /// it a default that separates joined from non-joined units.
        /// </summary>
        public Func<WorldEntity, WorldEntity, int> CustomPreSortComparisonFunc;
        
        private Func<WorldEntity, bool> _newTagActivationCaseFunc = (e) => e.worldConfNewAdded.Value;
        private Func<WorldEntity, bool> _newGearTagActivationCaseFunc = (e) => false;

        /// <summary>
        /// Eids of units with worldConfNewAdded set that were placed into a visible cell since the
        /// last ClearShownNewUnitEids.
        /// </summary>
        private HashSet<int> _shownNewUnitEids = new HashSet<int>();

        /// <summary>
        /// Set by the destroy listener and consumed once in Update, so several removals in one
        /// frame cause a single rebuild.
        /// </summary>
        private bool _unitRemoved;
        /// <summary>
        /// Decides whether the default pre-sort comparison puts joined units before or after the
        /// rest.
        /// </summary>
        public bool IsInBoutiqueInven = false;
        
        public void SetNewTagActivationCaseFunc(Func<WorldEntity, bool> func)
        {
            this._newTagActivationCaseFunc = func;
        }

        public void SetNewGearTagActivationCaseFunc(Func<WorldEntity, bool> func)
        {
            _newGearTagActivationCaseFunc = func;
        }

        /// <summary>
        /// Creates every list and the sort chains here so the setters, Sort and UpdateContent find
        /// them non-null.
        /// </summary>
        void Awake()
        {
            _unitEids = new List<int>();
            _selectedUnitEids = new List<int>();
            _joinedUnitEids = new List<int>();
            _defenseUnitEids = new List<int>();
            _unselectableUnitEids = new List<int>();
            _ascendableUnitEids = new List<int>();
            _bannedUnitEids = new List<int>();

            _unitCardSlotPool = new List<UnitCardSlot>();
            _unitCardCache = new Dictionary<string, UnitCard.UnitCard>();

            _unitCardSlots = new List<UnitCardSlot>();
            _sortType = SortType.AcquireTime;
            _sortOrderType = SortOrderType.Ascend;
            _showHashtagPointBonusTag = false;
            _showPartyJoinedIconCheckMark = false;
            _isActivePartyJoinedListener = false;

            // Each chain tries its comparisons in order and stops at the first non-zero result;
            // under Level, for example, two units with equal follow level fall through to default
            // power, then grade, name and acquire time.
            _sortComparisons = new Dictionary<SortType, Comparison<WorldEntity>>()
            {
                [SortType.Power] = (x, y) =>
                {
                    // Despite its key, this chain ranks by grade before default power, is the only
                    // one using region and family, and ends on name with no acquire-time step.
                    int result = CustomPreSortComparisonFunc(x, y);
                    if (result == 0)
                        result = CompareUnitGrade(x, y);
                    if (result == 0)
                        result = CompareUnitDefaultPower(x, y);
                    if (result == 0)
                        result = CompareUnitFollowLevel(x, y);
                    if (result == 0)
                        result = CompareUnitRegion(x, y);
                    if (result == 0)
                        result = CompareUnitFamily(x, y);
                    if (result == 0)
                        result = CompareUnitName(x, y);
                    return result;
                },
                [SortType.Level] = (x, y) =>
                {
                    int result = CustomPreSortComparisonFunc(x, y);
                    if (result == 0)
                        result = CompareUnitFollowLevel(x, y);
                    if (result == 0)
                        result = CompareUnitDefaultPower(x, y);
                    if (result == 0)
                        result = CompareUnitGrade(x, y);
                    if (result == 0)
                        result = CompareUnitName(x, y);
                    if (result == 0)
                        result = CompareUnitAcquireTime(x, y);
                    return result;
                },
                [SortType.Grade] = (x, y) =>
                {
                    int result = CustomPreSortComparisonFunc(x, y);
                    if (result == 0)
                        result = CompareUnitGrade(x, y);
                    if (result == 0)
                        result = CompareUnitDefaultPower(x, y);
                    if (result == 0)
                        result = CompareUnitFollowLevel(x, y);
                    if (result == 0)
                        result = CompareUnitName(x, y);
                    if (result == 0)
                        result = CompareUnitAcquireTime(x, y);
                    return result;
                },
                [SortType.Name] = (x, y) =>
                {
                    int result = CustomPreSortComparisonFunc(x, y);
                    if (result == 0)
                        result = CompareUnitName(x, y);
                    if (result == 0)
                        result = CompareUnitDefaultPower(x, y);
                    if (result == 0)
                        result = CompareUnitFollowLevel(x, y);
                    if (result == 0)
                        result = CompareUnitGrade(x, y);
                    if (result == 0)
                        result = CompareUnitAcquireTime(x, y);
                    return result;
                },
                [SortType.AcquireTime] = (x, y) =>
                {
                    // In this chain the first criterion after the pre-sort follows _sortOrderType;
                    // the later tie-breakers keep a fixed direction.
                    int result = CustomPreSortComparisonFunc(x, y);
                    if (result == 0)
                        result = CompareUnitAcquireTime(x, y);
                    if (result == 0)
                        result = CompareUnitDefaultPower(x, y);
                    if (result == 0)
                        result = CompareUnitFollowLevel(x, y);
                    if (result == 0)
                        result = CompareUnitGrade(x, y);
                    if (result == 0)
                        result = CompareUnitName(x, y);
                    return result;
                }
            };
            
            // Assigned after the dictionary because the chains read this field when they run, not
            // when they are built. With IsInBoutiqueInven true, a joined unit compares as -1
            // against a non-joined one and so sorts first; otherwise joined units sort after the
            // rest.
            CustomPreSortComparisonFunc = (x, y) => {
                var jointUnitEidsContainsX = _joinedUnitEids.Contains(x.id.Value);
                var jointUnitEidsContainsY = _joinedUnitEids.Contains(y.id.Value);
                if (jointUnitEidsContainsX && !jointUnitEidsContainsY)
                    return IsInBoutiqueInven ? -1 : 1;
                else if (!jointUnitEidsContainsX && jointUnitEidsContainsY)
                    return IsInBoutiqueInven ? 1 : -1;
                else
                    return 0;
            };
        }

        /// <summary>
        /// Loads the slot prefab through the asset service on the first call and returns the same
        /// handle afterwards.
        /// </summary>
        private PrefabAsset GetUnitCardSlotPrefab()
        {
            if (null == _pfUnitCardSlot)
            {
                _pfUnitCardSlot = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainScreen/Boutique/UnitCardSlot");
            }
            return _pfUnitCardSlot;
        }

        /// <summary>
        /// Same lazy load for the card prefab, from its own bundle and name.
        /// </summary>
        private PrefabAsset GetUnitCardPrefab()
        {
            if (null == _pfUnitCard)
            {
                _pfUnitCard = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
            }
            return _pfUnitCard;
        }

        /// <summary>
        /// Subscribes to unit-destruction notices; OnDestroy removes the subscription.
        /// </summary>
        void Start()
        {
            // Register WorldAnyUnitWillBeDestroyedEvent
            Contexts.World.worldListenerUIEntity.AddWorldAnyUnitWillBeDestroyedListener(this);
        }

        /// <summary>
        /// Returns the live set rather than a copy, so later placements and ClearShownNewUnitEids
        /// are visible to callers still holding it.
        /// </summary>
        public IEnumerable<int> GetShownNewUnitEids()
        {
            return _shownNewUnitEids;
        }

        public void ClearShownNewUnitEids()
        {
            _shownNewUnitEids.Clear();
        }

        /**
         * Scroll위치를 데이터 변경시 원점으로 리셋.
         */
        public void ResetScrollPosition()
        {
            // Only the position is reset; the visible cells are rebuilt the next time
            // UpdateContent runs.
            this.SlotGrid.transform.localPosition = Vector3.zero;
        }

        void OnDestroy()
        {
            // Drops any party listeners registered through SetShowPartyJoinedIconCheckMark before
            // removing the destroy listener.
            SetActivePartyJoinedListener(false);
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyUnitWillBeDestroyedListener(this, true);
        }

        public bool IsAvailableSortType(SortType sortType)
        {
            // True for the keys set in Awake: Power, Level, Grade, Name and AcquireTime.
            return _sortComparisons.ContainsKey(sortType);
        }

        /// <summary>
        /// Returns the live map from index in _unitEids to slot, which holds only cells in the
        /// current visible range, so after a re-sort a cell's card may belong to another unit until
        /// UpdateContent swaps it.
        /// </summary>
        public Dictionary<int, UnitCardSlot> GetCells()
        {
            return _cells;
        }

        public void SetJoinedUnit(List<int> eids)
        {
            // Only visible cells are refreshed here, and cells placed later read the stored list.
            // _unitEids is not reordered, so the joined-first or joined-last grouping takes effect
            // at the next Sort.
            _joinedUnitEids = eids;

            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveJoinMark(_joinedUnitEids.Contains(we.id.Value));
            }
        }

        public void SetAscendableUnit(List<int> eids)
        {
            // Same pattern as SetJoinedUnit for the ascendable mark, which plays no part in
            // sorting.
            _ascendableUnitEids = eids;

            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveAscendableMark(_ascendableUnitEids.Contains(we.id.Value));
            }
        }

        public void SetDefenseUnit(List<int> eids)
        {
            // Same pattern for the defense mark.
            _defenseUnitEids = eids;

            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveDefenseUnitMark(_defenseUnitEids.Contains(we.id.Value));
            }
        }

        public void SetUnselectableUnit(List<int> eids)
        {
            // Same pattern for the unselectable mark.
            _unselectableUnitEids = eids;

            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveUnselectableMark(_unselectableUnitEids.Contains(we.id.Value));
            }
        }

        public void SetSelectedUnitEids(List<int> eids)
        {
            // Replaces the selected list and refreshes check marks on the visible cells.
            _selectedUnitEids = eids;
            this.UpdateCheckMark();
        }
        
        public void SetBannedUnitEids(List<int> eids)
        {
            _bannedUnitEids = eids;
            this.UpdateBannedMark();
        }
        
        /// <summary>
        /// Adds eid once; a repeated call returns without refreshing marks.
        /// </summary>
        public void BannUnit(int eid)
        {
            if (_bannedUnitEids.Contains(eid))
                return;

            _bannedUnitEids.Add(eid);
            this.UpdateBannedMark();
        }

        /// <summary>
        /// Ignores an eid already selected, so this method adds no duplicates; the list object
        /// given to SetSelectedUnitEids receives the entry.
        /// </summary>
        public void SelectUnit(int eid)
        {
            if (_selectedUnitEids.Contains(eid))
                return;

            _selectedUnitEids.Add(eid);
            this.UpdateCheckMark();
        }

        /// <summary>
        /// Does nothing when eid is not in the list; List.Remove drops only the first match.
        /// </summary>
        public void DeselectUnit(int eid)
        {
            if (!_selectedUnitEids.Contains(eid))
                return;

            _selectedUnitEids.Remove(eid);
            this.UpdateCheckMark();
        }

        /// <summary>
        /// Walks visible cells only and reads each slot's card entity, so it relies on every cell
        /// holding a card, which UpdateContent's last pass ensures.
        /// </summary>
        private void UpdateCheckMark()
        {
            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveCheckMark(_selectedUnitEids.Contains(we.id.Value));
            }
        }
        
        private void UpdateBannedMark()
        {
            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var we = slot.GetUnitCard().GetUnitEntity();
                slot.SetActiveBannedMark(_bannedUnitEids.Contains(we.id.Value));
            }
        }

        /// <summary>
        /// Stores the scale for slots placed later and applies it to all visible slots now.
        /// </summary>
        public void SetUnitCardSlotScale(float value)
        {
            _unitCardSlotScale = value;
            OnSetUnitCardSlotScale();
        }

        private void OnSetUnitCardSlotScale()
        {
            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                slot.SetSlotScale(_unitCardSlotScale);
            }
        }

        /// <summary>
        /// Re-sorts the id list and refreshes the visible cells; existing cells whose index now
        /// maps to another unit swap cards in UpdateContent.
        /// </summary>
        public void SetSortType(SortType sortType)
        {
            _sortType = sortType;
            this.OnSetSortType();
        }

        private void OnSetSortType()
        {
            this.Sort();
            this.UpdateContent();
        }

        /// <summary>
        /// Re-sorts with the same chain; only the acquire-time comparison reads the order type, so
        /// under other keys it matters only where that comparison is reached as a tie-break.
        /// </summary>
        public void SetSortOrderType(SortOrderType sortOrderType)
        {
            this._sortOrderType = sortOrderType;
            this.OnSetSortOrderType();
        }

        private void OnSetSortOrderType()
        {
            this.Sort();
            this.UpdateContent();
        }

        /// <summary>
        /// Returns the internal list in its current sorted order, not a copy.
        /// </summary>
        public List<int> GetUnitEids()
        {
            return this._unitEids;
        }

        /// <summary>
        /// Maps each eid to its entity, sorts the entities with the current chain and writes the
        /// ids back. List.Sort is not stable, so units tied on every step of a chain can change
        /// relative order between sorts.
        /// </summary>
        public void Sort()
        {
            if (sortAvailable == false)
                return;

            var entities = _unitEids.Select(eid => Contexts.World.GetEntityWithId(eid)).ToList();

            entities.Sort(_sortComparisons[_sortType]);

            _unitEids = entities.Select(e => e.id.Value).ToList();
        }

        public void SetPartyType(GameEnums.PartyType partyType)
        {
            _partyType = partyType;
        }

        /// <summary>
        /// Replaces the id list with the entities' ids and rebuilds the grid from it.
        /// </summary>
        public void SetUnitEntities(List<WorldEntity> unitEntities)
        {
            _unitEids = unitEntities.Select(e => e.id.Value).ToList();
            OnSetUnitEntities();
        }

        private void OnSetUnitEntities()
        {
            // The content size depends only on the count and viewport, so it can be set before
            // sorting; UpdateContent needs both the final size and the final order.
            this.UpdateContentSize();
            this.Sort();
            this.UpdateContent();
        }

        /// <summary>
        /// Example: 10 units in a 480 wide viewport with CellSize 100x120, Spacing 10 and padding
        /// 10 on every side give 4 columns and 3 rows, so width = 4*110 - 10 + 20 = 450 and height
        /// = 3*130 - 10 + 20 = 400.
        /// </summary>
        private void UpdateContentSize()
        {
            // RectTransform의 Height값을 구한다.
            int cellCountX = this.GetCellCountX();
            int cellCountY = this.GetCellCountY(cellCountX);
            float width = cellCountX * (CellSize.x + Spacing.x) - Spacing.x + Padding.left + Padding.right;
            float height = (cellCountY * (CellSize.y + Spacing.y) - Spacing.y + Padding.top + Padding.bottom);

            // Set RectTransform Size
            RectTransform rt = RectTransform;
            // Anchors and pivot at top center make the content grow downward from y = 0 and stay
            // horizontally centered; the cell x math in UpdateContent relies on this pivot.
            rt.anchorMin = new UnityEngine.Vector2(0.5f, 1);
            rt.anchorMax = new UnityEngine.Vector2(0.5f, 1);
            rt.pivot = new UnityEngine.Vector2(0.5f, 1);
            rt.sizeDelta = new UnityEngine.Vector2(width, height);
        }

        /// <summary>
        /// Reuses the last pooled slot when there is one; otherwise creates a slot under SlotGrid
        /// with top-left anchors and CellSize and subscribes its handlers only then, so a pooled
        /// slot is never subscribed twice.
        /// </summary>
        private UnitCardSlot GetUnitCardSlot()
        {
            UnitCardSlot slot = null;
            if (_unitCardSlotPool.Count > 0)
            {
                int lastIndex = _unitCardSlotPool.Count - 1;
                slot = _unitCardSlotPool[lastIndex];
                _unitCardSlotPool.RemoveAt(lastIndex);
                slot.gameObject.SetActive(true);
            }
            else
            {
                slot = GetUnitCardSlotPrefab().CreateInst(this.SlotGrid).GetComponent<UnitCardSlot>();
                RectTransform rt = slot.GetComponent<RectTransform>();
                rt.anchorMin = new Vector2(0, 1);
                rt.anchorMax = new Vector2(0, 1);
                rt.sizeDelta = this.CellSize;
                slot.SetSlotScale(_unitCardSlotScale);
                slot.UnitCardSlotClickEvent.AddListener(this.OnUnitCardSlotClickEvent);
                slot.UnitCardSettedEvent.AddListener(this.OnUnitCardSettedEvent);
            }
            return slot;
        }

        private void OnUnitCardSettedEvent(UnitCardSlot slot)
        {
            this.UnitCardSettedEvent.Invoke(slot);
        }

        private void OnUnitCardSlotClickEvent(UnitCardSlot slot)
        {
            this.UnitCardSlotClickEvent.Invoke(slot);
        }

        private void OnUnitCardClickEvent(UnitCard.UnitCard card)
        {
            this.UnitCardClickEvent.Invoke(card);
        }

        private void OnUnitCardHoldEvent(UnitCard.UnitCard card, Vector3 position)
        {
            this.UnitCardHoldEvent.Invoke(card, position);
        }

        private void OnUnitCardPointerUpEvent(UnitCard.UnitCard card)
        {
            this.UnitCardPointerUpEvent.Invoke(card);
        }

        private void OnUnitCardBeginDragEvent(UnitCard.UnitCard card, Vector3 position)
        {
            this.UnitCardBeginDragEvent.Invoke(card, position);
        }

        /// <summary>
        /// Deactivates the slot and keeps it for GetUnitCardSlot; the caller must also remove it
        /// from _cells.
        /// </summary>
        private void ReturnUnitCardSlot(UnitCardSlot slot)
        {
            slot.gameObject.SetActive(false);
            _unitCardSlotPool.Add(slot);
        }

        /// <summary>
        /// A cached card already carries its entity, because it was cached under that entity's
        /// guid; otherwise a new card is instantiated, bound to the entity and wired to the grid's
        /// forwarding handlers once.
        /// </summary>
        private UnitCard.UnitCard GetUnitCard(WorldEntity unitEntity)
        {
            UnitCard.UnitCard unitCard = null;

            string worldUnitGuid = unitEntity.worldUnitGuid.Value;
            if (_unitCardCache.ContainsKey(worldUnitGuid))
            {
                unitCard = this._unitCardCache[worldUnitGuid];
                _unitCardCache.Remove(worldUnitGuid);
                unitCard.gameObject.SetActive(true);
            }
            else
            {
                // New cards start with the power panel hidden and the grid's current HoldTime.
                unitCard = GetUnitCardPrefab().CreateInst().GetComponent<UnitCard.UnitCard>();
                unitCard.SetUnitEntity(unitEntity);
                unitCard.ClickEvent.AddListener(this.OnUnitCardClickEvent);
                unitCard.HoldEvent.AddListener(this.OnUnitCardHoldEvent);
                unitCard.PointerUpEvent.AddListener(this.OnUnitCardPointerUpEvent);
                unitCard.BeginDragEvent.AddListener(this.OnUnitCardBeginDragEvent);
                unitCard.HoldTime = HoldTime;
                unitCard.IsActivePowerPanel = false;
            }
            return unitCard;
        }

        /// <summary>
        /// Destroys the card when its entity is gone, disabled or marked for destruction, so the
        /// cache keeps only cards for live units; otherwise caches it by guid, clears BadgeDot and
        /// hides it.
        /// </summary>
        private void ReturnUnitCard(UnitCard.UnitCard unitCard)
        {
            WorldEntity entity = unitCard.GetUnitEntity();
            if (entity == null ||
                !entity.isEnabled || 
                entity.isWorldUnitWillBeDestroyed)
            {
                GameObject.Destroy(unitCard.gameObject);
                return;
            }

            this._unitCardCache[entity.worldUnitGuid.Value] = unitCard;
            unitCard.BadgeDot = null;
            unitCard.gameObject.SetActive(false);
        }

        /// <summary>
        /// 해시태그보너스 설정
        /// </summary>
        public void SetShowHashtagPointBonusTag(bool value)
        {
            // Stores the flag for cards placed later; on visible cells the tag shows only when the
            // flag is on and IsHashtagBonusUnit returns true.
            _showHashtagPointBonusTag = value;

            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var unitEntity = slot.GetUnitCard().GetUnitEntity();
                if (IsHashtagBonusUnit != null)
                {
                    slot.ShowHashtagPointBonusTag(_showHashtagPointBonusTag ? IsHashtagBonusUnit(unitEntity) : false);
                }
            }
        }

        /// <summary>
        /// 파티 유닛 체크마크 표시 설정
        /// </summary>
        public void SetShowPartyJoinedIconCheckMark(bool value)
        {
            // Stores the flag, updates the visible icons and turns the party listeners on or off
            // to match.
            _showPartyJoinedIconCheckMark = value;
            OnSetShowPartyJoinedIcon();
        }

        private void OnSetShowPartyJoinedIcon()
        {
            foreach (var id_slot in _cells)
            {
                var slot = id_slot.Value;
                var unitEntity = slot.GetUnitCard().GetUnitEntity();
                slot.ShowPartyJoinedIcon(_showPartyJoinedIconCheckMark ? IsPartyJoined(unitEntity) : false);
            }

            SetActivePartyJoinedListener(_showPartyJoinedIconCheckMark);
        }

        /// <summary>
        /// Returns early when already in the requested state, so repeated calls neither subscribe
        /// twice nor remove twice. Covers every party type except Defense and skips parties the
        /// service does not return.
        /// </summary>
        private void SetActivePartyJoinedListener(bool value)
        {
            if (_isActivePartyJoinedListener == value)
            {
                return;
            }
            _isActivePartyJoinedListener = value;

            if (_isActivePartyJoinedListener)
            {
                foreach (GameEnums.PartyType partyType in Enum.GetValues(typeof(GameEnums.PartyType)))
                {
                    if (partyType == GameEnums.PartyType.Defense)
                    {
                        continue;
                    }
                    var party = Contexts.WorldInstService.GetUserParty(partyType.ToString());
                    if (party != null)
                    {
                        party.AddWorldPartyUnitEidsListener(this);
                    }
                }
            }
            else
            {
                foreach (GameEnums.PartyType partyType in Enum.GetValues(typeof(GameEnums.PartyType)))
                {
                    if (partyType == GameEnums.PartyType.Defense)
                    {
                        continue;
                    }
                    var party = Contexts.WorldInstService.GetUserParty(partyType.ToString());
                    if (party != null)
                    {
                        party.RemoveWorldPartyUnitEidsListener(this, true);
                    }
                }
            }
        }

        /// <summary>
        /// Any member change in a watched party triggers UpdateContent, which recomputes the
        /// visible range and fills cells that have no card.
        /// </summary>
        public void OnWorldPartyUnitEids(WorldEntity entity, List<int> Value)
        {
            UpdateContent();
        }

        /// <summary>
        /// A unit counts as joined when it is in any user party other than Defense, Guild, Lab and
        /// Garage; the loop stops at the first match. This set is narrower than the parties watched
        /// in SetActivePartyJoinedListener.
        /// </summary>
        private bool IsPartyJoined(WorldEntity unitE)
        {
            bool jointedAnyParty = false;
            foreach (GameEnums.PartyType partyType in Enum.GetValues(typeof(GameEnums.PartyType)))
            {
                if (partyType == GameEnums.PartyType.Defense ||
                    partyType == GameEnums.PartyType.Guild ||
                    partyType == GameEnums.PartyType.Lab   ||
                    partyType == GameEnums.PartyType.Garage)
                {
                    continue;
                }
                var party = Contexts.WorldInstService.GetUserParty(partyType.ToString());
                if (party != null && party.worldPartyUnitEids.Value.Contains(unitE.id.Value))
                {
                    jointedAnyParty = true;
                    break;
                }
            }

            return jointedAnyParty;
        }

        /// <summary>
        /// Only removes the id and raises _unitRemoved, so the rebuild happens in Update rather
        /// than during the destroy notification, and several removals in one frame share it.
        /// </summary>
        public void OnWorldAnyUnitWillBeDestroyed(WorldEntity entity)
        {
            if (this._unitEids != null)
            {
                if (_unitEids.Contains(entity.id.Value))
                {
                    _unitEids.Remove(entity.id.Value);
                    _unitRemoved = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds size, order and visible cells after a removal; a card left for the removed unit
        /// is destroyed rather than cached when ReturnUnitCard sees its entity disabled or marked
        /// for destruction.
        /// </summary>
        void Update()
        {
            if (_unitRemoved)
            {
                OnSetUnitEntities();
                _unitRemoved = false;
            }
        }

        /// <summary>
        /// 자식 객체의 위치가 바뀌었을 때만 처리. 
        /// ScrollRect에서 Content를 움직임으로 표현.
        /// </summary>
        public void LateUpdate()
        {
            // hasChanged is cleared here so a later frame rebuilds only if the transform moved
            // again; UpdateContent itself does not clear it.
            if (this.transform.hasChanged == false)
            {
                return;
            }

            this.transform.hasChanged = false;
            this.UpdateContent();
        }

        /// <summary>
        /// Fills only the index range covered by the viewport, in three passes: release cells
        /// outside it, place slots for missing indices, then give each slot without a card the card
        /// for its unit. An existing cell whose card no longer matches the id at its index loses
        /// the card in the second pass and gets the right one in the third.
        /// </summary>
        private void UpdateContent()
        {
            if (_unitEids == null)
            {
                return;
            }

            // Get 4 corners
            Vector3[] corners = new Vector3[4];
            // GetWorldCorners returns bottom-left, top-left, top-right, bottom-right, so
            // corners[1] is the top-left and corners[3] the bottom-right.
            Viewport.GetWorldCorners(corners);

            var rectTransform = RectTransform;

            // Convert to grid local
            Vector3 topLeft = transform.InverseTransformPoint(corners[1]);
            Vector3 bottomRight = transform.InverseTransformPoint(corners[3]);

            // Get maximum number of cells per row
            int cellCountX = GetCellCountX();

            // Calculate the range of cells to show
            int topMostRowIndex = Mathf.FloorToInt(Mathf.Abs(Math.Min(topLeft.y, 0) / (CellSize.y + Spacing.y)));
            // Content grows downward from y = 0, so visible y values are negative, and Math.Min
            // with 0 treats any part of the viewport above the content top as row 0.
            int bottomMostRowIndex = Mathf.CeilToInt(Mathf.Abs(Math.Min(bottomRight.y, 0) / (CellSize.y + Spacing.y)));

            // Example: rows 130 high and a viewport from -300 to -900 give rows floor(2.3) = 2 to
            // ceil(6.9) = 7, so with 4 columns firstIndex is 8 and lastIndex min(27, count - 1). A
            // column count of 0 gives lastIndex -1 and no cells.
            var firstIndex = topMostRowIndex * cellCountX;
            var lastIndex  = Mathf.Min(cellCountX * bottomMostRowIndex - 1, _unitEids.Count - 1);

            #region RemoveCells

            // The keys are copied to an array first because cells are removed from the dictionary
            // inside the loop.
            int[] cellIds = _cells.Keys.ToArray();
            foreach (var index in cellIds)
            {
                // if cell is not in range, remove it
                if (index < firstIndex || lastIndex < index)
                {
                    // The card is released before the slot, so it is cached by its unit guid or
                    // destroyed.
                    var unitCard = _cells[index].GetUnitCard();
                    if (unitCard != null)
                        ReturnUnitCard(unitCard);
                    _cells[index].UnsetUnitCard();
                    ReturnUnitCardSlot(_cells[index]);
                    _cells.Remove(index);
                    continue;
                }
            }
            #endregion

            #region UpdateCellElements
            for (int n = firstIndex; n <= lastIndex; n++)
            {
                // exists?
                if (_cells.ContainsKey(n))
                {
                    var unitCard = _cells[n].GetUnitCard();
                    if (unitCard != null)
                    {
                        var unitEid = _unitEids[n];
                        var unitE = unitCard.GetUnitEntity();
                        // A card whose entity is gone, disabled or not the unit now at this index
                        // is detached here, and the third pass gives the slot the right card.
                        if (unitE == null ||
                            !unitE.isEnabled || 
                            unitEid != unitE.id.Value)
                        {
                            _cells[n].UnsetUnitCard();
                            ReturnUnitCard(unitCard);
                        }
                    }

                    continue;
                }

                #region PlaceNewCell

                // Example with 4 columns, CellSize 100x120, Spacing 10 and padding 10: n = 9 is
                // column 1 and row 2, so posX = 10 + 110 = 120 and posY = 10 + 260 = 270, both
                // measured from the content's top-left.
                int positionInRowIndex = n % cellCountX;
                var posX = Padding.left + (positionInRowIndex * CellSize.x) + (positionInRowIndex * Spacing.x);
                int positionInColumnIndex = Mathf.FloorToInt(n / cellCountX);
                var posY = Padding.top + (positionInColumnIndex * CellSize.y) + (positionInColumnIndex * Spacing.y);

                var cell = GetUnitCardSlot();
                var pivot = cell.RectTransform.pivot;
                // Subtracting half the inner width (scaled by the content pivot) and the left
                // padding moves posX to the top-center origin set by UpdateContentSize, and the
                // cell pivot terms place the cell's own pivot. Column 0, row 0 of a 450 wide
                // content with pivots 0.5 gives x = 10 + 50 - 215 - 10 = -165 and y = -10 - 60 =
                // -70.
                cell.transform.localPosition = new Vector3(
                    posX + CellSize.x * pivot.x - (rectTransform.sizeDelta.x - (Padding.left + Padding.right)) * rectTransform.pivot.x - Padding.left,
                    -posY - CellSize.y * (1 - pivot.y),
                    0);

                _cells[n] = cell;

                #endregion
            }
            #endregion

            #region SetOrCreateUnitCard
            for (int n = firstIndex; n <= lastIndex; ++n)
            {
                var slot = _cells[n];
                // A slot in range lacks a card here when it is new or was detached in the second
                // pass.
                if (slot.GetUnitCard() == null)
                {
                    var unitEid = _unitEids[n];
                    var unitEntity = Contexts.World.GetEntityWithId(unitEid);
                    var unitCard = GetUnitCard(unitEntity);
                    slot.SetUnitCard(this._partyType, unitCard);
                    unitCard.SetEnableBadgeDot(_isBadgeDotEnabled);

                    // Records units shown while flagged new so callers can collect them through
                    // GetShownNewUnitEids.
                    if (unitEntity.worldConfNewAdded.Value)
                        _shownNewUnitEids.Add(unitEid);
                    
                    var cacheSlot = slot;
                    WorldEntity cacheEntity = cacheSlot.GetUnitCard().GetUnitEntity();
                    
                    // Marks are recomputed from the stored lists and flags on every placement,
                    // because the slot may come from the pool after showing another unit.
                    cacheSlot.ShowPartyJoinedIcon(_showPartyJoinedIconCheckMark ? IsPartyJoined(cacheEntity) : false);
                    if (IsHashtagBonusUnit != null)
                    {
                        cacheSlot.ShowHashtagPointBonusTag(_showHashtagPointBonusTag ? IsHashtagBonusUnit(cacheEntity) : false);
                    }
                    cacheSlot.SetActiveCheckMark(_selectedUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetActiveJoinMark(_joinedUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetActiveDefenseUnitMark(_defenseUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetActiveUnselectableMark(_unselectableUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetActiveAscendableMark(_ascendableUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetActiveBannedMark(_bannedUnitEids.Contains(cacheEntity.id.Value));
                    cacheSlot.SetSlotScale(_unitCardSlotScale);
                }
            }
            #endregion
        }

        /// <summary>
        /// Rows needed for all units: 10 units in 4 columns give ceil(2.5) = 3. Returns 0 when no
        /// column fits, which avoids dividing by zero.
        /// </summary>
        private int GetCellCountY(int cellCountX)
        {
            if (cellCountX <= 0)
                return 0;
            else
                return Mathf.CeilToInt((float)_unitEids.Count / (float)cellCountX);
        }

        /// <summary>
        /// Fits columns into the viewport width minus padding; adding one Spacing allows for the
        /// last column having no gap after it. Width 480, padding 10 and 10, CellSize.x 100 and
        /// Spacing 10 give floor(470 / 110) = 4, and a width too small for one cell gives 0.
        /// </summary>
        private int GetCellCountX()
        {
            // Get 4 corners
            Vector3[] corners = new Vector3[4];
            Viewport.GetWorldCorners(corners);

            // Convert to grid local
            Vector3 topLeft = transform.InverseTransformPoint(corners[1]);
            Vector3 bottomRight = transform.InverseTransformPoint(corners[3]);

            // Get size of viewport
            var visibleSize = topLeft - bottomRight;
            var viewportWidth = Math.Abs(visibleSize.x);

            return Mathf.Max(Mathf.FloorToInt((viewportWidth - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x)), 0);
        }

        /// <summary>
        /// 유닛카드 위치로 이동.
        /// </summary>
        public void FocusUnitCard(int eid)
        {
            // Scrolls so the unit's row starts at the top of the viewport, pulled back when that
            // would leave empty space past the content end, then refreshes the visible cells. An
            // eid not in the list is ignored.
            int index = this._unitEids.FindIndex(item => item == eid);
            if (index < 0)
                return;

            int cntX = this.GetCellCountX();

            // Example: index 9 with 4 columns is row 2, so with rows 130 high, top padding 10 and
            // spacing 10, localY = 260 + 10 - 10 = 260.
            float localY = (index / cntX) * (CellSize.y + Spacing.y) + Padding.top - (Spacing.y);

            Vector3 pos = SlotGrid.transform.localPosition;

            // visibleSize = 높이. y는 RectOffset에 맞춰 기본값 0이므로 높이값만 구하면된다.
            Vector3[] corners = new Vector3[4];
            Viewport.GetWorldCorners(corners);
            Vector3 topLeft = transform.InverseTransformPoint(corners[1]);
            Vector3 bottomRight = transform.InverseTransformPoint(corners[3]);
            float rectHeight = this.RectTransform.sizeDelta.y;
            float spaceHeight = rectHeight - localY;// 스크롤 공백 영역
            float visibleHeight = Math.Abs(topLeft.y - bottomRight.y);

            // 공백 영역의 높이가 창 영역보다 작다면?
            if (spaceHeight < visibleHeight)
            {
                // Example: content 400 high and a viewport 300 high leave 400 - 260 = 140 below
                // the target, less than 300, so localY becomes 100; content shorter than the
                // viewport is clamped to 0.
                localY = rectHeight - visibleHeight;
                localY = localY < 0 ? 0 : localY;
            }

            this.SlotGrid.transform.localPosition = new Vector3(pos.x, localY, 0);

            UpdateContent();
        }

        /// <summary>
        /// The flag is also read by UpdateContent for every card it places.
        /// </summary>
        public void SetEnableBadgeDot(bool value)
        {
            _isBadgeDotEnabled = value;

            if (this._unitCardSlots == null)
                return;

            this._unitCardSlots.ForEach(slot =>
            {
                UnitCard.UnitCard unitCard = slot.GetUnitCard();
                if (unitCard != null)
                {
                    unitCard.SetEnableBadgeDot(_isBadgeDotEnabled);
                }
            });
        }

        /// <summary>
        /// Yields the card of each visible cell in dictionary order, evaluated lazily when
        /// enumerated.
        /// </summary>
        public IEnumerable<UnitCard.UnitCard> GetUnitCards()
        {
            return this._cells.Values.Select(item => item.GetUnitCard());
        }

        #region WorldEntity Sort
        /// <summary>
        /// Higher default power sorts first; the helper service is queried on every comparison, so
        /// a sort asks it about each unit many times.
        /// </summary>
        private int CompareUnitDefaultPower(WorldEntity x, WorldEntity y)
        {
            long px = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            long py = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (px == py)
            {
                return 0;
            }
            else
            {
                return px > py ? -1 : 1;
            }
        }

        /// <summary>
        /// Higher follow level sorts first; the obscured values are cast to int before comparing.
        /// </summary>
        private int CompareUnitFollowLevel(WorldEntity x, WorldEntity y)
        {
            ObscuredInt xv = x.worldUnitFollowLevel.Value;
            ObscuredInt yv = y.worldUnitFollowLevel.Value;
            if ((int)xv == (int)yv)
            {
                return 0;
            }
            else
            {
                return (int)xv > (int)yv ? -1 : 1;
            }
        }

        /// <summary>
        /// Higher rarity_s sorts first.
        /// </summary>
        private int CompareUnitGrade(WorldEntity x, WorldEntity y)
        {
            ObscuredInt xv = x.worldGDUnit.GDUnit.rarity_s;
            ObscuredInt yv = y.worldGDUnit.GDUnit.rarity_s;
            if ((int)xv == (int)yv)
            {
                return 0;
            }
            else
            {
                return (int)xv > (int)yv ? -1 : 1;
            }
        }

        /// <summary>
        /// Ascending by localized skin name; string.CompareTo follows the current culture's rules.
        /// </summary>
        private int CompareUnitName(WorldEntity x, WorldEntity y)
        {
            var nx = Contexts.Meta.TextService.Get(x.worldGDUnit.GDUnit.SkinNameTextID);
            var ny = Contexts.Meta.TextService.Get(y.worldGDUnit.GDUnit.SkinNameTextID);
            return nx.CompareTo(ny);
        }

        /// <summary>
        /// Ascending by the Region value's own CompareTo.
        /// </summary>
        private int CompareUnitRegion(WorldEntity x, WorldEntity y)
        {
            return x.worldGDUnit.GDUnit.Region.CompareTo(y.worldGDUnit.GDUnit.Region);
        }

        /// <summary>
        /// Ascending by localized family name, culture-sensitive like the skin name.
        /// </summary>
        private int CompareUnitFamily(WorldEntity x, WorldEntity y)
        {
            var nx = Contexts.Meta.TextService.Get(x.worldGDUnit.GDUnit.FamilyNameTextID);
            var ny = Contexts.Meta.TextService.Get(y.worldGDUnit.GDUnit.FamilyNameTextID);
            return nx.CompareTo(ny);
        }

        /// <summary>
        /// Smaller worldCreateDate sorts first when the order is Ascend and last otherwise; equal
        /// dates return 0 so the chain moves on.
        /// </summary>
        private int CompareUnitAcquireTime(WorldEntity x, WorldEntity y)
        {
            double xt = x.worldCreateDate.Value;
            double yt = y.worldCreateDate.Value;
            if (xt < yt)
            {
                return this._sortOrderType == SortOrderType.Ascend ? -1 : 1;
            }
            else if (xt > yt)
            {
                return this._sortOrderType == SortOrderType.Ascend ? 1 : -1;
            }
            else
            {
                return 0;
            }
        }
        #endregion

    }
}
