/*
 * Runs the embassy level-sync board for one region, which has one lead unit icon and a row of
 * follow slots. A click on a slot or on the lead icon reads the region's level-sync data from the
 * world context. It then shows a toast, or builds a sorted list of eligible unit entity ids for a
 * SelectUnitPopup, or opens a confirm or purchase message box. The _OnResult handlers take
 * responses for lead, add, remove and cooldown-reset requests. They apply the changes to the
 * world, replace the region's level-sync component and refresh the icons. SetRegion should run
 * before any click, because every lookup goes through _region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ButtonComponents;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using UI.IconGrids;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.Events;
using Utilities;
using UI.EmbassyComponent.LevelSyncBoardComponent;

namespace UI.EmbassyComponent
{
    public partial class LevelSyncBoard : MonoBehaviour
    {
        /// <summary>
        /// Region that every level-sync lookup reads. It holds the enum's default value until
        /// SetRegion runs. Region.ALL lets units of every region into the candidate lists.
        /// </summary>
        private GameEnums.Region _region;
        
        public UnitIcon LeadUnitIcon;
        /// <summary>
        /// A panel's position in this list is its slot index. That index goes to SetIndex and is
        /// compared against the follows list and the region's max slot count.
        /// </summary>
        public List<FollowUnitIconPanel> FollowUnitIconPanels;

        private void Start()
        {
            for (var i = 0; i < FollowUnitIconPanels.Count; i++)
            {
                // Copy of the loop variable so each listener captures its own slot index. A
                // for-loop variable is shared across iterations, so capturing i directly would
                // give every listener the final value, FollowUnitIconPanels.Count.
                var index = i;
                FollowUnitIconPanels[index].SetIndex(index);
                FollowUnitIconPanels[index].ClickEvent.AddListener(() =>
                {
                    OnClickFollowUnitIconPanelEvent(index);
                });
            }
        }

        /// <summary>
        /// An empty slot is on cooldown while startGameTime has not passed its availTime. For
        /// example, availTime 5000 with startGameTime 4800 gives true, and with 5001 gives false. A
        /// missing level-sync record, an index past the follows list or an occupied slot all count
        /// as not on cooldown.
        /// </summary>
        private bool IsOnCooldown(int index)
        {
            var lvSync = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionLvSync.LvSync;
            if (lvSync == null || lvSync.follows.Count <= index)
                return false;

            var follow = lvSync.follows[index];
            if (!String.IsNullOrEmpty(follow.guid))
                return false;
            
            return Contexts.Start.startGameTime.Value <= follow.availTime;
        }

        /// <summary>
        /// Picks one of five outcomes for a slot click, tested in this order: locked-slot toast,
        /// no-lead toast, add flow, release flow, then paid cooldown reset.
        /// </summary>
        private void OnClickFollowUnitIconPanelEvent(int index)
        {
            var worldRegionEntity = Contexts.World.GetEmbassyRegionEntity(_region.ToString());
            // Slots at or above maxSlot are locked. For example, with maxSlot 3, indexes 0 to 2
            // are usable and a click on index 3 only shows a toast.
            var maxSlot = worldRegionEntity.GetEmbassyRegionLvSyncMaxSlot();
            
            if (index >= maxSlot)
            {
                UIOpener.OpenToastMessage("POPUP_EMBASSY_REGION_LEVELSLOT_SET_NEEDLV");
                return;
            }

            var lvSync = worldRegionEntity.worldEmbassyRegionLvSync.LvSync;
            // Follows can only be set once a lead exists, because follow candidates are capped at
            // the lead's body level.
            if (String.IsNullOrEmpty(lvSync.lead))
            {
                UIOpener.OpenToastMessage("TOASTMSG_NOT_SET_BASE_UNIT");
                return;
            }

            // 추가
            if (index < lvSync.follows.Count && String.IsNullOrEmpty(lvSync.follows[index].guid) && !IsOnCooldown(index)
                || index >= lvSync.follows.Count)
            {
                // This branch is entered when the slot exists, is empty and is not on cooldown, or
                // when the slot lies past the end of the follows list, because && binds tighter
                // than ||. For example, with two follows, a click on index 2 goes straight to
                // adding with no cooldown check.
                var selectableUnitEids = GetSelectableFollowUnitEids();
                if (selectableUnitEids.Count == 0)
                {
                    UIOpener.OpenToastMessage("POPUP_EMBASSY_REGION_LEVELSLOT_NOCARD");
                    return;
                }
                
                UIOpener.OpenMenuUI("ui_villageembassy", "EmbassyLevelSlotPopup", (go) =>
                {
                    var ui = go.GetComponent<SelectUnitPopup>();
                    ui.Init(selectableUnitEids);
                    ui.UnitSelectedEvent.AddListener(() =>
                    {
                        // The popup hands back an entity id, which is turned back into the unit's
                        // guid before the add request is made.
                        var unitE = Contexts.World.GetEntityWithId(ui.SelectedUnitEid);
                        var unitID = unitE.worldGDUnit.GDUnit.id_s;
                        
                        // The duplicate check compares unit data ids, not guids, so another copy
                        // of the same unit already following brings up a message box first.
                        // Pressing OK there still adds the unit and closes the picker.
                        if (IsUnitIDInFollows(unitID))
                        {
                            UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_RELEASE_TITLE"),
                                Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_OVERLAP_DESC01"),
                                    MsgPopup.ButtonFlag.OK, () =>
                                    {
                                        AddLevelSyncFollow(_region.ToString(), index, unitE.worldUnitGuid.Value);
                                        ui.Close();
                                    });
                        }
                        else
                        {
                            AddLevelSyncFollow(_region.ToString(), index, unitE.worldUnitGuid.Value);
                            ui.Close();
                        }
                    });
                });

                return;
            }
            
            // 장기 파견된 서포터 해제
            if (index < lvSync.follows.Count && !String.IsNullOrEmpty(lvSync.follows[index].guid))
            {
                // The cooldown length comes from constants and is formatted as a time string
                // inside the release description.
                var constNum = Contexts.GetConstant<float>("EMBASSY_LVSYNC_FOLLOW_SLOT_COOL");
                UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_RELEASE_TITLE"),
                    Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_RELEASE_DESC01", TextFormatter.FormatTimeString(constNum)),
                    MsgPopup.ButtonFlag.OK, () =>
                    {
                        RemoveLevelSyncFollow(_region.ToString(), index);
                    }, (go) =>
                    {
                        // Relabels the OK button of the newly created message box with the
                        // BTN_RELEASE text key.
                        go.GetComponent<MsgPopup>().SetButtonText(MsgPopup.ButtonFlag.OK, "BTN_RELEASE");
                    });
                return;
            }
            
            // 쿨타임 리셋
            UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_RELEASE_COOLTIME_TITLE"),
                    Contexts.Meta.TextService.Get("POPUP_EMBASSY_REGION_LEVELSLOT_RELEASE_COOLTIME_DESC01"),
                    MsgPopup.ButtonFlag.Purchase, () =>
                    {
                        // Only reached for an existing, empty slot that IsOnCooldown reports as
                        // cooling down. The confirm button here is the purchase button.
                        ResetFollowCool(_region.ToString(), index);
                    }, (go) =>
                    {
                        var record = Contexts.GameData.Get<ConstValu>("EMBASSY_LVSYNC_FOLLOW_RESET_COST");
                        // The price shown is the CRN amount of the reset-cost constant record,
                        // cast to int for the purchase button under PurchaseButtonPanel.
                        go.FindDeepChild("PurchaseButtonPanel").GetComponentInChildren<PurchaseButton>().SetPrice((int) record.valuObj.CRN.amount);
                    });
        }

        /// <summary>
        /// True when any occupied slot holds a unit with the same data id_s. Empty guids are
        /// filtered out before the guid lookup.
        /// </summary>
        private bool IsUnitIDInFollows(string unitID)
        {
            return Contexts.World.GetEmbassyRegionEntity(_region.ToString()).worldEmbassyRegionLvSync.LvSync.follows
                .Where(item => !String.IsNullOrEmpty(item.guid) && Contexts.World.GetEntityWithWorldUnitGuid(item.guid).worldGDUnit.GDUnit.id_s.Equals(unitID))
                        .Count() > 0;
        }
        
        

        /// <summary>
        /// Follow candidates are units in this region (or any region for Region.ALL) that are not
        /// the lead, not already following, and no higher in body level than the lead. With no lead
        /// there is no level cap. Example: with a level-30 lead, a level-31 unit is left out and a
        /// level-30 unit is kept.
        /// </summary>
        private List<int> GetSelectableFollowUnitEids()
        {
            var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
            var lvSync = worldRegionE.worldEmbassyRegionLvSync.LvSync;

            var maxFollowUnitLevel = Int32.MaxValue;
            if (!String.IsNullOrEmpty(lvSync.lead))
            {
                var leadUnitE = Contexts.World.GetEntityWithWorldUnitGuid(lvSync.lead);
                maxFollowUnitLevel = leadUnitE.worldUnitBodyLevel.Value;
            }
            
            var worldWorldUnitMatcher = WorldMatcher.WorldUnitGuid;
            // Every world entity carrying a unit guid starts as a candidate before filtering.
            var worldUnitEntities = Contexts.World.GetGroup(worldWorldUnitMatcher).GetEntities();
            var unitEs = worldUnitEntities.Where(item =>
            {
                var guid = item.worldUnitGuid.Value;
                var unitE = Contexts.World.GetEntityWithWorldUnitGuid(guid);

                if (lvSync != null)
                {
                    if (guid.Equals(lvSync.lead) || lvSync.IsUnitInFollow(guid) || unitE.worldUnitBodyLevel.Value > maxFollowUnitLevel)
                        return false;
                }

                return _region == GameEnums.Region.ALL || item.worldGDUnit.GDUnit.Region.Equals(_region);
            }).ToList();
            
            
            // 정렬
            unitEs.Sort(delegate(WorldEntity x, WorldEntity y)
            {
                // Comparison chain of grade, power, level, family name and skin name, each negated
                // to reverse that comparison. A later key is consulted only while all earlier keys
                // tie.
                var ret = 0;

                if (ret == 0)
                    ret = -1 * x.CompareGrade(y);

                if (ret == 0)
                    ret = -1 * x.ComparePower(y);

                if (ret == 0)
                    ret = -1 * x.CompareLevel(y);

                if (ret == 0)
                    ret = -1 * x.CompareFamilyName(y);

                if (ret == 0)
                    ret = -1 * x.CompareSkinName(y);
                        
                return ret;
            });

            // Returns entity ids, not guids. The picker works with these ids and the caller
            // resolves them through GetEntityWithId.
            return unitEs.Select(item => item.id.Value).ToList();
        }

        /// <summary>
        /// Lead candidates must be at least as high in body level as the highest current follow,
        /// the reverse of the follow cap. For example, follows at levels 25 and 32 admit only units
        /// at 32 or above. With no follows, any level from 1 up qualifies. The lead, follow and
        /// region exclusions and the sort match the follow list.
        /// </summary>
        private List<int> GetSelectableLeadUnitEids()
        {
            var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
            var lvSync = worldRegionE.worldEmbassyRegionLvSync.LvSync;

            var minLeadUnitLevel = 1;
            // Only occupied slots are looked up. The first entry after a descending body-level
            // sort is the highest follow, or null when no follow is set.
            var maxLevelUnitE = lvSync.follows.Where(item => !String.IsNullOrEmpty(item.guid))
                .Select(item => Contexts.World.GetEntityWithWorldUnitGuid(item.guid))
                .OrderByDescending(item => item.worldUnitBodyLevel.Value)
                .FirstOrDefault();
            
            if (maxLevelUnitE != null)
                minLeadUnitLevel = maxLevelUnitE.worldUnitBodyLevel.Value;
            
            var worldWorldUnitMatcher = WorldMatcher.WorldUnitGuid;
            var worldUnitEntities = Contexts.World.GetGroup(worldWorldUnitMatcher).GetEntities();
            var unitEs = worldUnitEntities.Where(item =>
            {
                var guid = item.worldUnitGuid.Value;
                var unitE = Contexts.World.GetEntityWithWorldUnitGuid(guid);

                if (lvSync != null)
                {
                    if (guid.Equals(lvSync.lead) || lvSync.IsUnitInFollow(guid) || unitE.worldUnitBodyLevel.Value < minLeadUnitLevel)
                        return false;
                }

                return _region == GameEnums.Region.ALL || item.worldGDUnit.GDUnit.Region.Equals(_region);
            }).ToList();
            
            
            // 정렬
            unitEs.Sort(delegate(WorldEntity x, WorldEntity y)
            {
                var ret = 0;

                if (ret == 0)
                    ret = -1 * x.CompareGrade(y);

                if (ret == 0)
                    ret = -1 * x.ComparePower(y);

                if (ret == 0)
                    ret = -1 * x.CompareLevel(y);

                if (ret == 0)
                    ret = -1 * x.CompareFamilyName(y);

                if (ret == 0)
                    ret = -1 * x.CompareSkinName(y);
                        
                return ret;
            });

            return unitEs.Select(item => item.id.Value).ToList();
        }

        /// <summary>
        /// Switches the board to a region. It refreshes the lead icon from that region's data and
        /// forwards the region to each follow panel.
        /// </summary>
        public void SetRegion(GameEnums.Region region)
        {
            _region = region;
            UpdateLeadUnitIcon();
            
            FollowUnitIconPanels.ForEach(item =>
            {
                item.SetRegion(region);
            });
        }

        public void OnClickLeadUnitIconPanel()
        {
            // Candidates are computed before anything opens, so an empty list shows a toast
            // instead of an empty picker.
            var selectableUnitEids = GetSelectableLeadUnitEids();
            if (selectableUnitEids.Count == 0)
            {
                UIOpener.OpenToastMessage("POPUP_EMBASSY_REGION_LEVELSLOT_NOCARD");
                return;
            }
            
            UIOpener.OpenMenuUI("ui_villageembassy", "EmbassyLevelSlotPopup", (go) =>
            {
                var ui = go.GetComponent<SelectUnitPopup>();
                ui.Init(selectableUnitEids);
                ui.UnitSelectedEvent.AddListener(() =>
                {
                    var unitE = Contexts.World.GetEntityWithId(ui.SelectedUnitEid);
                    SetLevelSyncLead(_region.ToString(), unitE.worldUnitGuid.Value);
                    ui.Close();
                });
            });
        }

        /// <summary>
        /// Keeps LeadUnitIcon in step with lvSync.lead: shown and initialised when a lead is set,
        /// hidden and cleaned up otherwise. An initialised icon is rebuilt with CleanUp then Init
        /// only when its unit id or follow level differs from the entity's.
        /// </summary>
        private void UpdateLeadUnitIcon()
        {
            var entity = Contexts.World.GetEmbassyRegionEntity(_region);
            var lvSync = entity.worldEmbassyRegionLvSync.LvSync;
            
            if (lvSync != null && !String.IsNullOrEmpty(lvSync.lead))
            {
                LeadUnitIcon.gameObject.SetActive(true);

                var unitEntity = Contexts.World.GetEntityWithWorldUnitGuid(lvSync.lead);

                if (!LeadUnitIcon.IsInitialized)
                {
                    // The icon shows worldUnitFollowLevel rather than body level, plus whether the
                    // unit is level-synced.
                    LeadUnitIcon.Init(unitEntity.worldGDUnit.GDUnit.id_s, unitEntity.worldUnitFollowLevel.Value, unitEntity.IsUnitLevelSynced());
                }
                else
                {
                    if (!LeadUnitIcon.UnitID.Equals(unitEntity.worldGDUnit.GDUnit.id_s) ||
                        !LeadUnitIcon.Level.Equals(unitEntity.worldUnitFollowLevel.Value))
                    {
                        LeadUnitIcon.CleanUp();

                        LeadUnitIcon.Init(unitEntity.worldGDUnit.GDUnit.id_s, unitEntity.worldUnitFollowLevel.Value, unitEntity.IsUnitLevelSynced());
                    }
                }
            }
            else
            {
                LeadUnitIcon.gameObject.SetActive(false);

                if (LeadUnitIcon.IsInitialized)
                {
                    LeadUnitIcon.CleanUp();
                }
            }
        }

        public void OnRegionLevelUpEvent(object sender, EventArgs args)
        {
            // The event args are not read. Every follow panel is simply told to Update.
            FollowUnitIconPanels.ForEach(item => item.Update());
        }

        #region L3 States
        
        /// <summary>
        /// Closes the set-lead loading UI, applies the response to the world and replaces the
        /// region's lvSync. It then refreshes both the lead icon and the follow panels.
        /// </summary>
        private void SetLevelSyncLead_OnResult(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("embassy/setLvSyncLead");
            
            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<EmbassySetLvSyncLead>(l3FuncRes);
            Contexts.World.ApplyChanges(res);

            var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
            var worldRegion = res.regionUpdated;
            // Replacing the component swaps in the response's level-sync record, which
            // IsOnCooldown and the click handlers read from then on.
            worldRegionE.ReplaceWorldEmbassyRegionLvSync(worldRegion.lvSync);

            UpdateLeadUnitIcon();
            
            FollowUnitIconPanels.ForEach(item =>
            {
                item.Update();
            });
        }

        private void ResetLvSyncFollowCool_OnResult(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("embassy/resetLvSyncFollowCool");
            
            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<EmbassyResetLvSyncFollowCool>(l3FuncRes);
            // Changes apply only when res.IsOK. On failure only the loading UI closes and the
            // board stays as it was.
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);

                var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
                var worldRegion = res.regionUpdated;
                worldRegionE.ReplaceWorldEmbassyRegionLvSync(worldRegion.lvSync);
            
                FollowUnitIconPanels.ForEach(item =>
                {
                    item.Update();
                });
            }
        }

        /// <summary>
        /// Follow add and remove responses refresh only the follow panels, and the lead icon is
        /// left as it is.
        /// </summary>
        private void AddLevelSyncFollow_OnResult(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("embassy/addLvSyncFollow");
            
            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<EmbassyAddLvSyncFollow>(l3FuncRes);
            Contexts.World.ApplyChanges(res);

            var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
            var worldRegion = res.regionUpdated;
            worldRegionE.ReplaceWorldEmbassyRegionLvSync(worldRegion.lvSync);
            
            FollowUnitIconPanels.ForEach(item =>
            {
                item.Update();
            });
        }
        
        private void RemoveLevelSyncFollow_OnResult(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("embassy/removeLvSyncFollow");
            
            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<EmbassyRemoveLvSyncFollow>(l3FuncRes);
            Contexts.World.ApplyChanges(res);

            var worldRegionE = Contexts.World.GetEmbassyRegionEntity(_region);
            var worldRegion = res.regionUpdated;
            worldRegionE.ReplaceWorldEmbassyRegionLvSync(worldRegion.lvSync);
            
            FollowUnitIconPanels.ForEach(item =>
            {
                item.Update();
            });
        }

        #endregion

        /// <summary>
        /// Calls CleanUp on the lead icon only if it was initialised.
        /// </summary>
        protected void OnDestroy()
        {
            if(LeadUnitIcon.IsInitialized)
            {
                LeadUnitIcon.CleanUp();
            }
        }
    }
}
