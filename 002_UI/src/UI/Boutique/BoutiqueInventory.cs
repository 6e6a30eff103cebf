/*
 * Shows the player's units as a grid of unit cards that can be narrowed by region and sorted, and
 * keeps that grid current through Entitas listeners. Awake sets up the slot grid and registers the
 * listeners, and Start applies the first filter and sort. After that, world changes route back
 * through UpdateSlotGrid, UpdateSlotCountText and UpdateOpenExpandInventoryPopupButtonPanelState.
 * A unit removal only raises a flag, and the grid is rebuilt later in Update. New-unit flags are
 * cleared when the tab or object is hidden, and the disassembly unlock is checked again on each
 * main dungeon zone change until it is unlocked.
 */
using DG.Tweening;
using Entitas;
using FF;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Badge;
using UI.ManageParty;
using UI.Unit;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using UnityEngine.Events;
using ScrollRect = UnityEngine.UI.ScrollRect;

namespace UI.Boutique
{
    /// <summary>
    /// Each Entitas listener added in Awake is removed again in OnDestroy, except the zone
    /// listener, which UpdateUnitsDisassemButton may already have removed.
    /// </summary>
    public class BoutiqueInventory : MainTab, IWorldUnitAnyGuidListener, IWorldHeroAnySlotExpandCountListener,
        IWorldMainDungeonAnyZoneListener, IWorldPartyUnitEidsListener, IWorldHeroShopAnyVipLevelListener
    {
        public ScrollRect ScrollRect;
        public UnitCardSlotGrid SlotGrid;

        public List<Toggle> RegionFilterToggles;

        public GameObject OpenBoutiqueInventoryGuideButton;
        public GameObject BoutiqueInventoryGuideHelpText;

        public Text SlotCountText;

        public GameObject OpenExpandInventoryPopupButtonPanel;
        public GameObject ExpandedAnimation;

        /// <summary>
        /// Player unit group shared by the count text and the removal callback; its count is the
        /// owned total shown in the slot count.
        /// </summary>
        private IGroup<WorldEntity> _unitEs;
        /// <summary>
        /// Region applied by UpdateSlotGrid; ALL shows every player unit.
        /// </summary>
        private GameEnums.Region _region;
        private bool _showPartyJoinedIconCheckMark;

        /// <summary>
        /// Set by OnUnitEntityRemoved and cleared in Update, so several removals in one frame cause
        /// a single grid rebuild.
        /// </summary>
        private bool _unitRemoved;

        UIContentsUnlockHelper s_kUnlockHelper = null;
        /// <summary>
        /// True once disassembly is unlocked and the zone listener has already been removed;
        /// OnDestroy reads it so that listener is not removed twice.
        /// </summary>
        bool m_bIsUnlockDisassemButton = false;
        public Animator Animator;

        protected override void Awake()
        {
            base.Awake();

            SlotGrid.IsInBoutiqueInven = true;
            SlotGrid.SetPartyType(GameEnums.PartyType.Default);

            SlotGrid.SetEnableBadgeDot(true);

            // Returns 0 for every pair, so the pre-sort step ranks no unit ahead of another.
            SlotGrid.CustomPreSortComparisonFunc = (x, y) =>
            {
                return 0;
            };

            _unitEs = Contexts.WorldUnitHelperService.GetPlayerUnits();
            // Removal only raises a flag here; the grid itself is rebuilt in Update.
            _unitEs.OnEntityRemoved += OnUnitEntityRemoved;

            Contexts.World.worldListenerUIEntity.AddWorldUnitAnyGuidListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldHeroAnySlotExpandCountListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldHeroShopAnyVipLevelListener(this);
            // The default party's unit id list drives the joined marks on cards, so any change to
            // it rebuilds the grid.
            Contexts.WorldInstService.GetUserParty("Default").AddWorldPartyUnitEidsListener(this);

            EnableCanvasEvent.AddListener(OnEnableCanvasEvent);

            // When openning main base canvas, automatically sorted by power.
            UIBattle.Instance.MainBaseCanvasEnabledEvent.AddListener(() =>
            {
                // The main base opening resets the sort to power ascending only while this tab's
                // canvas is showing; a hidden tab keeps its sort.
                if (_canvas.enabled)
                {
                    SlotGrid.SetSortType(SortType.Power);
                    SlotGrid.SetSortOrderType(SortOrderType.Ascend);
                }
            });

            // unlock system.
            s_kUnlockHelper = UIContentsUnlockHelper.Instance;
        }

        /// <summary>
        /// Clears the new-added flag of every player unit that still has it set. Ids are resolved
        /// again through GetEntityWithId, and units that no longer resolve are skipped. The guids
        /// of the flagged units are then passed in one call.
        /// </summary>
        void UnsetNewAddedForUnits()
        {
            var ownerUnitGuids = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities()
                .ToList().Select(e => e.id.Value).ToList()
                .Select(eid => Contexts.World.GetEntityWithId(eid)).Where(e => e != null && e.worldConfNewAdded.Value)
                .ToList().Select(e => e.worldUnitGuid.Value)
                .ToList();

            Contexts.World.UnsetNewAddedForUnits(ownerUnitGuids);
        }

        private void OnDestroy()
        {
            _unitEs.OnEntityRemoved -= OnUnitEntityRemoved;

            Contexts.World.worldListenerUIEntity.RemoveWorldUnitAnyGuidListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroAnySlotExpandCountListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroShopAnyVipLevelListener(this);
            Contexts.WorldInstService.GetUserParty("Default").RemoveWorldPartyUnitEidsListener(this);

            // Removes the zone listener only if UpdateUnitsDisassemButton has not already done so.
            if (!m_bIsUnlockDisassemButton)
                Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);

            s_kUnlockHelper = null;
        }

