/*
 * A row component that fills its UnitAddButtons container with one add-unit button per game-data
 * unit, either for a single unit family or for a group of monsters of one MonType. The team value
 * is passed through unchanged to each button's SetUnit. Every Setup method loads the same button
 * prefab and appends to the container without clearing it first, so calling more than one method
 * on a row stacks their buttons together.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using Text = UnityEngine.UI.Text;

namespace UI.TestBattle
{
    using Unit = GameData.JsonObject.Unit;
    public class TestBattleUnitFamRow : MonoBehaviour
    {
        public Text FamilyID;
        public Text FamilyName;
        public GameObject UnitAddButtons;

        

        public void SetupFamily(UnitFamily dFamily , int team)
        {
            FamilyID.text = dFamily.id;
            FamilyName.text = Contexts.Meta.TextService.Get(dFamily.id);
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitAddButton");
            // A unit is matched by family_s equal to the family's id, and the list stays in
            // game-data order.
            var gdUnits = Contexts.GameData.GetList<Unit>().FindAll(e => e.family_s == dFamily.id);
            foreach (var gdUnit in gdUnits)
            {
                // Only ownable units get a button; the boss, elite and normal groups below have no
                // such filter.
                if ((bool)gdUnit.ownable_s)
                {
                    asset.CreateInst(UnitAddButtons.transform, false).GetComponent<TestBattleUnitAddButton>().SetUnit(gdUnit,team);
                }

            }

        }

        public void SetupBoss(int team)
        {
            FamilyID.text = "[BOSS]";
            FamilyName.text = "보스 몬스터들";
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitAddButton");
            var gdUnits = Contexts.GameData.GetList<Unit>().Where(gdUnit => gdUnit.MonType == GameEnums.MonType.M_BOSS);

            //허수아비 먼저
            var gdUnit_Scarecrow = Contexts.GameData.GetUnit("MON_TEST_SCARECROW");
            // The scarecrow is added first whatever its MonType, so it always leads the boss list.
            asset.CreateInst(UnitAddButtons.transform, false).GetComponent<TestBattleUnitAddButton>().SetUnit(gdUnit_Scarecrow, team);

            foreach (var gdUnit in gdUnits)
            {
                // This skips the scarecrow when it also appears among the bosses, so it is not
                // listed twice.
                if (gdUnit.id_s == "MON_TEST_SCARECROW") continue;
                asset.CreateInst(UnitAddButtons.transform, false).GetComponent<TestBattleUnitAddButton>().SetUnit(gdUnit, team);
            }
        }

        public void SetupElite(int team)
        {
            FamilyID.text = "[ELITE]";
            FamilyName.text = "엘리트 몬스터들";
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitAddButton");
            var gdUnits = Contexts.GameData.GetList<Unit>().Where(gdUnit => gdUnit.MonType == GameEnums.MonType.M_ELITE);

            foreach (var gdUnit in gdUnits)
            {
                asset.CreateInst(UnitAddButtons.transform, false).GetComponent<TestBattleUnitAddButton>().SetUnit(gdUnit, team);
            }
        }

        public void SetupNormal(int team)
        {
            FamilyID.text = "[NORMAL]";
            FamilyName.text = "일반 몬스터들";
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitAddButton");
            var gdUnits = Contexts.GameData.GetList<Unit>().Where(gdUnit => gdUnit.MonType == GameEnums.MonType.M_NORMAL);

            foreach (var gdUnit in gdUnits)
            {
                asset.CreateInst(UnitAddButtons.transform, false).GetComponent<TestBattleUnitAddButton>().SetUnit(gdUnit, team);
            }
        }
    }
}
