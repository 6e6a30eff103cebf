/*
 * A window whose SetFamily adds one unit row: a monster-type group for the keys "boss", "elite"
 * and "normal", and otherwise the game-data unit family with that id. The team value goes to the
 * row unchanged, and each call appends another row without clearing FamilyRows.
 */
using UnityEngine;
using UI.ContTest;

namespace UI.TestBattle
{
    public class TestBattleUnitUI : UI.ContTest.ContTestWindowBase
    {
        public GameObject FamilyRows;

        

        public void SetFamily(string familyID , int team)
        {
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitFamRow");
            if(familyID == "boss")
            {
                asset.CreateInst(FamilyRows.transform, false).GetComponent<TestBattleUnitFamRow>().SetupBoss(team);
                return;
            }else if(familyID == "elite")
            {
                asset.CreateInst(FamilyRows.transform, false).GetComponent<TestBattleUnitFamRow>().SetupElite(team);
                return;
            }
            else if (familyID == "normal")
            {
                asset.CreateInst(FamilyRows.transform, false).GetComponent<TestBattleUnitFamRow>().SetupNormal(team);
                return;
            }
            // Any key other than the three group keys is treated as a unit family id and looked up
            // in game data.
            var gdFamily = Contexts.GameData.Get<GameData.JsonObject.UnitFamily>(familyID);
            asset.CreateInst(FamilyRows.transform, false).GetComponent<TestBattleUnitFamRow>().SetupFamily(gdFamily, team);
        }
    }
}
