/*
 * Drives a hall tab where the player picks one of their units as the target of a type conversion,
 * and also holds a soul-extraction flow for that same target. Lifecycle hooks fill a unit icon
 * grid with the player's units, filtered by the region panel and sorted so convertible units come
 * first. _targetUnitEid is the single shared selection: SetTargetUnitEid writes it and then
 * refreshes the grid highlight, button, target view and both panels. Each finished conversion or
 * extraction clears the target and rebuilds the grid.
 */
using UnityEngine;
using FENVOLIA.Backend;
using GameData;
using GameData.JsonObject;
using FF.Types;
using FF.Types.Valu;
using FF.Res;
using FF.GameLog.LogData;

using FF;
using FF.Common;
using FF.GameLog;

using UI.IconGrids;
using UI.Inventory;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using UI.Unit;
using System;

namespace UI.HallComponent
{
    public partial class ConvertTypeTabPanel : MonoBehaviour
    {
        public UnitIconGrid UnitIconGrid;
        public RegionFilterPanel RegionFilterPanel;
        public ButtonComponents.DarkableButton ConvertTypeButton;
        public GameObject ConvertTypePanel;
        public GameObject SelectTargetUnitMessagePanel;
        public GameObject AnimationBoard;
        public UnitViewContainer TargetUnitViewContainer;

        /// <summary>
        /// Selected unit entity id, or -1 when nothing is selected; every UI refresh method reads
        /// it.
        /// </summary>
        private int _targetUnitEid = -1;

        public void Start()
        {
            // Region NONE is the no-filter value, because GetSelectableUnitEids keeps every unit
            // when the region is NONE.
            RegionFilterPanel.SetRegionToggleOn(GameEnums.Region.NONE);

            // Each region change rebuilds the whole grid list, so the grid always matches the
            // current filter.
            RegionFilterPanel.RegionChangedEvent.AddListener(region =>
            {
                SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
            });

            UpdateConvertTypeButton();
            SetTargetUnitEid(-1);
        }

        public void OnClickTargetUnitIcon()
        {
            SetTargetUnitEid(-1);
        }

        public void OnEnable()
        {
            // Asks the currency board to show gold and Spar while this tab is active.
            GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) =>
            {
                handler.ShowValu(new List<GameEnums.EValuBoardCurrencyType>
                {
                    GameEnums.EValuBoardCurrencyType.GOLD,
                    GameEnums.EValuBoardCurrencyType.Spar
                });
            });

