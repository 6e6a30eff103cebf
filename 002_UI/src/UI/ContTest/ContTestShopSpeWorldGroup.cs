using FF;
using FF.Res;
using static FF.Res.Shop;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestShopSpeWorldGroup : ContTestWindowBase
    {
        public GameObject AreaButtonRows;

        /// <summary>
        /// Lists the areas of one group; rows are appended, so this expects a freshly opened
        /// window.
        /// </summary>
        public void SetGroupIndex(int groupIndex)
        {
            foreach (var dShopSpeWorldArea in Contexts.GameData.GetList<ShopSpeWorldArea>(groupIndex))
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/SpeWorldButton")
                    .CreateInst(AreaButtonRows.transform);

                var btn = go.AddComponent<ContTestButton>();
                btn.Params.Ints["area"] = dShopSpeWorldArea.area;
                btn.OnClick.AddListener(OnAreaButtonPressed);

                var txt = go.GetComponentInChildren<Text>();
                txt.text = $"Area.{dShopSpeWorldArea.area}";
            }
        }

        private void OnAreaButtonPressed(ContTestButtonParams prms)
        {
            int area = prms.Ints["area"];
            ShopSpeWorldArea dShopSpeWorldArea = Contexts.GameData.Get<ShopSpeWorldArea>(area);

            // Checks run in this order: already claimed, then group unlocked, then area cleared,
            // so the toast names the first blocking reason.
            if (Contexts.World.IsShopSpeWorldAreaTaken(area))
            {
                UIOpener.OpenToastMessage($"[ContTest] 이미 지역 {area}의 보상 수령 완료");
                return;
            }

            if (!Contexts.World.IsShopSpeWorldGroupUnlocked(dShopSpeWorldArea.Group.index))
            {
                UIOpener.OpenToastMessage(
                    $"[ContTest] 구매되지 않음. (상점에서 구매 -> 메일 수령 필요. 테스트 용으로 그냥 Item 추가해도 됨.)");
                return;
            }

            // The area counts as cleared only when the current area is strictly past it. Example:
            // current area 5 allows claiming area 4 but not area 5.
            if (Contexts.World.GetArea() <= area)
            {
                UIOpener.OpenToastMessage($"[ContTest] {area}지역 아직 킄리어 못 함.");
                return;
            }

            // The result popup lists the values added by the claim.
            Contexts.World.CallShopClaimSpeWorld(area, (res) =>
            {
                UIOpener.OpenToastMessage($"[ContTest] {area}지역 보상 수령 완료.");
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            });
        }
    }
}
