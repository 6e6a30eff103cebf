/*
 * Popup where the player picks units to dispatch on an office search. A region-filtered, sorted
 * unit grid feeds clicks into a fixed-size list of slots, each holding a unit entity id or -1 for
 * empty. Every change to that list redraws the slot icons, the dispatch button, the search timer,
 * the reward icon and the particles. Init must run before Start, because Start sizes the slot list
 * from the search sub data that Init looks up. Dispatch first lets a refresh handler close the
 * popup, and otherwise sends the selected unit guids to the world's begin-search call.
 */
namespace UI.Village.Office
{
    using Unit = GameData.JsonObject.Unit;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using FF;
    using FF.Common;
    using FF.Events;
    using static FF.Param.OfficeBeginSearch;
    using FF.Res;
    using static FF.Res.Office.Search;
    using FF.Types.Valu;
    using GameData.JsonObject;
    using static Meta.Services;
    using UI.ButtonComponents;
    using global::ButtonComponents.DarkableButtonComponents;
    using UI.Icons;
    using UI.IconGrids;
    using UI.Unit;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Utilities;
    using Text = UnityEngine.UI.Text;

    public class SearchDispatchPopup : MenuUI
    {
        #region Definitions
        #endregion

        #region Fields
        public UnitIconGrid UnitIconGrid;
        public RegionFilterPanel RegionFilterPanel;
        /// <summary>
        /// Icon i shows slot i of _batchUnitEids, so there must be no more icons than slots.
        /// </summary>
        public List<UnitIcon> BatchUnitIcons;
        public Text Timer;
        public DarkableButton DispatchButton;

        public ParticleSystem FX_ItemFrameShine;
        public ParticleSystem FX_DispathchPopup_TimeReset;

        public GameObject SortToggleALL;
        public GameObject SortToggleROYAL;
        public GameObject SortToggleUNDERDOG;
        public GameObject SortToggleBAZ;
        public GameObject SortTogglePORT;
        public GameObject SortToggleGOLDENDRAGON;
        public GameObject SortToggleDEL;
        public Transform RewardIconSlot;

        private Icon RewardIcon;

        public GameObject Empty;

        /// <summary>
        /// Maps each region to its sort toggle object; filled in Awake and read by
        /// ActiveRegionToggle.
        /// </summary>
        private Dictionary<GameEnums.Region, GameObject> _regionToggleDic = new Dictionary<GameEnums.Region, GameObject>();
        /// <summary>
        /// One entry per dispatch slot, with -1 meaning empty; from Start on, each write raises the
        /// refresh handler attached there.
        /// </summary>
        private ObservableCollection<int> _batchUnitEids = new ObservableCollection<int>();

        /// <summary>
        /// Becomes true at the end of Init; until then OnDisable skips clearing slots.
        /// </summary>
        private bool _initialized;

        private GameEnums.Region _region;
        private string _searchMainID;
        private string _searchSubID;

        private Slot _slot;
        #endregion

        #region MenuUI
        public override void Close()
        {
            TriggerCloseEvent();
        }
        #endregion

        #region MonoBehaviour
        private void Awake()
        {
            _regionToggleDic.Add(GameEnums.Region.ALL, SortToggleALL);
            _regionToggleDic.Add(GameEnums.Region.ROYAL, SortToggleROYAL);
            _regionToggleDic.Add(GameEnums.Region.UNDERDOG, SortToggleUNDERDOG);
            _regionToggleDic.Add(GameEnums.Region.BAZ, SortToggleBAZ);
            _regionToggleDic.Add(GameEnums.Region.PORT, SortTogglePORT);
            _regionToggleDic.Add(GameEnums.Region.GOLDENDRAGON, SortToggleGOLDENDRAGON);
            _regionToggleDic.Add(GameEnums.Region.DEL, SortToggleDEL);

            // The handler ignores its argument because GetSelectableUnitEids reads the panel's
            // current Region; each region change re-filters and re-sorts the grid.
            this.RegionFilterPanel.RegionChangedEvent.AddListener(region=>
            {
                SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
            });

            // The effects stay hidden until the first slot change calls PlayParticles.
            ActiveParticles(false);
        }

