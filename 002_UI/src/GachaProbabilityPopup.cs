/*
 * Builds the gacha probability list for one train type under Contents. It picks the first
 * GachaMenu for the train (for WARPOINT, also matching the selected region) and the first GachaRun
 * of that menu. For each chance group it adds a grade header row, followed by one row per unit in
 * the group. Row prefabs are fetched through the two properties each time a row is created.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Debug = UnityEngine.Debug;

public class GachaProbabilityPopup : UI.T2MenuUI
{
    public Transform Contents;
    
    /// <summary>
    /// These are expression-bodied properties, so LoadAssetPrefab is called on every access, which
    /// is once per row here, and the result is never stored in a field.
    /// </summary>
    private Meta.PrefabAsset GradeRow => Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagestation", "GachaProbabilityPopupGradeRow");
    private Meta.PrefabAsset Row => Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagestation", "GachaProbabilityPopupRow");
    public override void OnAndroidBackButton()
    {
        Close();
    }

    public void Initialize(GameEnums.ETrainType train)
    {
        // WARPOINT menus exist per region, so the region currently chosen in the world state
        // narrows the match; other train types take the first menu of that type.
        var gachaMenu = (train == GameEnums.ETrainType.WARPOINT)
            ? Contexts.GameData.GetList<GameData.JsonObject.GachaMenu>()
                .Where(menu => menu.trainType == train.ToString())
                .Where(menu => menu.region == Contexts.World.RegionTrainGachaSelectedRegion).FirstOrDefault()
            : Contexts.GameData.GetList<GameData.JsonObject.GachaMenu>()
                .Where(menu => menu.trainType == train.ToString()).FirstOrDefault();

        var gachaRun = Contexts.GameData.GetList<GameData.JsonObject.GachaRun>()
            .Where(run => run.menuID == gachaMenu.id)
            .FirstOrDefault();

        // Groups are ordered by the grade of their first unit, highest enum value first; each
        // group is treated as one grade, so the header below also uses values[0].
        var groups = gachaRun.gcObj_chanceGroups
            .OrderByDescending(grade => Contexts.GameData.Get<GameData.JsonObject.Unit>(grade.values[0].id).GradeName)
            .ToList();
        foreach (var grade in groups)
        {
            var unitOfTheGrade = Contexts.GameData.Get<GameData.JsonObject.Unit>(grade.values[0].id);
            
            GradeRow.CreateInst(Contents).GetComponent<GachaProbabilityPopupGradeRow>().Initialize(unitOfTheGrade.GradeName, grade.rate * 100);
            
            foreach (var unit in grade.values)
            {
                var job = Contexts.GameData.Get<GameData.JsonObject.Unit>(unit.id);

                // A group's rate is shared evenly among its units: a rate of 0.03 with 3 units
                // gives a 3% header and 1% per row. The last argument hides the row percentage for
                // BLACK-grade units on the SEAT train.
                Row.CreateInst(Contents).GetComponent<GachaProbabilityPopupRow>().Initialize(
                    job, 
                    grade.rate * 100 / grade.values.Count, 
                    unitOfTheGrade.GradeName == GameEnums.GradeName.BLACK && train == GameEnums.ETrainType.SEAT
                );
            }
        }
    }
}
