/*
 * Shows the user's owned units in a region-filtered grid, sorted with resettable units first, and
 * lets the player pick one resettable unit as the reset target. The only selection state is
 * _targetUnitEid, where -1 means no target. Every change to it goes through SetTargetUnitEid,
 * which refreshes the message panels, target view, cost board, reset button and grid highlight
 * together. The reset button checks the selection and cost, then opens a confirm popup. When the
 * popup raises its reset event, ResetUnit runs, and its callback clears the selection and rebuilds
 * the grid one frame later.
 */
namespace UI.HallComponent
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UI.IconGrids;
    using UI.Unit;
    using Controllers;

    using GameEnums;
    using FF.Common;
    using FF.Types;
    using CodeStage.AntiCheat.ObscuredTypes;
    using ButtonComponents;
    using global::ButtonComponents.DarkableButtonComponents;
    using FF;
    using FF.GameLog;
    using FF.GameLog.LogData;
    using FENVOLIA.Backend;
    using FF.Types.Valu;

    public partial class ResetTabPanel : MonoBehaviour
    {
        public GameObject TargetUnitNotExistMessagePanel;
        public GameObject SelectTargetUnitMessagePanel;
        public UnitIconGrid UnitIconGrid;
        public RegionFilterPanel RegionFilterPanel;
        public CostBoard CostBoard;
        public DarkableButton ResetButton;

        public UnitViewContainer TargetUnitViewContainer;
        public GameObject AnimationBoard;

        /// <summary>
        /// Every update method treats any negative value as no target, so -1 is the only value
        /// written for that case.
        /// </summary>
        private int _targetUnitEid = -1;

        public void Start()
        {
            // Unity calls OnEnable before Start on the first activation, so the first grid fill
            // uses whatever region the filter panel held before it is set to ALL here.
            RegionFilterPanel.SetRegionToggleOn(Region.ALL);
            // The listener ignores the event argument and rereads RegionFilterPanel.Region through
            // GetSelectableUnitEids.
            RegionFilterPanel.RegionChangedEvent.AddListener(_ =>
            {
                SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids().ToList()));
            });
            // This initialises the panels, cost board and button to the no-target state.
            SetTargetUnitEid(-1);
        }

        public void OnEnable()
        {
            // Tells the currency board to show the allowance and reset-ticket currencies while
            // this tab is active.
            FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) =>
            {
                handler.ShowValu(new List<EValuBoardCurrencyType>
                {
                    EValuBoardCurrencyType.UNIT_ALLOWANCE,
                    EValuBoardCurrencyType.UNIT_RESET_TICKET
                });
            });

            UnitIconGrid.Init();
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.IconHoldEvent.AddListener(OnHoldIcon);
            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids().ToList()));
        }


        /// <summary>
        /// Sets the grid order, marks units in the "Default" party as members, and marks units that
        /// fail IsResetable as inactive.
        /// </summary>
        protected void SetUnitEidsToUnitIconGrid(List<int> values)
        {
            UnitIconGrid.SetUnitEids(SortUnitEids(values));

            WorldEntity userParty = Contexts.WorldInstService.GetUserParty("Default");
            UnitIconGrid.SetMemberUnitEids(userParty.worldPartyUnitEids.Value);

            IEnumerable<int> resetableUnitEids = GetResetableUnitEids();
            // resetableUnitEids is a deferred query, so each Contains call evaluates it again over
            // all owned units. Since this is a membership test, the order of values does not
            // matter here.
            UnitIconGrid.SetInactiveUnitEids(values.Where(eid => !resetableUnitEids.Contains(eid)));
        }

        public void OnDisable()
        {
            SetTargetUnitEid(-1);
            UnitIconGrid.CleanUp();
        }

        /// <summary>
        /// Returns the ids in display order and keeps the same count as the input. Each id is
        /// looked up as a world entity to read the sort keys.
        /// </summary>
        private List<int> SortUnitEids(List<int> eids)
        {
            WorldEntity userParty = Contexts.WorldInstService.GetUserParty("Default");

            var unitEntities = eids.Select(eid => Contexts.World.GetEntityWithId(eid)).ToList();
            var unitDataList = new List<UnitCriterionData>();

            foreach (var worldEntity in unitEntities)
            {
                unitDataList.Add(new UnitCriterionData()
                {
                    EntityID = worldEntity.id.Value,
                    IsResetable = IsResetable(worldEntity),
                    Rarity = worldEntity.worldGDUnit.GDUnit.Rarity,
                    Region = worldEntity.worldGDUnit.GDUnit.Region,
                    Level = (int)worldEntity.worldUnitFollowLevel.Value,

                    Faction = worldEntity.worldGDUnit.GDUnit.Faction,
                    FamilyOrderNumber = worldEntity.worldGDUnit.GDUnit.Family.uiOrder,
                });
            }

            // Sort keys in order: resettable before non-resettable, higher rarity first (the
            // comparison is negated), then ascending region, family uiOrder and faction. For
            // example, two resettable units of rarity 5 and 3 give -1 * 5.CompareTo(3) = -1, so
            // the rarity-5 unit comes first. List.Sort is unstable, so units equal on every key
            // can come out in any order.
            unitDataList.Sort((x, y) =>
            {
                int compareValue = 0;

                if ((x.IsResetable == true) && (y.IsResetable == false))
                    compareValue = -1;

                if ((x.IsResetable == false) && (y.IsResetable == true))
                    compareValue = 1;

                if (compareValue == 0)
                    compareValue = -1 * x.Rarity.CompareTo(y.Rarity);

                if (compareValue == 0)
                    compareValue = x.Region.CompareTo(y.Region);

                if (compareValue == 0)
                    compareValue = x.FamilyOrderNumber.CompareTo(y.FamilyOrderNumber);

                if (compareValue == 0)
                    compareValue = x.Faction.CompareTo(y.Faction);

                return compareValue;
            });

            return unitDataList.Select(data => data.EntityID).ToList();
        }

        public IEnumerable<int> GetSelectableUnitEids()
        {
            // Candidates are entities that are both user-owned and have a unit guid.
            WorldEntity[] unitEntities = Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities();
            Region region = RegionFilterPanel.Region;

            // ALL passes every unit; otherwise the unit's region_s string must equal the enum name
            // of the selected region.
            return unitEntities.Where(item =>
            {
                // Region필터에 맞는 Entity만
                bool isAllRegion_or_sameRegion = (region == Region.ALL) || item.worldGDUnit.GDUnit.region_s.Equals(region.ToString());
                return isAllRegion_or_sameRegion;
            })
            .Select(item => item.id.Value);
        }

        /// <summary>
        /// 영혼 추출/환생 조건: 유닛이 3성 이상일때 => int bodyLevel >= 2
        /// </summary>
        /// <param name="unitE"></param>
        /// <returns></returns>
        private bool IsResetable(WorldEntity unitE)
        {
            return 2 <= unitE.worldUnitBodyLevel.Value;
        }
        /// <summary>
        /// 영혼 추출/환생 조건: 유닛이 3성 이상일때 => int bodyLevel >= 2
        /// </summary>
        /// <returns></returns>
        public IEnumerable<int> GetResetableUnitEids()
        {
            // This is the same predicate as IsResetable, applied to all owned units regardless of
            // the region filter. The message panels and inactive marking therefore look past the
            // current region.
            return Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities().Where(item => IsResetable(item)).Select(item => item.id.Value);
        }

        /// <summary>
        /// Clicking the shown target unit clears the selection.
        /// </summary>
        public void OnClickTargetUnitIcon()
        {
            SetTargetUnitEid(-1);
        }
        private void SetTargetUnitEid(int eid)
        {
            _targetUnitEid = eid;
            OnSetTargetUnitEid();
        }

        /// <summary>
        /// Each refresh reads the new _targetUnitEid, so the field must be set before this runs.
        /// SetTargetUnitEid does that.
        /// </summary>
        private void OnSetTargetUnitEid()
        {
            UpdateSelectTargetUnitMessagePanel();
            UpdateTargetUnitNotExistMessagePanel();
            UpdateTargetUnitView();
            UpdateCostBoard();
            UpdateResetButton();
            UnitIconGrid.SetSelectedUnitEids(new List<int>() { _targetUnitEid });
        }

        private void UpdateTargetUnitNotExistMessagePanel()
        {
            // With no target, exactly one of the two message panels is active. This one shows when
            // there are zero resettable units, and the select-target panel shows when there is at
            // least one. With a target, both are hidden.
            if (_targetUnitEid < 0)
            {
                IEnumerable<int> resetableUnitEids = GetResetableUnitEids();
                TargetUnitNotExistMessagePanel.SetActive(resetableUnitEids.Count() == 0);
            }
            else
            {
                TargetUnitNotExistMessagePanel.SetActive(false);
            }
        }
        private void UpdateSelectTargetUnitMessagePanel()
        {
            if (_targetUnitEid < 0)
            {
                IEnumerable<int> resetableUnitEids = GetResetableUnitEids();
                SelectTargetUnitMessagePanel.SetActive(resetableUnitEids.Count() > 0);
            }
            else
            {
                SelectTargetUnitMessagePanel.SetActive(false);
            }
        }

        private void UpdateTargetUnitView()
        {
            // UnsetUnit runs first, so a previous unit is cleared even when the container is then
            // hidden.
            TargetUnitViewContainer.UnsetUnit();

            bool active = _targetUnitEid >= 0;
            TargetUnitViewContainer.gameObject.SetActive(active);

            if (false == active)
                return;

            TargetUnitViewContainer.SetUnit(_targetUnitEid);
        }

        private void UpdateCostBoard()
        {
            int ticketCount = Contexts.World.GetItemEntity("UNIT_RESET_TICKET").worldInvenItemCount.Value;
            // The constant cost is removed before either cost is set. With no target the board
            // shows one reset ticket; with a target it shows UNIT_RESET_COST_VALU_1.
            CostBoard.UnsetCostValu(Contexts.GetConstValu("UNIT_RESET_COST_VALU_1"));
            if (_targetUnitEid < 0)
            {
                CostBoard.SetCostValu(ValuObj.CreateValuITM("UNIT_RESET_TICKET", 1), true);
            }
            else
            {
                ValuObj costReset = Contexts.GetConstValu("UNIT_RESET_COST_VALU_1");
                CostBoard.SetCostValu(costReset, false);
            }
        }

        private void UpdateResetButton()
        {
            int ticketCount = Contexts.World.GetItemEntity("UNIT_RESET_TICKET").worldInvenItemCount.Value;
            // The button is Normal only with a target and at least one ticket. For example, a
            // ticket count of 0 darkens it even when a unit is selected.
            if ((_targetUnitEid >= 0) && (0 < ticketCount))
            {
                ResetButton.SetButtonState(ButtonState.Normal);
            }
            else
            {
                ResetButton.SetButtonState(ButtonState.Dark);
            }
        }

        public void OnClickIcon(int index)
        {
            // The index is a position in the grid's current order, which SortUnitEids set.
            int unitEid = UnitIconGrid.GetUnitEids().ElementAt(index);
            // Clicking the already selected unit toggles the selection off.
            if (_targetUnitEid == unitEid)
            {
                SetTargetUnitEid(-1);
                return;
            }

            {
                WorldEntity unitE = Contexts.World.GetEntityWithId(unitEid);
                // A non-resettable unit shows a toast and leaves the current selection unchanged.
                if (false == IsResetable(unitE))
                {
                    UIOpener.OpenToastMessage("TOASTMSG_UNIT_CAN_NOT_RESET");
                    return;
                }
                else if (unitE.worldConfLocked.Value == true)
                {
                    // For a locked unit, selection happens only inside the OK callback, after the
                    // unit is unlocked. Closing the box any other way leaves the selection as it
                    // was.
                    UIOpener.OpenMessageBox(
                        Contexts.Meta.TextService.Get("Ascension_CharacterPopup_Unlock"),
                        MsgPopup.ButtonFlag.OK,
                        () =>
                        {
                            Contexts.World.SetUnitLocked(unitE.worldUnitGuid.Value, false);
                            SetTargetUnitEid(unitEid);
                        });
                    return;
                }
            }

            SetTargetUnitEid(unitEid);
        }
        public void OnHoldIcon(int index, PointerEventData eventData)
        {
            // Holding an icon opens the unit's detail view for the "Default" party and does not
            // change the selection.
            int unitEid = UnitIconGrid.GetUnitEids().ElementAt(index);
            UIOpener.OpenUnitDetailInfo(
                (go) =>
                {
                    UnitDetailInfo info = go.GetComponent<UnitDetailInfo>();
                    WorldEntity unitE = Contexts.World.GetEntityWithId(unitEid);
                    info.Init("Default", unitE.id.Value, null);
                });
        }

        public void OnClickResetButton()
        {
            // With no target, a toast is shown and nothing is charged.
            if (_targetUnitEid < 0)
            {
                UIOpener.OpenToastMessage("Ascension_SystemPopup_NeedResetCard");
                return;
            }

            ValuObj resetCost = Contexts.GetConstValu("UNIT_RESET_COST_VALU_1");
            // The check uses cost 1, which the board shows for a selected unit and the reset request pays.
            if (false == Contexts.World.HasConsumable(resetCost))
            {
                UIOpener.OpenValuNotEnoughToastMessage(resetCost);
                return;
            }
            // A new ResetEvent handler is attached each time the popup opens. The handler reads
            // _targetUnitEid when it runs, not when it is attached.
            UIOpener.OpenMenuUI("ui_villagehall", "ConfirmUnitResetPopup", (go) =>
            {
                InitMaterialPopup initMaterialPopup = go.GetComponent<InitMaterialPopup>();
                initMaterialPopup.Init(_targetUnitEid);
                initMaterialPopup.ResetEvent += delegate (object sender, System.EventArgs args)
                {
                    ResetUnit(() =>
                    {
                        // The selection is cleared right away; the grid rebuild waits a frame in
                        // the coroutine.
                        SetTargetUnitEid(-1);
                        StartCoroutine(UpdateUnitIconGridAfterOneTick());
                    });
                };
            });
        }

        IEnumerator UpdateUnitIconGridAfterOneTick()
        {
            yield return null; // 한 프레임을 기다린다.
            // The rebuild re-reads the owned units and the region filter, so the grid's order and
            // inactive marks reflect the reset unit.
            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids().ToList()));
        }

        protected void OnDestroy()
        {
            TargetUnitViewContainer.UnsetUnit();
            // The Unity bool check skips CleanUp when the grid component has already been
            // destroyed.
            if (UnitIconGrid)
            {
                UnitIconGrid.CleanUp();
            }
        }
    }
}
