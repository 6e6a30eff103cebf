/*
 * Builds one family row: the family id, its localized name and an "Add All" button carrying the
 * family id. Then it adds one add button for each ownable unit of that family, sorted by rarity
 * and then by faction.
 */
using System.Collections.Generic;
using FF.Res;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestValuUnitFamRow : MonoBehaviour
    {
        public Text FamilyID;
        public Text FamilyName;
        public GameObject UnitAddButtons;
        
        public void SetupFamily(GameData.JsonObject.UnitFamily dFamily)
        {
            FamilyID.text = dFamily.id;
            FamilyName.text = Contexts.Meta.TextService.Get(dFamily.id);
            
            GameObject addAllUnitsButtonGo = Contexts.Meta.AssetService
                .LoadAssetPrefab("ui_conttest", "Valu/UnitFamilyButton")
                .CreateInst(UnitAddButtons.transform, false);
        
            // The button component is added at runtime and gets familyID under this key, which
            // OnFamilyAddAllButtonPressed receives through its params.
            ContTestButton addAllUnitsButton = addAllUnitsButtonGo.AddComponent<ContTestButton>();
            addAllUnitsButton.Params.Strs["familyID"] = dFamily.id;
            addAllUnitsButton.OnClick.AddListener(OnFamilyAddAllButtonPressed);
            
            addAllUnitsButtonGo.GetComponentInChildren<Text>().text = $"Add All {dFamily.id}";

            // Only units with ownable_s set and a family_s equal to this family id are kept. An
            // empty result leaves only the Add All button.
            List<GameData.JsonObject.Unit> l = Contexts.GameData.GetList<GameData.JsonObject.Unit>().FindAll(e => e.ownable_s && e.family_s == dFamily.id);
            // Sorts by rarity_s ascending and breaks ties by Faction, so two units of equal rarity
            // fall in faction order. List.Sort is not stable, so units equal on both keys may
            // appear in any order.
            l.Sort((u1, u2) =>
            {
                if (u1.rarity_s != u2.rarity_s)
                {
                    return u1.rarity_s.CompareTo(u2.rarity_s);
                }

                return u1.Faction.CompareTo(u2.Faction);
            });
            
            foreach (GameData.JsonObject.Unit unit in l)
            {
                GameObject unitButtonGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/UnitAddButton").CreateInst(UnitAddButtons.transform, false);
                ContTestValuUnitAddButton unitAddButton = unitButtonGo.GetComponent<ContTestValuUnitAddButton>();
                unitAddButton.SetUnit(unit); 
            }
        }
    }
}