        public void Init(string searchMainID)
        {
            _searchMainID = searchMainID;

            SearchMain searchMain = Contexts.GameData.Get<SearchMain>(_searchMainID);
            _searchSubID = searchMain.subPageID;
            _slot = Contexts.World.GetOfficeSearchSlot(_searchMainID);

            // With ALL every region toggle is shown, otherwise only the toggle of the search's own
            // region.
            this.RegionFilterPanel.SetRegion(searchMain.Region);
            ActiveRegionToggle(searchMain.Region);

            // The grid is refilled here so it matches the region just set on the filter panel.
            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
            _initialized = true;
        }

        protected override void Start()
        {
            base.Start();

            // The slot list is built from searchSub.unitCount, so _searchSubID from Init must
            // already be set.
            ResetBatchUnitEids();
            UpdateDispatchButton();
            UpdateTimer();
            UpdateRewardIcon();

            // This runs before the handler below is attached, so it raises no refresh; the four
            // calls above already did the drawing.
            SetBatchUnitEids(-1);
            // Every single slot write raises this handler, so clearing three filled slots runs the
            // full refresh three times.
            _batchUnitEids.CollectionChanged += (sender, args) =>
            {
                UpdateDispatchButton();
                UpdateSearchUnit();
                UpdateTimer();
                UpdateRewardIcon();
                PlayParticles();

                List<int> eids = _batchUnitEids.ToList<int>();
                UnitIconGrid.SetSelectedUnitEids(eids);
            };
        }

        /// <summary>
        /// With ALL every toggle is turned on; otherwise only the entry whose key equals region is
        /// on and all others are off.
        /// </summary>
        private void ActiveRegionToggle(GameEnums.Region region)
        {
            Dictionary<GameEnums.Region, GameObject>.Enumerator enumerator = _regionToggleDic.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (region == GameEnums.Region.ALL)
                {
                    enumerator.Current.Value.SetActive(true);
                }
                else
                {
                    if (enumerator.Current.Key == region)
                    {
                        enumerator.Current.Value.SetActive(true);
                    }
                    else
                    {
                        enumerator.Current.Value.SetActive(false);
                    }
                }
            }
        }

        private void OnEnable()
        {
            // Asks value-board handlers to show the diamond and gold currencies while the popup is
            // enabled.
            GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => { handler.ShowValu(new List<GameEnums.EValuBoardCurrencyType>{GameEnums.EValuBoardCurrencyType.DIAMOND, GameEnums.EValuBoardCurrencyType.GOLD}); });

