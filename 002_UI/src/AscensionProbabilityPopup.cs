/*
 * Builds a probability list for the "Legendary" enchant entry. Each chance group becomes one grade
 * row, followed by one row per item in that group, and every row is created under Contents in
 * order. Groups are ordered by the grade of their first item, highest enum value first. Nothing is
 * cleared before rows are added, so each call to Initialize appends a full new set of rows.
 */
using Utilities;
using System;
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

public class AscensionProbabilityPopup : T2MenuUI
{
    /// <summary>
    /// Parent for every generated row; rows appear in the order they are created.
    /// </summary>
    public Transform Contents;
	/// <summary>
	/// Resolved through the asset service each time the property is read.
	/// </summary>
	PrefabAsset GradeRow { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagehall", "AscensionProbabilityPopupGradeRow"); } }
	PrefabAsset WillRow { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagehall", "AscensionProbabilityPopupWillRow"); } }
    #region Input

    public override void OnAndroidBackButton()
    {
        Close();
    }
    #endregion
    public void Initialize()
    {
        var r = Contexts.GameData.Get<UnitToEnchantItem>("Legendary");
        // Only the first item of each group decides its sort position, so the items in a group are
        // taken to share one grade.
        var rateGroups = r.gcObj_chanceGroups.OrderByDescending((grade) =>
        {
            return Contexts.GameData.Get<Item>( grade.values[0].id).GradeName;
        }).ToList();
        foreach (var rateGroup in rateGroups)             {
            var i = Contexts.GameData.Get<Item>(rateGroup.values[0].id);
            var gradeRow = GradeRow.CreateInst(Contents, false).GetComponent<AscensionProbabilityPopupGradeRow>();
            gradeRow.Initialize(i.GradeName, rateGroup.rate*100);
            foreach (var value in rateGroup.values)             {
                var willRow = WillRow.CreateInst(Contents, false).GetComponent<AscensionProbabilityPopupWillRow>();
                // The group rate is split evenly across its items. A group rate of 0.3 with 4
                // items shows 30% on the grade row and 7.5% on each item row.
                willRow.Initialize(value.id, rateGroup.rate * 100 / rateGroup.values.Count);
            }
        }



    }
}