        public void OnClickOpenUnitDisassemblyButton()
        {
            // The menu opens only when the helper returns true for the disassembly content; on
            // false the click ends here.
            if (!s_kUnlockHelper.TryShowToastMessageByLockContent(UnlockContentsType.UNIT_UI_UNITS_DISASSEM))
                return;

            UIOpener.OpenMenuUI("Boutique/BoutiqueDisassembly");
        }

        /// <summary>
        /// Writes "owned/limit" for unit slots. With 30 units and a limit of 30, the owned number
        /// is wrapped in a colour tag, giving "&lt;color=...&gt;30&lt;/color&gt;/30". With 28 units
        /// the text is plain "28/30". Only exact equality gets the colour.
        /// </summary>
        public void UpdateSlotCountText()
        {
            var unitHeroSlotLimit = Contexts.World.GetHeroSlotLimitCurr("SLOT_UNIT");
            if (_unitEs.count == unitHeroSlotLimit)
            {
                SlotCountText.text = $"<color=#F05A42FF>{_unitEs.count}</color>/{unitHeroSlotLimit}";
                return;
            }

            SlotCountText.text = $"{_unitEs.count}/{unitHeroSlotLimit}";
        }

        public void UpdateOpenExpandInventoryPopupButtonPanelState()
        {
            // Looks up the SLOT_UNIT row in game data; if there is none, the panel keeps its
            // current state.
            var slot = Contexts.GameData.GetList<SlotLimit>().Find(item => item.id.Equals("SLOT_UNIT"));
            if (slot != null)
            {
                var slotLimitEntity = Contexts.World.GetSlotLimitEntity(slot.id);
                // The expand button stays visible until the expand count reaches the row's
                // maxExpand: 3 of 5 shows it, 5 of 5 hides it.
                OpenExpandInventoryPopupButtonPanel.SetActive(slotLimitEntity.worldHeroSlotExpandCount.Value != slot.maxExpand);
            }
        }

        public void OnClickSetActivePowerToggle(bool value)
        {
            // Stored as 1 or 0 under a fixed key, so the choice persists in PlayerPrefs.
            PlayerPrefs.SetInt("BoutiqueInventory#PowerCheckMark", value ? 1 : 0);
            Controllers.AudioController.PlaySFX("UI_SELECT", false);
        }

        private void Start()
        {
            var kUnitEntities = _unitEs.GetEntities().ToList();
            
            // A card gets the new tag while its unit's new-added flag is set.
            SlotGrid.SetNewTagActivationCaseFunc(unitE => unitE.worldConfNewAdded.Value);
            // The new-gear tag needs a follow level above 1 and at least one of the three gear
            // parts reporting a better option.
            SlotGrid.SetNewGearTagActivationCaseFunc(unitE => unitE.worldUnitFollowLevel.Value > 1 &&
                (unitE.worldUnitGearPartGABetterAvail.Value ||
                 unitE.worldUnitGearPartGBBetterAvail.Value ||
                 unitE.worldUnitGearPartGCBetterAvail.Value));

            // Toggle positions match region enum values, since the filter handler casts the index
            // directly, so only the toggle at ALL's index starts on.
            for (int i = 0; i < RegionFilterToggles.Count; i++)
            {
                RegionFilterToggles[i].isOn = i == (int)GameEnums.Region.ALL;
            }
            ApplyRegionFilter(GameEnums.Region.ALL);

            SlotGrid.SetSortType(SortType.Power);
            SlotGrid.SetSortOrderType(SortOrderType.Ascend);

            SlotGrid.UnitCardClickEvent.AddListener(OnUnitCardClickEvent);

            UpdateSlotCountText();
            UpdateOpenExpandInventoryPopupButtonPanelState();
            UpdateUnitsDisassemButton();
        }

