/*
 * Lists user unit families as buttons and opens a per-family unit window on click. Start keeps
 * families with userUnit set, orders them by uiOrder and adds one button per family carrying its
 * id. The click handler opens the Valu/Unit test UI and passes that id to its SetFamily.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using GameData.JsonObject;
using GameEnums;
using UI.ContTest;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestValuUnitFamily : ContTestWindowBase
    {
        public GameObject UnitFamilyRows;

        protected override void Start()
        {
            base.Start();

            List<GameData.JsonObject.UnitFamily> l = Contexts.GameData.GetList<GameData.JsonObject.UnitFamily>().Where(e => e.userUnit).ToList();
            // Ascending uiOrder: a family with uiOrder 1 is placed before one with 3.
            l.Sort((f1, f2) => f1.uiOrder - f2.uiOrder);

            foreach (GameData.JsonObject.UnitFamily unitFamily in l)
            {
                if (unitFamily.userUnit)
                {
                    GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/UnitFamilyButton")
                        .CreateInst(UnitFamilyRows.transform, false);
            
                    ContTestButton button = go.AddComponent<ContTestButton>();
                    button.Params.Strs["familyID"] = unitFamily.id;
                    button.OnClick.AddListener(OnFamilyButtonPressed);

                    // The label reads "[id] name", where the name is the family id looked up as a
                    // text key.
                    go.GetComponentInChildren<Text>().text = $"[{unitFamily.id}] {Contexts.Meta.TextService.Get(unitFamily.id)}";
                }
            }
        }
        
        private void OnFamilyButtonPressed(ContTestButtonParams prms)
        {
            // SetFamily runs on the GameObject that the opener hands to the callback, using the id
            // stored on the clicked button.
            UIOpener.OpenContTestUI("Valu/Unit", go =>
            {
                ContTestValuUnit componentUI = go.GetComponent<ContTestValuUnit>();
                componentUI.SetFamily(prms.Strs["familyID"]);
            });    
        }
    }
}
