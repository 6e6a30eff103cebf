/*
 * Lists every FieldArea as a button that stores its area number in the button params; pressing one
 * opens the area popup and initializes it with that area's data.
 */
using FF;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestBattleField : ContTestWindowBase
    {
        public GameObject AreaRows;
        
        protected override void Start()
        {
            base.Start();

            var areaJOs = Contexts.GameData.GetList<FieldArea>();
            foreach (var areaJO in areaJOs)
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/FieldAreaButton")
                    .CreateInst(AreaRows.transform);
                var btn = go.AddComponent<ContTestButton>();
                // The area number travels with the button, and the area data is fetched again when
                // the button is pressed.
                btn.Params.Ints["areaNo"] = areaJO.area;
                btn.OnClick.AddListener(OnAreaButtonPressed);
                go.GetComponentInChildren<Text>().text = $"[{areaJO.area}] {areaJO.NameText} ({areaJO.Region})";
            }
        }

        private void OnAreaButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenContTestUI("Battle/FieldAreaPopup", go =>
            {
                var areaNo = prms.Ints["areaNo"];
                var areaJO = Contexts.GameData.Get<FieldArea>(areaNo);
                go.GetComponent<ContTestBattleFieldAreaPopup>().InitFieldArea(areaJO);
            });
        }
    }
}