            UnitIconGrid.Init();
            // Listeners are added each time the popup is enabled.
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.IconHoldEvent.AddListener(OnHoldIcon);

            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
        }

        private void OnDisable()
        {
            if (_initialized.Equals(false))
            {
                return;
            }

            // Each slot is written separately, so every slot raises a refresh before the grid
            // icons are cleaned up.
            SetBatchUnitEids(-1);

            CleanUpUnitIcon();
        }

        protected void SetUnitEidsToUnitIconGrid(List<int> values)
        {
            UnitIconGrid.SetUnitEids(values);
            // No unit is ever marked as a member here.
            UnitIconGrid.SetMemberUnitEids(new List<int>());
            // Units already used in an office search stay listed but are marked inactive.
            UnitIconGrid.SetInactiveUnitEids(values.Where(eid => !IsSearchable(Contexts.World.GetEntityWithId(eid))).ToList());

            // The empty marker is shown only when the filter leaves no units.
            Empty.SetActive(values.Count == 0);
        }

        private List<int> GetSelectableUnitEids()
        {
            WorldEntity[] unitEntities = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities();
            GameEnums.Region region = this.RegionFilterPanel.Region;
            // ALL keeps every player unit; any other region keeps units whose region_s string
            // equals the enum name.
            return unitEntities.Where(item => region == GameEnums.Region.ALL || item.worldGDUnit.GDUnit.region_s.Equals(region.ToString())).Select(item => item.id.Value).ToList();
        }

        private List<int> SortUnitEids(List<int> eids)
        {
            Contexts.WorldInstService.GetUserParty("Default");

            // Each eid is mapped to its entity, so an id with no entity would fail when its fields
            // are read below.
            List<WorldEntity> sortUnits = eids.Select(eid => Contexts.World.GetEntityWithId(eid)).ToList();

            List<UnitCriterionData> datas = new List<UnitCriterionData>();
            foreach (WorldEntity unit in sortUnits)
            {
                datas.Add(new UnitCriterionData
                {
                    EntityID = unit.id.Value,
                    IsSearchable = IsSearchable(unit),
                    Rarity = unit.worldGDUnit.GDUnit.Rarity,
                    Region = unit.worldGDUnit.GDUnit.Region,
                    Level = (int)unit.worldUnitFollowLevel.Value,
                    Faction = unit.worldGDUnit.GDUnit.Faction,
                    FamilyOrderNumber = unit.worldGDUnit.GDUnit.Family.uiOrder
                });
            }

            // The order is: searchable units first, then rarity descending, region ascending,
            // level descending, family uiOrder ascending, faction ascending. For example, a
            // searchable rarity 1 unit comes before an unsearchable rarity 5 one, and between two
            // searchable units rarity 5 comes before rarity 3.
            datas.Sort((x, y) =>
            {
                int result = 0;

                if (x.IsSearchable && !y.IsSearchable) result = -1;
                if (!x.IsSearchable && y.IsSearchable) result = 1;

                if (result == 0) result = -1 * x.Rarity.CompareTo(y.Rarity);
                if (result == 0) result = x.Region.CompareTo(y.Region);
                if (result == 0) result = -1 * x.Level.CompareTo(y.Level);
                if (result == 0) result = x.FamilyOrderNumber.CompareTo(y.FamilyOrderNumber);
                if (result == 0) result = x.Faction.CompareTo(y.Faction);

                return result;
            });

            return datas.Select(data => data.EntityID).ToList();
        }

        /// <summary>
        /// Writes eid into every slot, one change event per slot.
        /// </summary>
        private void SetBatchUnitEids(int eid)
        {
            for (int index = 0; index < _batchUnitEids.Count; index++)
            {
                SetBatchUnitEid(index, eid);
            }
        }

        private void SetBatchUnitEid(int index, int eid)
        {
            _batchUnitEids[index] = eid;
        }

        private void ResetBatchUnitEids()
        {
            // The list is refilled with one -1 per unit the search sub data allows.
            _batchUnitEids.Clear();

            SearchSub searchSub = Contexts.GameData.Get<SearchSub>(_searchSubID);
            for (int i = 0; i < searchSub.unitCount; i++)
            {
                _batchUnitEids.Add(-1);
            }
        }

        /// <summary>
        /// The index is a position in the grid's current sorted order. Clicking a unit already in a
        /// slot empties that slot. Otherwise a unit already used in another search is refused with
        /// a toast. A unit of the same family as a slotted unit replaces it, and any other unit
        /// takes the first empty slot, or gets a toast when all slots are full.
        /// </summary>
        public void OnClickIcon(int index)
        {
            int eid = this.UnitIconGrid.GetUnitEids().ElementAt(index);

            if (_batchUnitEids.Contains(eid))
            {
                int batchIndex = _batchUnitEids.IndexOf(eid);

                SetBatchUnitEid(batchIndex, -1);
            }
            else
            {
                WorldEntity unitE = Contexts.World.GetEntityWithId(eid);

                if (Contexts.World.CheckUsedOfficeSearchUnitID(unitE.worldGDUnit.GDUnit.id))
                {
                    UIOpener.OpenToastMessage("Office_SYS_String_23");
                    return;
                }

                WorldEntity newUnitE = Contexts.World.GetEntityWithId(eid);
                // Only ids above zero count as occupied here. For example, with slots [12,-1,-1],
                // clicking unit 30 of the same family as 12 gives [30,-1,-1].
                foreach (int batchEid in _batchUnitEids)
                {
                    if (0 < batchEid)
                    {
                        WorldEntity oldUnitE = Contexts.World.GetEntityWithId(batchEid);
                        if (newUnitE.worldGDUnit.GDUnit.family_s == oldUnitE.worldGDUnit.GDUnit.family_s)
                        {
                            ReplaceSearchUnit(oldUnitE, newUnitE);
                            return;
                        }
                    }
                }

                int empty = GetEmptyBatchUnitIndex();
                if (empty < 0)
                {
                    UIOpener.OpenToastMessage("Office_SYS_String_15");
                    return;
                }

                SetBatchUnitEid(empty, eid);
            }
        }

        private void ReplaceSearchUnit(WorldEntity oldUnit, WorldEntity newUnit)
        {
            List<int> eids = _batchUnitEids.ToList();
            // The search runs on a copy; the old unit is known to be in a slot because the caller
            // just found it there.
            int index = eids.FindIndex(guid => guid == oldUnit.id.Value);
            SetBatchUnitEid(index, newUnit.id.Value);
        }

        /// <summary>
        /// Returns the first slot holding a negative id, or -1 when every slot is filled.
        /// </summary>
        private int GetEmptyBatchUnitIndex()
        {
            int index = -1;
            for (int i = 0; i < _batchUnitEids.Count; i++)
            {
                if (_batchUnitEids[i] < 0)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        public void OnHoldIcon(int index, PointerEventData eventData)
        {
            int unitEid = this.UnitIconGrid.GetUnitEids().ElementAt(index);
            UIOpener.OpenUnitDetailInfo(
                popup =>
                {
                    UnitDetailInfo unitDetailInfo = popup.GetComponent<UnitDetailInfo>();

                    WorldEntity unitE = Contexts.World.GetEntityWithId(unitEid);
                    // The unit details open with the "Default" party name.
                    unitDetailInfo.Init("Default", unitE.id.Value, null);
                });
        }

        private bool IsSearchable(WorldEntity unitE)
        {
            // A unit is searchable when its game-data id is not already used by an office search.
            return Contexts.World.CheckUsedOfficeSearchUnitID(unitE.worldGDUnit.GDUnit.id).Equals(false);
        }

        private void UpdateDispatchButton()
        {
            // The button is highlighted when at least one slot is filled, and deactivated when
            // none is.
            DispatchButton.SetButtonState(GetExistBatchUnit() ? ButtonState.Highlight_0 : ButtonState.Deactive);
        }

        private void UpdateRewardIcon()
        {
            CleanUpRewardIcon();

            // The reward depends only on how many slots are filled, not on which units fill them.
            int count = 0;
            foreach (int batchEid in _batchUnitEids)
            {
                if (0 < batchEid)
                {
                    ++count;
                }
            }

            string itemID = Contexts.World.GetOfficeSearchRewardItem(count);
            // A null or empty item id for this count leaves the reward slot empty.
            if (string.IsNullOrEmpty(itemID))
            {
                return;
            }

            ValuObj valuObj = ValuObj.CreateValuITM(itemID, 1);
            // The icon comes from IconPool and goes back through GameObjectPool in
            // CleanUpRewardIcon, which runs at the start of every update.
            Icon icon = IconPool.Instance.Get(valuObj, null, false);
            icon.transform.SetParent(this.RewardIconSlot);
            icon.transform.localPosition = Vector2.zero;
            icon.transform.localScale = Vector2.one;
            icon.PointerClickEvent.AddListener(value =>
            {
                UIOpener.OpenInfoTooltipOrPopup(value, valuObj);
            });

            this.RewardIcon = icon;
        }

        private void UpdateTimer()
        {
            List<WorldEntity> unitEs = new List<WorldEntity>();
            foreach (int batchEid in _batchUnitEids)
            {
                if (0 < batchEid)
                {
                    WorldEntity unitE = Contexts.World.GetEntityWithId(batchEid);
                    unitEs.Add(unitE);
                }
            }

            // The time is computed from the sub search id and the currently slotted unit entities.
            double seconds = Contexts.World.GetOfficeSearchTime(_searchSubID, unitEs);
            Timer.text = TextFormatter.FormatTimeString(seconds, TextFormatter.TimeFormat.MMSSFF);
        }

        private bool GetExistBatchUnit()
        {
            bool existBatchUnit = false;
            foreach (int eid in _batchUnitEids)
            {
                if (0 < eid)
                {
                    existBatchUnit = true;
                    break;
                }
            }

            return existBatchUnit;
        }

        private void UpdateSearchUnit()
        {
            for (int i = 0; i < this.BatchUnitIcons.Count; i++)
            {
                // The old icon is cleaned before it is reused, so a slot that changed units is
                // redrawn from scratch.
                CleanUpBatchUnitIcon(i);

                int eid = _batchUnitEids[i];
                if (0 < eid)
                {
                    WorldEntity unitE = Contexts.World.GetEntityWithId(eid);
                    Unit gdUnit = unitE.worldGDUnit.GDUnit;

                    this.BatchUnitIcons[i].gameObject.SetActive(true);
                    this.BatchUnitIcons[i].Init(gdUnit.id_s, (int)unitE.worldUnitFollowLevel.Value, unitE.IsUnitLevelSynced());
                }
                else
                {
                    this.BatchUnitIcons[i].gameObject.SetActive(false);
                }
            }
        }

        public void OnClickRemoveUnitIconButton(int index)
        {
            // Emptying the slot raises the collection change, so the timer, reward and button
            // refresh at once.
            SetBatchUnitEid(index, -1);
        }

        public void OnClickDispatchButton()
        {
            GameInst.EventManager.TriggerEvent(delegate(IOfficeSearchRefreshEventHandler handler, BaseEventData data)
            {
                // When the handler reports that the search was refreshed, the popup closes without
                // dispatching.
                if (handler.SearchRefreshEvent())
                {
                    this.Close();
                    return;
                }

                RunDispatch();
            });
        }

        private void RunDispatch()
        {
            // The server call is skipped with a toast when no slot is filled.
            if (GetExistBatchUnit().Equals(false))
            {
                UIOpener.OpenToastMessage("Office_SYS_String_14");

                return;
            }

            Info info = new Info
            {
                mainID = _searchMainID,
                unitGuids = GetUnitIDs()
            };

            // Captured so both callbacks refresh only this search's button.
            List<string> mainIDs = new List<string> { _searchMainID };
            // Call Start Search
            Contexts.World.CallOfficeBeginSearch(Contexts.Start.GetCurrEpochDay(), new List<Info> { info }, success =>
            {
                GameInst.EventManager.TriggerEvent(delegate (IOfficeSearchButtonRefreshEventHandler handler, BaseEventData data)
                {
                    handler.OnButtonRefreshEvent(mainIDs);
                });

                this.Close();
            }, fail =>
            {
                // Only an INVALID_DAY failure refreshes the button and closes the popup; any other
                // failure leaves it open with no message from this code.
                if (fail == "INVALID_DAY")
                {
                    GameInst.EventManager.TriggerEvent(delegate (IOfficeSearchButtonRefreshEventHandler handler, BaseEventData data)
                    {
                        handler.OnButtonRefreshEvent(mainIDs);
                    });

                    this.Close();
                }
            });
        }

        /// <summary>
        /// Returns the guids of filled slots in slot order; empty slots are skipped.
        /// </summary>
        private List<string> GetUnitIDs()
        {
            List<string> unitIDs = new List<string>();

            foreach (int eid in _batchUnitEids)
            {
                if (0 < eid)
                {
                    WorldEntity unitE = Contexts.World.GetEntityWithId(eid);
                    unitIDs.Add(unitE.worldUnitGuid.Value);
                }
            }

            return unitIDs;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // These fields are cleared before CleanUp, which does not use them, so the order is
            // harmless.
            _regionToggleDic = null;
            _batchUnitEids = null;
            _initialized = false;
            _slot = null;

            CleanUp();
        }

        public void CleanUp()
        {
            CleanUpUnitIcon();
            CleanUpBatchUnitIcons();
            CleanUpRewardIcon();
        }

        private void CleanUpRewardIcon()
        {
            if (null != this.RewardIcon)
            {
                GameObjectPool<string, Icon>.Return(this.RewardIcon);
                this.RewardIcon = null;
            }
        }
        private void CleanUpUnitIcon()
        {
            if (this.UnitIconGrid)
            {
                this.UnitIconGrid.CleanUp();
            }
        }

        private void CleanUpBatchUnitIcons()
        {
            for (int i = 0; i < BatchUnitIcons.Count; i++)
            {
                CleanUpBatchUnitIcon(i);
            }
        }

        private void CleanUpBatchUnitIcon(int index)
        {
            UnitIcon unitIcon = this.BatchUnitIcons[index];
            // Only icons that were initialized are cleaned, so empty slots are skipped.
            if (unitIcon && unitIcon.IsInitialized)
            {
                unitIcon.CleanUp();
            }
        }

        private void PlayParticles()
        {
            ActiveParticles(true);

            // Both effects restart from the beginning on every slot change.
            this.FX_ItemFrameShine.time = 0;
            this.FX_DispathchPopup_TimeReset.time = 0;

            if (null != this.RewardIcon)
            {
                // The shine only plays when a reward icon exists for the current count.
                this.FX_ItemFrameShine.Play();
            }

            this.FX_DispathchPopup_TimeReset.Play();
        }

        private void ActiveParticles(bool active)
        {
            this.FX_ItemFrameShine.gameObject.SetActive(active);
            this.FX_DispathchPopup_TimeReset.gameObject.SetActive(active);
            // Moving the shine to the last sibling draws it over the other UI under the same
            // parent.
            this.FX_ItemFrameShine.transform.SetAsLastSibling();
        }
        #endregion
    }
}
