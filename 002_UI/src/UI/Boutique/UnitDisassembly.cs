/*
 * Menu where the player picks units to break down for coins. Start builds the selectable list,
 * shows it in a unit card grid sorted by power descending, and subscribes to card clicks and world
 * unit-destroy events. Each change to the selection refreshes the confirm button, the expected
 * coin total and the empty-list panel. Confirming sends the selected unit guids to the backend,
 * and a successful response is applied to the world with its rewards shown in a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using Entitas;
using FF;
using GameEnums;
using FENVOLIA.Backend;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Res = FF.Res;

namespace UI.Boutique
{
    /// <summary>
    /// Serializable so the event can be wired in the inspector.
    /// </summary>
    [Serializable]
    public class UnitDisassembledEvent : UnityEvent<Dictionary<GameData.JsonObject.Item, int>> { }

    public class UnitDisassembly : T2MenuUI, IWorldAnyUnitWillBeDestroyedListener
    {
        public AnimationButton CancelButton;
        public AnimationButton OpenDisassemblyConfirmButton;
        public SortMenu SortMenu;
        public UnitCardSlotGrid SlotGrid;
        public Text ExpectingUnitDisassemCoinText;
        
        public GameObject SelectAllCommonGradeUnitButton;
        
        public GameObject DisperseThirdPhaseFirstStep_HelpText;
        public GameObject DisperseThirdPhaseSecondStep_HelpText;

        [SerializeField]
        public UnitDisassembledEvent UnitDisassembledEvent;

        protected List<int> _allJoinedUnitEid;
        /// <summary>
        /// Selected units in click order. Select-all replaces this list with a new one.
        /// </summary>
        public List<WorldEntity> _selectedUnitEntites;

        [SerializeField]
        GameObject m_kEmptyDisassembleCardTextPanel;

        protected override void Start()
        {
            base.Start();

            _selectedUnitEntites = new List<WorldEntity>();

            SlotGrid.UnitCardSlotClickEvent.AddListener(OnUnitCardSlotClickEvent);
            SlotGrid.SetUnitEntities(GetSelectableUnitEntities());
            SlotGrid.SetSortType(SortType.Power);
            SlotGrid.SetSortOrderType(SortOrderType.Descend);

            UpdateOpenDisassemblyButton();
            UpdateExpectingUnitDisassemCoinText();
            UpdateEmptyDisaseembleCardTextPanel();

            // Any invocation of UnitDisassembledEvent closes the menu.
            UnitDisassembledEvent.AddListener(_ => { Close(); });

            CancelButton.OnClick.AddListener(OnCancelButton);
            OpenDisassemblyConfirmButton.OnClick.AddListener(OnClickOpenDisassemblyConfirmButton);
            Contexts.World.worldListenerUIEntity.AddWorldAnyUnitWillBeDestroyedListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Contexts.World.worldListenerUIEntity.RemoveWorldAnyUnitWillBeDestroyedListener(this);
        }

        /// <summary>
        /// Recomputed from the current world on each call. A unit must be at or below the
        /// disassembly grade cap and not in the "Default" party.
        /// </summary>
        public List<WorldEntity> GetSelectableUnitEntities()
        {
            var partyE = Contexts.WorldInstService.GetUserParty("Default");
            return Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities().ToList()
                .Where(e => e.worldGDUnit.GDUnit.GradeName <= GameEnums.GradeConvert.MaxUnitGradeForDisassem
                    && !partyE.worldPartyUnitEids.Value.Contains(e.id.Value)).ToList();
        }

        private void OnCancelButton()
        {
            Close();
        }

        void OnUnitCardSlotClickEvent(UnitCardSlot slot)
        {
            var unitEntity = slot.GetUnitCard().GetUnitEntity();
            // A click toggles selection. A locked unit can be deselected but not selected; trying
            // to select it shows the UNIT_DISASSEMBLY_LOCKED_UNIT toast instead.
            if (_selectedUnitEntites.Contains(unitEntity) == true)
            {
                RemoveSelectedUnit(unitEntity);
                SlotGrid.DeselectUnit(unitEntity.id.Value);
            }
            else
            {
                if (unitEntity.worldConfLocked.Value == true)
                {
                    UIOpener.OpenToastMessage("UNIT_DISASSEMBLY_LOCKED_UNIT");
                    return;
                }
                
                // The grid marks a selection inside AddSelectedUnit, but clears the mark here,
                // outside RemoveSelectedUnit.
                AddSelectedUnit(unitEntity);
            }
        }

        void AddSelectedUnit(WorldEntity unitEntity)
        {
            _selectedUnitEntites.Add(unitEntity);
            SlotGrid.SelectUnit(unitEntity.id.Value);

            OnUpdateSelectedUnits();
        }

        void RemoveSelectedUnit(WorldEntity unitEntity)
        {
            _selectedUnitEntites.Remove(unitEntity);

            OnUpdateSelectedUnits();
        }

        void OnUpdateSelectedUnits()
        {
            UpdateOpenDisassemblyButton();
            UpdateExpectingUnitDisassemCoinText();
            UpdateEmptyDisaseembleCardTextPanel();
        }

        void UpdateOpenDisassemblyButton()
        {
            OpenDisassemblyConfirmButton.Interactable = (_selectedUnitEntites.Count > 0);
        }

        int GetExpectingUnitDisassemCoin()
        {
            var ExpectingCoin = 0;

            // For each selected unit, adds the coin value of the first UnitDisassemCoin row whose
            // rarity matches; a unit with no row adds 0. Two units worth 10 and one worth 25 give
            // 45.
            var gdUdcs = Contexts.Meta.GD.GetList<GameData.JsonObject.UnitDisassemCoin>();
            _selectedUnitEntites.ForEach(e =>
            {
                var GDUdc = gdUdcs.Find(item => item.rarity == e.worldGDUnit.GDUnit.rarity_s);
                if (GDUdc != null)
                {
                    ExpectingCoin += GDUdc.coin;
                }
            });

            return ExpectingCoin;
        }

        void UpdateExpectingUnitDisassemCoinText()
        {
            ExpectingUnitDisassemCoinText.text = $"{GetExpectingUnitDisassemCoin()}";
        }
        
        /// <summary>
        /// Depends on whether any unit is selectable, not on the current selection.
        /// </summary>
        void UpdateEmptyDisaseembleCardTextPanel()
        {
            if(GetSelectableUnitEntities().Count > 0)
                m_kEmptyDisassembleCardTextPanel.SetActive(false);
            else
                m_kEmptyDisassembleCardTextPanel.SetActive(true);
        }

        public void OnClickOpenDisassemblyConfirmButton()
        {
            // A unit with follow level above 1 counts as grown. If any is selected, a Yes/No box
            // with relabelled Yes text appears, and only Yes runs Disassemble.
            var isGrownUnitExist = false;
            _selectedUnitEntites.ForEach(e =>
            {
                if (e.worldUnitFollowLevel.Value > 1)
                {
                    isGrownUnitExist = true;
                }
            });

            if (isGrownUnitExist)
            {
                UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("BOUTIQUE_DISASSEMBLY_Select_GrownCard"), MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                    () => { Disassemble(); },
                    (go) => { go.GetComponent<MsgPopup>().SetButtonText(MsgPopup.ButtonFlag.Yes, "BOUTIQUE_DIAASSEMBLY_BTN02"); });
            }
            else
            {
                Disassemble();
            }
        }

        void Disassemble()
        {
            // On failure nothing is applied and the selection stays as it was.
            Disassemble(res =>
            {
                if (res.IsOK)
                {
                    // The response's changes go into the world before the empty-list panel is
                    // rechecked against it.
                    Contexts.World.ApplyChanges(res);
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    UpdateEmptyDisaseembleCardTextPanel();
                }
            });
        }

        public void OnClickSelectAllCommonGradeUnitButton()
        {
            // Locked units are never added by select-all.
            var selectableEntities = GetSelectableUnitEntities().Where(e => e.worldConfLocked.Value == false).ToList();
            if (selectableEntities.Count == 0)
            {
                UIOpener.OpenToastMessage("UNIT_DISASSEMBLY_NOTHING_TO_SELECT");
                return;
            }

            var remainedEntities = selectableEntities.Where(e =>
                _selectedUnitEntites.Exists(suE => suE.id.Value == e.id.Value) == false).ToList();

            // Works as a toggle: it appends every unlocked selectable unit not yet selected, or
            // clears the whole selection when all are already selected. With 5 unlocked units and
            // 2 selected, 3 are appended; pressing again clears all 5.
            if (remainedEntities.Count > 0)
            {
                _selectedUnitEntites = _selectedUnitEntites.Concat(remainedEntities).ToList();
            }
            else
            {
                _selectedUnitEntites.Clear();
            }

            // Here the grid's selection is replaced as a whole rather than unit by unit.
            SlotGrid.SetSelectedUnitEids(_selectedUnitEntites.Select(e => e.id.Value).ToList());

            AudioController.PlaySFX("UI_TOUCH", false);

            OnUpdateSelectedUnits();
        }

        void Disassemble(Action<Res.UnitDisassem> callback)
        {
            // The request identifies units by guid, while the grid and selection checks use entity
            // ids.
            var guids = _selectedUnitEntites.Select(e => e.worldUnitGuid.Value).ToArray();
            
            // The loading overlay is keyed by the request name and closed with the same key when
            // the response arrives, before the callback runs.
            UIOpener.OpenLoadingUI("unit/disassemV2");
            
            CommonFunc.unitDisassem(
                    guids,
                    l3FuncRes =>
                    {
                        UIOpener.CloseLoadingUI("unit/disassemV2");
                        var funcRes = l3FuncRes.FuncResFromL3Res<Res.UnitDisassem>();
                        callback(funcRes);
                        if (funcRes.IsOK == true)
                        {
                            // The event is logged only for a successful response, after the
                            // callback.
                            SDKHelper.Instance.LogEvent("team", "team_hero_Dismantle");
                        }
                    }
            );
        }

        public override void OnAndroidBackButton()
        {
            OnCancelButton();
        }

        /// <summary>
        /// Refreshes the derived displays when any unit is about to be destroyed; the selection
        /// list itself is not changed here.
        /// </summary>
        public void OnWorldAnyUnitWillBeDestroyed(WorldEntity entity)
        {
            UpdateOpenDisassemblyButton();
            UpdateExpectingUnitDisassemCoinText();
            UpdateEmptyDisaseembleCardTextPanel();
        }
    }
}
