/*
 * A test window that lists unit groups to pick from. It adds three fixed buttons for the boss,
 * elite and normal monster groups, then one button for each unit family flagged for users. Each
 * button stores a family key and the team index in its params. A press opens the Unit menu and
 * passes those values to TestBattleUnitUI.SetFamily. Init has to run before Start, because Start
 * copies _team into each button at the moment it is created.
 */
using FF;
using UI.ContTest;
using UnityEngine;
using UnityEngine.UI;

namespace UI.TestBattle
{
    public class TestBattleUnitFamilyUI : UI.ContTest.ContTestWindowBase
    {
        public GameObject UnitFamilyRows;
        int _team;

        public void Init(GameEnums.TeamType team)
        {
            // User maps to 0 and any other team type maps to 1.
            _team = team == GameEnums.TeamType.User ? 0 : 1;
        }

        protected override void Start()
        {
            base.Start();

            var gdUnitFamilies = Contexts.GameData.GetList<GameData.JsonObject.UnitFamily>();
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_testbattle", "UnitFamilyButton");

            //보스
            {
                var go = asset.CreateInst(UnitFamilyRows.transform, false);
                var btn = go.AddComponent<ContTestButton>();
                // "boss", "elite" and "normal" are keys that SetFamily checks before any game-data
                // lookup, so a family with one of these ids would open the group instead.
                btn.Params.Strs["familyID"] = "boss";
                btn.Params.Ints["team"] = _team;
                btn.OnClick.AddListener(OnFamilyButtonPressed);
                go.GetComponentInChildren<Text>().text = "[BOSS] 보스 몬스터들";
            }

            //엘리트
            {
                var go = asset.CreateInst(UnitFamilyRows.transform, false);
                var btn = go.AddComponent<ContTestButton>();
                btn.Params.Strs["familyID"] = "elite";
                btn.Params.Ints["team"] = _team;
                btn.OnClick.AddListener(OnFamilyButtonPressed);
                go.GetComponentInChildren<Text>().text = "[ELITE] 엘리트 몬스터들";
            }

            //일반
            {
                var go = asset.CreateInst(UnitFamilyRows.transform, false);
                var btn = go.AddComponent<ContTestButton>();
                btn.Params.Strs["familyID"] = "normal";
                btn.Params.Ints["team"] = _team;
                btn.OnClick.AddListener(OnFamilyButtonPressed);
                go.GetComponentInChildren<Text>().text = "[NORMAL] 일반 몬스터들";
            }

            foreach (var gdUnitFamily in gdUnitFamilies)
            {
                // Families not flagged userUnit get no button.
                if (gdUnitFamily.userUnit == false) continue;
                var go = asset.CreateInst(UnitFamilyRows.transform, false);
                var btn = go.AddComponent<ContTestButton>();
                btn.Params.Strs["familyID"] = gdUnitFamily.id;
                btn.Params.Ints["team"] = _team;
                btn.OnClick.AddListener(OnFamilyButtonPressed);
                go.GetComponentInChildren<Text>().text = "[" + gdUnitFamily.id + "] " + Contexts.Meta.TextService.Get(gdUnitFamily.id);
            }

            

        }

        private void OnFamilyButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenMenuUI("ui_testbattle", "Unit", go => {
                // The values are read from the pressed button's params, not from this window, so
                // each button keeps the team it was created with.
                go.GetComponent<TestBattleUnitUI>().SetFamily(prms.Strs["familyID"], prms.Ints["team"]);
            });
            
        }
    }
}