            // The grid is initialised and its click/hold listeners attached on every enable;
            // OnDisable calls CleanUp to pair with this.
            UnitIconGrid.Init();
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.IconHoldEvent.AddListener(OnHoldIcon);

            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
        }

        public void OnDisable()
        {
            SetTargetUnitEid(-1);
            UnitIconGrid.CleanUp();
        }

        /// <summary>
        /// Fills the grid with ids in the given order, marks members of the "Default" party, and
        /// marks units that cannot be converted as inactive rather than removing them.
        /// </summary>
        protected void SetUnitEidsToUnitIconGrid(List<int> values)
        {
            UnitIconGrid.SetUnitEids(values);
            
            var party = Contexts.WorldInstService.GetUserParty("Default");
            UnitIconGrid.SetMemberUnitEids(party.worldPartyUnitEids.Value);

            // Inactive ids are those failing IsConverable, so locked units and units with no
            // conversion rule still appear but are greyed.
            var inactiveEids = values
                    .Where(eid => !IsConverable(Contexts.World.GetEntityWithId(eid)))
                    .ToList();
            UnitIconGrid.SetInactiveUnitEids(inactiveEids);
        }

        /// <summary>
        /// A unit is convertible only when game data has a conversion entry for its rarity and
        /// faction and the unit is not config-locked; either failing condition returns false.
        /// </summary>
        private bool IsConverable(WorldEntity unitE)
        {
            var gdConvertType = Contexts.GameData.GetUnitConvertFor(unitE.worldGDUnit.GDUnit.Rarity, unitE.worldGDUnit.GDUnit.Faction);
            return gdConvertType == null || unitE.worldConfLocked.Value ? false : true;
        }

        private List<int> GetSelectableUnitEids()
        {
            var allPlayerEs = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities();
            var region = RegionFilterPanel.Region;
            var sortedUnitEids = allPlayerEs
                .Where(item =>
                {
                    // A unit passes when no region is chosen or when its region_s string equals
                    // the enum name of the chosen region.
                    return region == GameEnums.Region.NONE ||
                        item.worldGDUnit.GDUnit.region_s.Equals(region.ToString());
                })
                .Select(item => item.id.Value)
                .ToList();
            return sortedUnitEids;
        }

        /// <summary>
        /// Orders ids for display by building one criterion record per unit and sorting the records
        /// with a multi-key comparison.
        /// </summary>
        private List<int> SortUnitEids(List<int> eids)
        {
            var myParty = Contexts.WorldInstService.GetUserParty("Default");
            var unitEs = eids
            .Select(eid => Contexts.World.GetEntityWithId(eid))
            .ToList();

            var datas = new List<UnitCriterionData>();
            foreach (var unitE in unitEs)
            {
                datas.Add(new UnitCriterionData
                {
                    EntityID = unitE.id.Value,
                    IsConvertable = IsConverable(unitE),
                    Rarity = unitE.worldGDUnit.GDUnit.Rarity,
                    Region = unitE.worldGDUnit.GDUnit.Region,
                    Level = unitE.worldUnitFollowLevel.Value,
                    Faction = unitE.worldGDUnit.GDUnit.Faction,
                    FamilyOrderNumber = unitE.worldGDUnit.GDUnit.Family.uiOrder
                });
            }

            // Keys in order: convertible before non-convertible, higher rarity first, region
            // ascending, higher follow level first, family uiOrder ascending, faction ascending.
            // Example: two convertible units with rarity 5 and 3 give -1 * 5.CompareTo(3) = -1, so
            // rarity 5 sorts first and later keys are not consulted.
            datas.Sort((x, y) =>
            {
                var result = 0;
                if (x.IsConvertable && !y.IsConvertable)
                {
                    result = -1;
                }
                if (!x.IsConvertable && y.IsConvertable)
                {
                    result = 1;
                }
                if (result == 0)
                {
                    result = -1 * x.Rarity.CompareTo(y.Rarity);
                }
                if (result == 0)
                {
                    result = x.Region.CompareTo(y.Region);
                }
                if (result == 0)
                {
                    result = -1 * x.Level.CompareTo(y.Level);
                }
                if (result == 0)
                {
                    result = x.FamilyOrderNumber.CompareTo(y.FamilyOrderNumber);
                }
                if (result == 0)
                {
                    result = x.Faction.CompareTo(y.Faction);
                }

                return result;
            });

            return datas.Select(data => data.EntityID).ToList();
        }

        private void SetTargetUnitEid(int eid)
        {
            _targetUnitEid = eid;
            OnSetTargetUnitEid();
        }

        /// <summary>
        /// Pushes the new target into every dependent view; an id that is not positive yields an
        /// empty selection list, which clears the grid highlight.
        /// </summary>
        private void OnSetTargetUnitEid()
        {
            var selectEids = new List<int>();
            if (_targetUnitEid > 0)
            {
                selectEids.Add(_targetUnitEid);
            }
            UnitIconGrid.SetSelectedUnitEids(selectEids);

            UpdateConvertTypeButton();
            UpdateTargetUnitView();
            UpdateConvertTypePanel();
            UpdateSelectTargetUnitMessagePanel();
        }

        private void UpdateTargetUnitView()
        {
            // The previous unit view is always unset and hidden first, so clearing the target
            // leaves nothing stale on screen.
            TargetUnitViewContainer.UnsetUnit();
            TargetUnitViewContainer.gameObject.SetActive(false);

            if (_targetUnitEid < 0)
            {
                return;
            }

            TargetUnitViewContainer.gameObject.SetActive(true);
            TargetUnitViewContainer.SetUnit(_targetUnitEid);
        }

        /// <summary>
        /// index is a position in the grid's current id list. Clicking the already selected unit
        /// deselects it; units with no conversion rule only get a toast.
        /// </summary>
        public void OnClickIcon(int index)
        {
            var unitEids = UnitIconGrid.GetUnitEids();
            var unitEid = unitEids.ElementAt(index);

            if (_targetUnitEid == unitEid)
            {
                SetTargetUnitEid(-1);
                return;
            }

            var unitE = Contexts.World.GetEntityWithId(unitEid);
            if (Contexts.GameData.GetUnitConvertFor(unitE.worldGDUnit.GDUnit.Rarity, unitE.worldGDUnit.GDUnit.Faction) == null)
            {
                UIOpener.OpenToastMessage("TOASTMSG_UNIT_CAN_NOT_TYPE_CONVERT");
                return;
            }

            // A locked unit is not selected: the message box's OK only unlocks it, so the player
            // must click the icon again to select it.
            if (unitE.worldConfLocked.Value)
            {
                UIOpener.OpenMessageBox(
                    message: Contexts.Meta.TextService.Get("Ascension_CharacterPopup_Unlock"),
                    buttonFlag: MsgPopup.ButtonFlag.OK,
                    listener: () =>
                    {
                        Contexts.World.SetUnitLocked(
                            unitE.worldUnitGuid.Value,
                            locked: false);
                    });
                return;
            }

            SetTargetUnitEid(unitEid);
        }

        /// <summary>
        /// A long press opens the detail view for the held unit under the "Default" party.
        /// </summary>
        public void OnHoldIcon(int index, PointerEventData eventData)
        {
            var unitEids = UnitIconGrid.GetUnitEids();
            var unitEid = unitEids.ElementAt(index);

            UIOpener.OpenUnitDetailInfo((go) =>
            {
                var detail = go.GetComponent<UnitDetailInfo>();
                var unitE = Contexts.World.GetEntityWithId(unitEid);
                detail.Init("Default", unitE.id.Value);
            });
        }

        private void UpdateConvertTypeButton()
        {
            // The button is NORMAL only when a positive target id is set, otherwise DISABLE.
            ConvertTypeButton.SetButtonState(_targetUnitEid > 0 ? global::ButtonComponents.DarkableButtonComponents.ButtonState.NORMAL : global::ButtonComponents.DarkableButtonComponents.ButtonState.DISABLE,
                                             false);
        }

        /// <summary>
        /// Without a target only a toast is shown; otherwise ConvertPopup opens for the target, and
        /// its DoConvertTypeEvent triggers the same refresh that follows extraction.
        /// </summary>
        public void OnClickConvetTypeButton()
        {
            if (_targetUnitEid < 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_TYPE_CONVERT_NO_SELECT_UNIT");
                return;
            }

            UIOpener.OpenMenuUI("ui_villagehall", "ConvertPopup", go =>
            {
                var convertPopup = go.GetComponent<ConvertPopup>();
                convertPopup.Init(_targetUnitEid);
                convertPopup.DoConvertTypeEvent += (object sender, EventArgs args) =>
                {
                    OnConvertTypeFinishedEvent();
                };
            });
        }

        /// <summary>
        /// First step of the extraction confirmation chain: units with follow level 2 or more get a
        /// growth warning before continuing to phase B, lower levels go straight on.
        /// </summary>
        private void ExtractPhaseA()
        {
            var unitE = Contexts.World.GetEntityWithId(_targetUnitEid);
            if (unitE.worldUnitFollowLevel.Value >= 2)
            {
                OpenWarnPopup(
                    titleText: Contexts.Meta.TextService.Get("POPUP_WARNING_COMBINE_GROWTH_TITLE"),
                    descText: Contexts.Meta.TextService.Get("POPUP_WARNING_COMBINE_GROWTH_DESC"),
                    callback: () => ExtractPhaseB());
                return;
            }

            ExtractPhaseB();
        }

        /// <summary>
        /// Units outside the "Default" party skip the team warning. For party members the warning
        /// is shown, and after OK the step is refused when every filled slot (ids &gt;= 0) holds
        /// the target; for example slots [5, -1, -1] with target 5 give a count of 1 out of 1 and
        /// show the failure toast, while [5, 7] continue.
        /// </summary>
        private void ExtractPhaseB()
        {
            var party = Contexts.WorldInstService.GetUserParty("Default");
            if (!party.worldPartyUnitEids.Value.Contains(_targetUnitEid))
            {
                ExtractPhaseC();
                return;
            }

            var memberEs = party.worldPartyUnitEids.Value.Where(eid => eid >= 0);
            var memberInMaterialCount = memberEs.Where(eid => eid == _targetUnitEid).Count();
            OpenWarnPopup(
                    titleText: Contexts.Meta.TextService.Get("POPUP_WARNING_ASCENSION_TEAM_MEMBER_TITLE"),
                    descText: Contexts.Meta.TextService.Get("POPUP_WARNING_ASCENSION_TEAM_MEMBER_ DESC"),
                    callback: () =>
                    {
                        var allMemberInMaterial = memberInMaterialCount > 0 && memberInMaterialCount == memberEs.Count();
                        if (allMemberInMaterial)
                        {
                            UIOpener.OpenToastMessage("TOASTMSG_ASCENSION_FAIL_TEAM_MEMBER");
                            return;
                        }

                        ExtractPhaseC();
                    });
        }

        /// <summary>
        /// A stored user config flag skips the final confirmation popup and extracts directly;
        /// otherwise Extract runs only from the popup's extract event.
        /// </summary>
        private void ExtractPhaseC()
        {
            if (Contexts.World.GetUserConfigBoolValue("ucfg#b#stop_showing_confirm_soul_extraction_popup"))
            {
                Extract();
                return;
            }

            UIOpener.OpenMenuUI("ui_villagehall", "NecromanticPopup", go =>
            {
                var ui = go.GetComponent<ConfirmSoulExtractionPopup>();
                ui.ExtractEvent.AddListener(() =>
                {
                    ui.Close();
                    Extract();
                });
            });
        }

        /// <summary>
        /// Shows a caution popup whose OK button closes it and then runs the callback, so each
        /// phase continues only through OK.
        /// </summary>
        private void OpenWarnPopup(string titleText, string descText, UnityAction callback)
        {
            UIOpener.OpenMenuUI("ui_villagehall", "HallCautionPopup", go =>
            {
                var popup = go.GetComponent<HallCautionPopup>();
                popup.SetTitleText(titleText);
                popup.SetDescText(descText);
                popup.OKButtonClickedEvent.AddListener(() =>
                {
                    popup.Close();
                    callback();
                });
            });
        }

        private void UpdateConvertTypePanel()
        {
            ConvertTypePanel.SetActive(_targetUnitEid > 0);
        }

        private void UpdateSelectTargetUnitMessagePanel()
        {
            SelectTargetUnitMessagePanel.SetActive(_targetUnitEid < 0);
        }

        /// <summary>
        /// Removes the target from the "Default" party first, restarting the idle battle when
        /// CutMembers reports a change, then starts extraction with a result handler.
        /// </summary>
        private void Extract()
        {
            var world = Contexts.World;
            if (world.CutMembers("Default", new List<int> { _targetUnitEid }))
            {
                GameInst.BattleRoot.RestartIdleBattle();
            }

            Extract((res) =>
            {
                // Non-OK results are ignored, leaving the selection and grid unchanged.
                if (res.IsOK)
                {
                    var itemGdID = string.Empty;
                    var itemGrade = GameEnums.GradeName.Legendary;
                    // Chooses the one item to feature. The first item is always taken; a later
                    // item replaces it only when its grade compares above the running maximum,
                    // which starts at Legendary.
                    foreach (var valu in res.enchantItemValus)
                    {
                        var itemGd = Contexts.GameData.Get<Item>(valu.ITM.itemID);
                        if (string.IsNullOrEmpty(itemGdID) || itemGrade < itemGd.GradeName)
                        {
                            itemGdID = itemGd.id;
                        }
                        itemGrade = itemGrade < itemGd.GradeName ? itemGd.GradeName : itemGrade;
                    }

                    UIOpener.OpenMenuUI("ui_inven", "InventorySoulDetailPopup", (go) =>
                    {
                        var popup = go.GetComponent<UIInventoryPopup>();

                        var itemGD = Contexts.GameData.Get<Item>(itemGdID);
                        var itemValu = ValuObj.CreateValuITM(itemGD.id, 1);

                        popup.Initialize(itemValu, itemGD.NameText, itemGD.DescText, itemGD.SubCatTextID);

                        // Every result except the featured item is kept for a follow-up resource
                        // popup, shown only when the soul popup closes and only when that list is
                        // not empty.
                        var addValuResults = res.addValuResults.Where(addValuResult => addValuResult.valuObj.Category != Category.ITM || addValuResult.valuObj.ITM.itemID != itemGdID).ToList();
                        if (addValuResults.Count > 0)
                        {
                            popup.CloseEvent += (object sender, CloseEventArgs args) =>
                            {
                                UIOpener.OpenCommonValuPopupUI("POPUP_RETURN_RESOURCE_TITLE", addValuResults);
                            };
                        }
                    });

                    // Results are applied to the world before the selection is cleared and the
                    // grid is rebuilt, so the rebuilt list reflects the extraction.
                    world.ApplyChanges(res);

                    SetTargetUnitEid(-1);
                    SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
                }
            });
        }

        protected void OnDestroy()
        {
            TargetUnitViewContainer.UnsetUnit();
            // Unity's object check skips CleanUp when the grid component has already been
            // destroyed.
            if (UnitIconGrid)
            {
                UnitIconGrid.CleanUp();
            }
        }

        /// <summary>
        /// After a conversion the target is cleared and the grid rebuilt from fresh world data,
        /// since the unit's data may now sort or filter differently.
        /// </summary>
        private void OnConvertTypeFinishedEvent()
        {
            SetTargetUnitEid(-1);
            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
        }
    }
}
