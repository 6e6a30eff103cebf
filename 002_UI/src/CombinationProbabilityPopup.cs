/*
 * Lists the random outcomes of each unit ascension that has a non-empty randUnitFilter. For each
 * such ascension it adds a family header for the base unit. For each possible result unit it then
 * adds a type row with that unit's chance and a detail row with its card. Everything is appended
 * under Contents in that order, so the list reads header, then type/detail pairs.
 */
using Utilities;
using UnityEngine;
using UI;
using UI.Inventory;
using UI.Icons;
using UnityEngine.SceneManagement;
using Meta;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using FF.Types.Valu;
using GameEnums;

public class CombinationProbabilityPopup : T2MenuUI
{
    public Transform Contents;
	PrefabAsset FamilyRow { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagehall", "CombinationProbabilityPopupFamilyRow"); } }
	PrefabAsset Row { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagehall", "CombinationProbabilityPopupRow"); } }
	PrefabAsset TypeRow { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagehall", "CombinationProbabilityPopupTypeRow"); } }
    #region Input

    public override void OnAndroidBackButton()
    {
        Close();
    }
    #endregion
    public void Initialize()
    {
        var ascends = Contexts.GameData.GetList<UnitAscend>();
        // Ascensions without a random filter have no chance table here and are skipped.
        var units = ascends.Where((ascend) => {
            return string.IsNullOrEmpty(ascend.randUnitFilter) == false;
        }).ToList();
        foreach (var ascend in units)
        {
            var baseUnit = Contexts.GameData.Get<Unit>(ascend.baseUnitID);
            var familyRow = FamilyRow.CreateInst(Contents, false).GetComponent<CombinationProbabilityPopupFamilyRow>();
            familyRow.Initialize(baseUnit);
            foreach (var value in ascend.randUnitGCObj_chanceValues)
            {
                var unit = Contexts.GameData.Get<Unit>(value.id);
                var typeRow = TypeRow.CreateInst(Contents, false).GetComponent<CombinationProbabilityPopupTypeRow>();
                // The rate is a fraction: 0.25 becomes 25 and shows as "25%" in the type row.
                typeRow.Initialize(unit, value.rate * 100);

                // The detail row is created right after its type row, so each percentage sits
                // directly above the unit it belongs to.
                var row = Row.CreateInst(Contents, false).GetComponent<CombinationProbabilityPopupRow>();
                row.Initialize(unit);
            }
        }
    }
}
