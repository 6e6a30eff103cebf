/*
 * Builds a test window for one shop page. SetPage fills the title and open ID, then creates one
 * button per shop display listed under that page. Each button opens a ShopDisplay test window for
 * its display. Update keeps a countdown label current from the refresh instance that SetPage
 * found.
 */
using FF;
using FF.GameOpera.JsonObject;
using FF.Res;
using static FF.Res.Shop;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.ContTest
{
    public class ContTestShopPage : ContTestWindowBase
    {
        private ShopPage _dPage;

        private ContOpenInst _coInst;

        public Text TitleText;
        public Text TimeLeftText;
        public Text OpenIDText;
        public GameObject ShopDisplays;

        public void SetPage(string pageID)
        {
            TitleText.text = "ShopPage: " + pageID;

            _dPage = Contexts.GameData.Get<ShopPage>(pageID);
            // The refresh instance is looked up for the current moment and may be null; then the
            // open ID shows "NOT_DEFINED" and Update leaves the time label untouched.
            ContOpenInst inst = Contexts.World.GetShopPageRefreshInstForNow(pageID);
            _coInst = inst;
            OpenIDText.text = inst != null ? inst.openID : "NOT_DEFINED";


            var dShopDisplays = Contexts.GameData.GetList<ShopDisplay>(pageID);

            foreach (var dShopDisplay in dShopDisplays)
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/DisplayButton")
                    .CreateInst(ShopDisplays.transform);

                var btn = go.AddComponent<ContTestButton>();
                // The display ID travels with the button in its params, so one shared click
                // handler can tell the buttons apart.
                btn.Params.Strs["displayID"] = dShopDisplay.id;
                btn.OnClick.AddListener(OnShopDisplayButtonPressed);

                var txt = go.GetComponentInChildren<Text>();
                txt.text = dShopDisplay.id;
            }
        }

        protected void Update()
        {
            if (_coInst != null)
            {
                // Recomputed every frame against the game clock, so the label counts down without
                // needing any event.
                float timeLeft = (float)_coInst.GetTimeLeft(Contexts.Start.GameTime);

                string textForTime = TextFormatter.FormatTimeStringByInGame(timeLeft);

                TimeLeftText.text = textForTime;
            }
        }

        private void OnShopDisplayButtonPressed(ContTestButtonParams prms)
        {
            string displayID = prms.Strs["displayID"];
            // The new window is configured inside the open callback, so SetDisplay runs on the
            // created GameObject.
            UIOpener.OpenContTestUI("Shop/ShopDisplay", (go) =>
            {
                go.GetComponent<ContTestShopDisplay>().SetDisplay(displayID);
            });
        }
    }
}