        public override void EnableTab(bool enabled)
        {
            // Checked before base.EnableTab so it sees whether the tab was showing; only a visible
            // tab being closed clears the new-added flags.
            if (_canvas.enabled && !enabled)
            {
                UnsetNewAddedForUnits();
            }
            base.EnableTab(enabled);

            if (!enabled)
            {
                // Every disable clears the grid's record of which new units were shown.
                SlotGrid.ClearShownNewUnitEids();
            }
        }

        public void OnClickOpenExpandInventoryPopupButton()
        {
            var slot = Contexts.GameData.GetList<SlotLimit>().Find(item => item.id.Equals("SLOT_UNIT"));
            if (slot != null)
            {
                var slotLimitEntity = Contexts.World.GetSlotLimitEntity(slot.id);
                // Already at maximum expansion, so no popup is opened.
                if (slotLimitEntity.worldHeroSlotExpandCount.Value == slot.maxExpand)
                {
                    return;
                }

                UIOpener.OpenMenuUI("ExpandInventoryPopup", delegate (GameObject go)
                {
                    var ui = go.GetComponent<ExpandInventoryPopup>();
                    ui.Init("SLOT_UNIT", "");

                    ui.ExpandedEvent += (sender, args) =>
                    {
                        UIOpener.OpenToastMessage("EXPAND_INVENTORY_POPUP_EXPENDED");
                    };

                    // Declared as null first so the handler can unsubscribe itself; the expand
                    // animation then plays once, on this popup's first finish.
                    EventHandler onExpandFinished = null;
                    onExpandFinished = delegate (object sender, EventArgs args)
                    {
                        ui.ExpandFinishedEvent -= onExpandFinished;
                        ExpandedAnimation.SetActive(true);
                    };
                    ui.ExpandFinishedEvent += onExpandFinished;
                });
            }
        }

        public void OnClickFilterToggleEvent(int index)
        {
            // The toggle index is cast straight to a region value.
            ApplyRegionFilter((GameEnums.Region)index);
        }

        public void ApplyRegionFilter(GameEnums.Region region)
        {
            Controllers.AudioController.PlaySFX("UI_TOUCH", false);
            // Stops scroll momentum and resets the position before the content changes, so the
            // list starts from the top for the new filter.
            ScrollRect.StopMovement();
            SlotGrid.ResetScrollPosition();
            _region = region;
            UpdateSlotGrid();
        }

        private void UpdateSlotGrid()
        {
            // ALL takes every player unit; otherwise a unit is kept when its game-data region
            // string equals the enum name of _region.
            if (Equals(_region, GameEnums.Region.ALL))
            {
                SlotGrid.SetUnitEntities(Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities().ToList());
            }
            else
            {
                var playerUnits = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities().ToList().Where(item => item.worldGDUnit.GDUnit.region_s.Equals(_region.ToString())).ToList();
                SlotGrid.SetUnitEntities(playerUnits);
            }
            
            // Joined marks are applied again after each content change, so filtered cards still
            // show default party membership.
            var party = Contexts.WorldInstService.GetUserParty("Default");
            SlotGrid.SetJoinedUnit(party.worldPartyUnitEids.Value);
        }

        public void OnSortTypeChangedEvent(SortType sortType)
        {
            SlotGrid.SetSortType(sortType);
        }

        public void OnSortOrderTypeChangedEvent(SortOrderType sortOrderType)
        {
            SlotGrid.SetSortOrderType(sortOrderType);
        }

        private void UnsetUnitCard(UnitCardSlot slot)
        {
            slot.UnsetUnitCard();
        }

        private void SetUnitCard(UnitCardSlot slot, GameEnums.PartyType partyType, UnitCard.UnitCard card)
        {
            slot.SetUnitCard(partyType, card);
        }

        public void Show(bool value)
        {
            // All new-added flags are cleared only on a change from visible to hidden, not when
            // showing the object or hiding it again.
            if (gameObject.activeSelf && !value)
            {
                Contexts.World.UnsetNewAddedForAllUnits();
            }

            gameObject.SetActive(value);
        }

