/*
 * Lets the player pick one unlocked Legendary unit from their roster and extract it through a
 * chain of confirmation steps. A region filter and a sort order decide which units the grid lists.
 * Every unit of the chosen region is shown, but units that cannot be extracted are marked
 * inactive. The chosen unit id is kept in _targetUnitEid, where -1 means none, and every change
 * goes through SetTargetUnitEid so the grid selection, button, preview and panels stay in step.
 * Clicking Extract runs ExtractPhaseA, B and C in order, and each phase may insert a popup before
 * going on. The result handler then applies the returned changes, shows the obtained soul item and
 * refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UI.ButtonComponents;
using UI.IconGrids;
using UI.Inventory;
using UI.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Meta;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using FF.GameLog;
using FF.GameLog.LogData;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using FF.Common;
using UnitToEnchantItem = FF.Res.UnitToEnchantItem;

namespace UI.HallComponent
{
    public partial class SoulExtractionTabPanel : MonoBehaviour
    {
        public UnitIconGrid UnitIconGrid;
        public RegionFilterPanel RegionFilterPanel;
        public DarkableButton ExtractButton;
        public GameObject ExtractPanel;
        public GameObject SelectTargetUnitMessagePanel;
        public GameObject AnimationBoard;
        public UnitViewContainer TargetUnitViewContainer;

        /// <summary>
        /// Id of the unit chosen for extraction, with -1 meaning no selection. Change it only
        /// through SetTargetUnitEid so that the dependent views refresh.
        /// </summary>
        private int _targetUnitEid = -1;

        /// <summary>
        /// Unity calls Start after the first OnEnable, so the grid is already filled at this point.
        /// From here on, each region change rebuilds the list with the same filter and sort that
        /// OnEnable uses.
        /// </summary>
        public void Start()
        {
            RegionFilterPanel.SetRegionToggleOn(GameEnums.Region.ALL);
            RegionFilterPanel.RegionChangedEvent.AddListener(region => { SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids())); });

            UpdateExtractButton();
            // Clearing the target here also puts the extract panel, message panel and preview into
            // their empty state.
            SetTargetUnitEid(-1);
        }

        /// <summary>
        /// Tapping the preview of the chosen unit deselects it.
        /// </summary>
        public void OnClickTargetUnitIcon()
        {
            SetTargetUnitEid(-1);
        }

        /// <summary>
        /// Runs on every activation: it shows the two currencies on the shared board, prepares the
        /// grid, hooks the click and hold handlers, and fills the grid with the filtered, sorted
        /// unit ids.
        /// </summary>
        public void OnEnable()
        {
            GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => handler.ShowValu(new List<GameEnums.EValuBoardCurrencyType>
            {
                GameEnums.EValuBoardCurrencyType.ColdResource,
                GameEnums.EValuBoardCurrencyType.Valubit,
            }));


            UnitIconGrid.Init();
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.IconHoldEvent.AddListener(OnHoldIcon);


            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
        }

        public void OnDisable()
        {
            // Leaving the tab drops the selection, so the panel starts without a target when it is
            // shown again.
            SetTargetUnitEid(-1);
            UnitIconGrid.CleanUp();
        }

        protected void SetUnitEidsToUnitIconGrid(List<int> values)
        {
            UnitIconGrid.SetUnitEids(values);
            var userPartyE = Contexts.WorldInstService.GetUserParty("Default");
            // Passes the unit ids from the "Default" party's slots to the grid as member units.
            UnitIconGrid.SetMemberUnitEids(userPartyE.worldPartyUnitEids.Value);
            // Units that are not extractable still appear in the grid but are shown as inactive.
            // Tapping one shows a toast, or for a locked Legend unit the unlock prompt, instead of
            // selecting it.
            UnitIconGrid.SetInactiveUnitEids(values.Where(eid => !IsExtractable(Contexts.World.GetEntityWithId(eid))).ToList());
        }

        private bool IsExtractable(WorldEntity unitE)
        {
            // A unit qualifies only when its grade is Legendary and it is not locked. OnClickIcon
            // checks the same two conditions one at a time so it can give a different response for
            // each.
            return unitE.worldGDUnit.GDUnit.GradeName.Equals(GameEnums.GradeName.Legendary) && unitE.worldConfLocked.Value == false;
        }

        private List<int> GetSelectableUnitEids()
        {
            var unitEs = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities();
            var region = RegionFilterPanel.Region;
            // With Region.ALL every player unit passes. Otherwise a unit's region_s text must
            // equal the name of the selected enum value.
            return unitEs.Where(item => region == GameEnums.Region.ALL || item.worldGDUnit.GDUnit.region_s.Equals(region.ToString())).Select(item => item.id.Value).ToList();
        }

        private List<int> SortUnitEids(List<int> eids)
        {
            var userPartyE = Contexts.WorldInstService.GetUserParty("Default");
            var unitEs = eids.Select(eid => Contexts.World.GetEntityWithId(eid)).ToList();


            // Copies the sort keys out of each entity so the comparison does not read entity
            // components again for every pair.
            var criterionDatas = new List<UnitCriterionData>();

            foreach (var unitE in unitEs)
            {
                criterionDatas.Add(new UnitCriterionData()
                {
                    EntityID = unitE.id.Value,
                    IsExtractable = IsExtractable(unitE),
                    Rarity = unitE.worldGDUnit.GDUnit.Rarity,
                    Region = unitE.worldGDUnit.GDUnit.Region,
                    Level = unitE.worldUnitFollowLevel.Value,
                    Faction = unitE.worldGDUnit.GDUnit.Faction,
                    FamilyOrderNumber = unitE.worldGDUnit.GDUnit.Family.uiOrder
                });
            }

            // Sort order: extractable units first, then rarity from high to low, region ascending,
            // level from high to low, family uiOrder ascending, and faction ascending. For
            // example, two extractable units with equal rarity and region at levels 5 and 3 give
            // -1 * 5.CompareTo(3) = -1, so the level 5 unit comes first.
            criterionDatas.Sort((x, y) =>
            {
                var result = 0;

                if (x.IsExtractable && !y.IsExtractable) result = -1;
                if (!x.IsExtractable && y.IsExtractable) result = 1;

                if (result == 0) result = -1 * x.Rarity.CompareTo(y.Rarity);
                if (result == 0) result = x.Region.CompareTo(y.Region);
                if (result == 0) result = -1 * x.Level.CompareTo(y.Level);
                if (result == 0) result = x.FamilyOrderNumber.CompareTo(y.FamilyOrderNumber);
                if (result == 0) result = x.Faction.CompareTo(y.Faction);

                return result;
            });

            return criterionDatas.Select(data => data.EntityID).ToList();
        }

        private void SetTargetUnitEid(int eid)
        {
            _targetUnitEid = eid;
            OnSetTargetUnitEid();
        }

        private void OnSetTargetUnitEid()
        {
            // The grid takes a list, which holds one id when a unit is chosen and is empty
            // otherwise.
            var selectedEids = new List<int>();

            if (_targetUnitEid > 0)
            {
                selectedEids.Add(_targetUnitEid);
            }

            UnitIconGrid.SetSelectedUnitEids(selectedEids);

            // Each of these updates reads _targetUnitEid, so the field must be set before this
            // sequence runs.
            UpdateExtractButton();
            UpdateTargetUnitView();
            UpdateExtractPanel();
            UpdateSelectTargetUnitMessagePanel();
        }

        private void UpdateTargetUnitView()
        {
            // The container is reset and hidden first, and shown again only when a unit is
            // selected.
            TargetUnitViewContainer.UnsetUnit();
            TargetUnitViewContainer.gameObject.SetActive(false);

            if (_targetUnitEid < 0)
            {
                return;
            }

            TargetUnitViewContainer.gameObject.SetActive(true);
            TargetUnitViewContainer.SetUnit(_targetUnitEid);
        }

        public void OnClickIcon(int index)
        {
            // The grid reports a position, which is mapped back to an entity id through the grid's
            // current id list.
            var eid = UnitIconGrid.GetUnitEids().ElementAt(index);

            // Tapping the unit that is already chosen toggles the selection off.
            if (_targetUnitEid == eid)
            {
                SetTargetUnitEid(-1);
                return;
            }

            var unitE = Contexts.World.GetEntityWithId(eid);

            if (unitE.worldGDUnit.GDUnit.GradeName.Equals(GameEnums.GradeName.Legendary) == false)
            {
                UIOpener.OpenToastMessage("TOASTMSG_UNIT_CAN_NOT_LEGEND_DISASSEMBLE");
                return;
            }

            var lockFlag = unitE.worldConfLocked.Value;
            var bodyLevel = (int)unitE.worldUnitBodyLevel.Value;

            // A locked Legendary unit is not selected here. Confirming the message box only
            // unlocks it, and the player must tap it again to choose it.
            if (lockFlag)
            {
                UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("Ascension_CharacterPopup_Unlock"), MsgPopup.ButtonFlag.OK, () =>
                {
                    Contexts.World.SetUnitLocked(unitE.worldUnitGuid.Value, false);
                });
                return;
            }

            SetTargetUnitEid(eid);
        }

        public void OnHoldIcon(int index, PointerEventData eventData)
        {
            // Holding an icon opens the detail view for that unit in the "Default" context without
            // changing the selection.
            var unitEid = UnitIconGrid.GetUnitEids().ElementAt(index);

            UIOpener.OpenUnitDetailInfo(go =>
            {
                var ui = go.GetComponent<UnitDetailInfo>();
                var unitE = Contexts.World.GetEntityWithId(unitEid);

                ui.Init("Default", unitE.id.Value, null);
            });
        }


        private void UpdateExtractButton()
        {
            // The button is enabled only while a target is set. OnClickExtractButton checks again
            // anyway and shows a toast when nothing is selected.
            ExtractButton.SetButtonState(_targetUnitEid > 0 ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Enable : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disable);
        }


        public void OnClickExtractButton()
        {
            if (_targetUnitEid > 0)
            {
                ExtractPhaseA();
            }
            else
            {
                UIOpener.OpenToastMessage("TOASTMSG_ASCENSION_LEGEND_DISASSEMBLE_NOT_SELECT");
            }
        }

        /// <summary>
        /// First step: a unit at follow level 2 or higher needs the growth warning popup confirmed
        /// before continuing, while a lower level goes straight to the next step.
        /// </summary>
        private void ExtractPhaseA()
        {
            var unitLevel = (int) Contexts.World
                .GetEntityWithId(_targetUnitEid).worldUnitFollowLevel.Value;

            if (unitLevel >= 2)
            {
                OpenWarnPopup(
                    Contexts.Meta.TextService.Get("POPUP_WARNING_COMBINE_GROWTH_TITLE"),
                    Contexts.Meta.TextService.Get("POPUP_WARNING_COMBINE_GROWTH_DESC"),
                    () => ExtractPhaseB()
                );
            }
            else
            {
                ExtractPhaseB();
            }
        }


        /// <summary>
        /// Second step: if the target is in the "Default" party, a warning is shown, and confirming
        /// it still stops when the target is the party's only unit. Negative slot ids are skipped.
        /// For slots [5, -1, -1] with target 5, the match count 1 equals the member count 1, so the
        /// failure toast appears. For [5, 7], the count is 1 of 2 and extraction continues.
        /// </summary>
        private void ExtractPhaseB()
        {
            var userPartyE = Contexts.WorldInstService.GetUserParty("Default");

            if (userPartyE.worldPartyUnitEids.Value.Contains(_targetUnitEid))
            {
                var memberEs = userPartyE.worldPartyUnitEids.Value.Where(eid => eid >= 0);
                var memberInMaterialCount = memberEs.Where(eid => eid == _targetUnitEid).Count();

                OpenWarnPopup(
                    Contexts.Meta.TextService.Get("POPUP_WARNING_ASCENSION_TEAM_MEMBER_TITLE"),
                    Contexts.Meta.TextService.Get("POPUP_WARNING_ASCENSION_TEAM_MEMBER_ DESC"),
                    () =>
                    {
                        if (memberInMaterialCount > 0 && memberInMaterialCount == memberEs.Count())
                        {
                            UIOpener.OpenToastMessage("TOASTMSG_ASCENSION_FAIL_TEAM_MEMBER");
                            return;
                        }

                        ExtractPhaseC();
                    });
            }
            else
            {
                ExtractPhaseC();
            }
        }

        /// <summary>
        /// Third step: a stored user config flag skips the final confirmation. Otherwise the
        /// NecromanticPopup's extract event closes the popup and runs Extract.
        /// </summary>
        private void ExtractPhaseC()
        {
            var stopShowingConfirmPopup =
                Contexts.World.GetUserConfigBoolValue("ucfg#b#stop_showing_confirm_soul_extraction_popup");

            if (stopShowingConfirmPopup)
            {
                Extract();
            }
            else
            {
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
        }

        /// <summary>
        /// Shared by steps A and B. The callback runs only after OK is pressed, and the popup is
        /// closed before the callback so that the next popup does not open while this one is still
        /// showing.
        /// </summary>
        private void OpenWarnPopup(string titleText, string descText, UnityAction callback)
        {
            UIOpener.OpenMenuUI("ui_villagehall", "HallCautionPopup", go =>
            {
                var ui = go.GetComponent<HallCautionPopup>();
                ui.SetTitleText(titleText);
                ui.SetDescText(descText);

                ui.OKButtonClickedEvent.AddListener(() =>
                {
                    ui.Close();
                    callback();
                });
            });
        }

        private void UpdateExtractPanel()
        {
            ExtractPanel.SetActive(_targetUnitEid > 0);
        }

        private void UpdateSelectTargetUnitMessagePanel()
        {
            SelectTargetUnitMessagePanel.SetActive(_targetUnitEid < 0);
        }

        private void Extract()
        {
            var world = Contexts.World;
            // Removes the target from the "Default" party before extraction, and restarts the idle
            // battle when CutMembers returns true.
            if(world.CutMembers("Default", new List<int>{_targetUnitEid}))
                GameInst.BattleRoot.RestartIdleBattle();

            // Passes the result handler to the callback overload of Extract.
            Extract(OnExtractFinished);
        }

        private void OnExtractFinished(UnitToEnchantItem res)
        {
            // When the result is not OK, nothing on screen changes and the selection is kept.
            if (res.IsOK == false)
            {
                return;
            }

            // Picks the soul item to display. The first item is always taken. A later item
            // replaces it only when its grade compares greater than the highest grade tracked so
            // far, which starts at Legendary. For example, with a Legendary item followed by a
            // higher-graded one, the second item is shown.
            var topGrade = GameEnums.GradeName.Legendary;
            var itemID = string.Empty;

            foreach (var enchantItemValu in res.enchantItemValus)
            {
                var gdItem = Contexts.GameData.Get<Item>(enchantItemValu.ITM.itemID);

                if (string.IsNullOrEmpty(itemID) || topGrade < gdItem.GradeName)
                {
                    itemID = gdItem.id;
                }

                topGrade = topGrade < gdItem.GradeName ? gdItem.GradeName : topGrade;
            }

            UIOpener.OpenMenuUI("ui_inven", "InventorySoulDetailPopup", go =>
            {
                var ui = go.GetComponent<UIInventoryPopup>();
                var soulItem = Contexts.GameData.Get<Item>(itemID);
                // The popup shows a single unit of the chosen soul item.
                var soulValu = ValuObj.CreateValuITM(soulItem.id, 1, false);
                ui.Initialize(soulValu, soulItem.NameText, soulItem.DescText, soulItem.SubCatTextID, false);

                // Every other returned entry, except items with the shown soul item's id, is
                // listed in a second popup that opens once the soul popup closes. If there are no
                // other entries, that popup is not opened.
                var addValuResults = res.addValuResults
                    .Where(addValuResult => addValuResult.valuObj.Category != Category.ITM || addValuResult.valuObj.ITM.itemID != itemID)
                    .ToList();

                if (addValuResults.Count > 0)
                {
                    ui.CloseEvent += (sender, args) =>
                    {
                        UIOpener.OpenCommonValuPopupUI("POPUP_RETURN_RESOURCE_TITLE", addValuResults);
                    };
                }
            });

            // The returned changes are applied to the world, then the selection is cleared and the
            // grid is rebuilt so the list reflects those changes.
            Contexts.World.ApplyChanges(res);
            SetTargetUnitEid(-1);
            SetUnitEidsToUnitIconGrid(SortUnitEids(GetSelectableUnitEids()));
        }

        protected void OnDestroy()
        {
            TargetUnitViewContainer.UnsetUnit();

            // The grid reference is checked because Unity may already have destroyed that object
            // during teardown.
            if (UnitIconGrid)
            {
                UnitIconGrid.CleanUp();
            }
        }
    }
}
