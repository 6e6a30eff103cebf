/*
 * Lists every special-world shop group as a button; pressing one opens the group window and passes
 * it that group's index. Any children already under the row container are detached before the
 * generated buttons are added.
 */
using System.Linq;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestShopSpeWorld : ContTestWindowBase
    {
        public GameObject GroupButtonRows;

        protected override void Start()
        {
            base.Start();

            GroupButtonRows.transform.Cast<Transform>().ToList();
            GroupButtonRows.transform.DetachChildren();

            foreach (var dShopSpeWorldGroup in Contexts.GameData.GetList<GameData.JsonObject.ShopSpeWorldGroup>())
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/SpeWorldButton")
                    .CreateInst(GroupButtonRows.transform);

                var btn = go.AddComponent<ContTestButton>();
                // The index is stored per button so one shared handler serves all of them.
                btn.Params.Ints["groupIndex"] = dShopSpeWorldGroup.index;
                btn.OnClick.AddListener(OnGroupButtonPressed);

                var txt = go.GetComponentInChildren<Text>();
                txt.text = dShopSpeWorldGroup.NameText;
            }
        }

        private void OnGroupButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenContTestUI("Shop/SpeWorldGroup", (go) =>
            {
                // Read inside the open callback, which configures the window after it has been
                // created.
                int groupIndex = prms.Ints["groupIndex"];
                go.GetComponent<ContTestShopSpeWorldGroup>().SetGroupIndex(groupIndex);
            });
        }
    }
}
