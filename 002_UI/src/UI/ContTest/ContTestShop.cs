/*
 * Lists every ShopPage record as a button labelled with its page id. Pressing one opens the
 * "Shop/ShopPage" window and passes it that page id through SetPage.
 */
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestShop : ContTestWindowBase
    {
        public GameObject ShopPages;

        protected override void Start()
        {
            base.Start();
            var pages = Contexts.GameData.GetList<ShopPage>();

            foreach (var page in pages)
            {
                GameObject inst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/PageButton").CreateInst(ShopPages.transform);

                var button = inst.AddComponent<ContTestButton>();
                // The page id is stored on the button so the shared handler can tell which page
                // was pressed.
                button.Params.Strs["pageID"] = page.id;
                button.OnClick.AddListener(OnShopPageButtonPressed);
            
                var buttonText = inst.GetComponentInChildren<Text>();
                buttonText.text = page.id;
            }
        }

        private void OnShopPageButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenContTestUI("Shop/ShopPage",
                (go) =>
                {
                    // The id is read inside the open callback, which receives the newly created
                    // page window.
                    string page = prms.Strs["pageID"];
                    go.GetComponent<ContTestShopPage>().SetPage(page);
                });
        }

    }
}