        public void OnEnableCanvasEvent()
        {
            // Each canvas enable replays the opening animation and resets the view: first toggle
            // on, region ALL, power ascending.
            Animator.SetTrigger("PlayOpening");

            SlotGrid.ResetScrollPosition();
            ScrollRect.StopMovement();

            RegionFilterToggles[0].isOn = true;
            _region = GameEnums.Region.ALL;

            // Emptying the grid first means the two sort setters below act on no cards;
            // UpdateSlotGrid then loads the units once.
            SlotGrid.SetUnitEntities(new List<WorldEntity>());
            
            SlotGrid.SetSortType(SortType.Power);
            SlotGrid.SetSortOrderType(SortOrderType.Ascend);

            UpdateSlotGrid();
        }

        private void OnSetShowPartyJoinedIcon()
        {
            if (_showPartyJoinedIconCheckMark)
            {
                var party = Contexts.WorldInstService.GetUserParty(GameEnums.PartyType.Default.ToString());
                SlotGrid.SetJoinedUnit(party.worldPartyUnitEids.Value);
            }
            else
            {
                SlotGrid.SetJoinedUnit(new List<int>());
            }
        }

        private void OnUnitCardClickEvent(UnitCard.UnitCard card)
        {
            // Opens the detail view for the clicked unit, passing the default party name, the
            // unit's id and the grid's current unit id list.
            UIOpener.OpenUnitDetailInfo(delegate (GameObject go)
            {
                var ui = go.GetComponent<UnitDetailInfo>();
                ui.Init("Default", card.GetUnitEntity().id.Value, SlotGrid.GetUnitEids());
            });
        }

        private void OnUnitEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            _unitRemoved = true;
        }

        #region worldUnitAnyGuid

        /// <summary>
        /// Any unit guid change refreshes the grid, the count text and the expand button state.
        /// </summary>
        public void OnWorldUnitAnyGuid(WorldEntity entity, string Value)
        {
            UpdateSlotGrid();
            UpdateSlotCountText();
            UpdateOpenExpandInventoryPopupButtonPanelState();
        }
        #endregion worldUnitAnyGuid

        #region worldHeroAnySlotExpandCount
        /// <summary>
        /// Expansion count changes refresh the count text and whether the expand button shows; the
        /// grid itself is left as it is.
        /// </summary>
        public void OnWorldHeroAnySlotExpandCount(WorldEntity entity, int value)
        {
            UpdateSlotCountText();
            UpdateOpenExpandInventoryPopupButtonPanelState();
        }
        #endregion worldHeroAnySlotExpandCount

        private void Update()
        {
            // Handles removals flagged by OnUnitEntityRemoved, then resets the flag after the
            // rebuild.
            if (_unitRemoved)
            {
                UpdateSlotGrid();
                UpdateSlotCountText();
                _unitRemoved = false;
            }
        }

        void UpdateUnitsDisassemButton()
        {
            // Once unlocked, the zone listener is removed, so later zone changes stop triggering
            // this check; while locked, it stays registered.
            if (s_kUnlockHelper.IsUnlockedContent(UnlockContentsType.UNIT_UI_UNITS_DISASSEM))
            {
                m_bIsUnlockDisassemButton = true;
                Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
            }
            else
                m_bIsUnlockDisassemButton = false;
        }

        #region IWorldMainDungeonAnyZoneListener
        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            UpdateUnitsDisassemButton();
        }
        #endregion

        public void OnClickEditPartyButton()
        {
            UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", delegate (GameObject go)
            {
                var ui = go.GetComponent<ManageParty.ManageParty>();
                ui.Open(GameEnums.PartyType.Default.ToString());
                ui.ShowButton(ManageParty.ManageParty.ButtonFlag.REVERT | ManageParty.ManageParty.ButtonFlag.SAVE);
            });
        }

        public void OnClickHeroMapButton()
        {
            // The loading screen is opened before the hero map menu is requested.
            UIOpener.OpenLoadingUI(GameEnums.WaitAsmtInfo.FINISH_ASMT.ToString());

            UIOpener.OpenMenuUI("ui_heromap", "HeroMap", delegate (GameObject go)
            {
                go.GetComponent<HeroMap>().Init();
            });
        }

        public void OnWorldPartyUnitEids(WorldEntity entity, List<int> value)
        {
            // Party membership changed, so the grid is rebuilt to update the joined marks.
            UpdateSlotGrid();
        }

        public void OnExpandedAnimationFinishedEvent()
        {
            // Called when the expand animation ends to hide it again, so the next expansion can
            // reactivate it.
            ExpandedAnimation.SetActive(false);
        }

        #region worldHeroShopAnyVipLevel

        public void OnWorldHeroShopAnyVipLevel(WorldEntity entity, int value)
        {
            // VIP level changes refresh only the count text, whose limit comes from
            // GetHeroSlotLimitCurr.
            UpdateSlotCountText();
        }
        #endregion worldHeroShopAnyVipLevel
    }
}
