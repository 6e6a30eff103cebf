/*
 * Builds a list of rows for units that can be ascended and sends the rows the player selects to
 * the ascension service. Init asks the service for quick-ascend sets for the player's units, falls
 * back to recommended sets when there are none, and creates one pooled row per set. The ascend
 * button gathers the selected rows and checks for an empty selection and for grown material units.
 * It then calls Ascend, whose callback closes the popup, raises AscensionFinishedEvent and opens a
 * result popup. Rows live in _rows from Init until the close handler returns them to the pool.
 */
using System.Collections.Generic;
using UI.Asset;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;
using System;
using FF.Res;
using Meta;
using Meta.AscensionServiceComponents;
using UI.QuickAscendPopupComponents;

namespace UI
{
    public class QuickAscendPopup : T2MenuUI
    {
        public GameObject AscendableUnitListPanel;

        private IAscensionService _ascensionService;
        /// <summary>
        /// Pooled row objects created by AddRows; the close handler empties it and the ascend
        /// button reads it.
        /// </summary>
        private List<ObjectFromSPA> _rows;

        public event EventHandler AscensionFinishedEvent;

        public void Init(IAscensionService ascensionService)
        {
            _ascensionService = ascensionService;
            
            _rows = new List<ObjectFromSPA>();

            // Entity ids of every player unit; both service queries below take this same sequence.
            IEnumerable<int> playerUnitEids = Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities().Select(e => e.id.Value);

            IEnumerable<AscendableUnitSet> quickAscendableUnitSets = _ascensionService.GetQuickAscendableUnitSets(playerUnitEids);
            IEnumerable<AscendableUnitSet> recommandAscendableUnitSets = _ascensionService.GetRecommandAscendableUnitSets(playerUnitEids);

            // Both queries have already run, but recommended sets are shown only when there are no
            // quick sets; when both are empty the panel stays empty.
            if (quickAscendableUnitSets.Count() > 0)
            {
                AddRows(quickAscendableUnitSets);
            }
            else
            {
                if(recommandAscendableUnitSets.Count() > 0)
                    AddRows(recommandAscendableUnitSets);
            }
            
            // Each row is cleaned up before it goes back to the pool, and the list is cleared so
            // no row is returned twice.
            this.CloseEvent += (sender, args) =>
            {
                _rows.ForEach(go =>
                {
                    go.GetComponent<QuickAscendRow>().CleanUp();
                    SPAPool.Return(ref go);
                });
                _rows.Clear();
            };
        }

        private void AddRows(IEnumerable<AscendableUnitSet> ascendableUnitSets)
        {
            foreach (var ascendableUnitSet in ascendableUnitSets)
            {
                // Each set gets its own pooled row, parented under the list panel and activated
                // explicitly after it leaves the pool.
                var go = SPAPool.GetUI("ui_villagehall", "EasyCombinationRow", AscendableUnitListPanel.transform);
                go.gameObject.SetActive(true);

                var row = go.GetComponent<QuickAscendRow>();
                row.Init(ascendableUnitSet.BaseUnitEid, ascendableUnitSet.MaterialUnitEids, true);

                _rows.Add(go);
            }
        }

        public void OnClickAscendButton()
        {
            var ascendableUnitSets = new List<AscendableUnitSet>();
            // The selection state lives on the row components, so each selected row is turned back
            // into a new set from its base and material ids.
            _rows.ForEach(go =>
            {
                // 승급에 사용할 row만 뽑아옴
                var row = go.GetComponent<QuickAscendPopupComponents.QuickAscendRow>();
                if (!row.IsSelected)
                    return;

                var ascendableUnitSet = new AscendableUnitSet()
                {
                    BaseUnitEid = row.BaseUnitEid,
                    MaterialUnitEids = row.MaterialUnitEids
                };

                ascendableUnitSets.Add(ascendableUnitSet);
            });

            // 뽑힌 ascendableUnitSets가 없으면 팝업 뛰우기
            if (ascendableUnitSets.Count() == 0)
            {
                // With no selected row the service is never called; a toast is shown instead.
                FF.UIOpener.OpenToastMessage("Ascension_SystemPopup_NeedBasecard");
                return;
            }
            
            // 성장된 카드가 있으면 팝업 뛰우기
            if (_ascensionService.IsGrownUnitInMaterialUnits(ascendableUnitSets))
            {
                // Grown units among the materials need a confirmation first, and Ascend runs only
                // from the OK callback. Without growth it runs at once below.
                FF.UIOpener.OpenMessageBox("Ascension_CharacterPopup_ growth", MsgPopup.ButtonFlag.OK,
                    () => Ascend(ascendableUnitSets));
                return;
            }

            Ascend(ascendableUnitSets);
        }

        private void Ascend(List<AscendableUnitSet> ascendableUnitSets)
        {
            // All work after ascension happens in the service's callback, so the popup stays open
            // until a result arrives.
            _ascensionService.Ascend(ascendableUnitSets,
                res =>
                {
                    // 팝업 닫기
                    this.Close();
                    
                    // Ascended 이벤트 호출
                    if (AscensionFinishedEvent != null)
                    {
                        // Listeners are told only after the popup has been closed.
                        AscensionFinishedEvent(this, EventArgs.Empty);
                    }

                    // 승급 결과 팝업 띄우기
                    var popupResults = new List<AddValuResult>();

                    // Each result adds one unit entry built from its new type id, and the gear
                    // from the material units is appended after the unit entries.
                    foreach (var r in res.results)
                    {
                        var baseUnit = Contexts.World.GetEntityWithWorldUnitGuid(r.baseUnitGuid);

                        var popupResult = new AddValuResult()
                        {
                            valuObj = FF.Types.Valu.ValuObj.CreateValuUNT(r.newTypeID)
                        };

                        popupResults.Add(popupResult);
                    }

                    var gearResults = res.matUnitEquipGears;

                    popupResults.AddRange(gearResults);

                    FF.UIOpener.OpenCommonValuPopupUI(popupResults);
                });
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
