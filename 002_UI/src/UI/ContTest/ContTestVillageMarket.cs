using FF;
using FF.GameOpera.JsonObject;
using static FF.Res.Market;
using FF.World;
using GameData.JsonObject;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

namespace UI.ContTest
{
    /// <summary>
    /// Test window with one button per market set defined in game data.
    /// </summary>
    public class ContTestVillageMarket : ContTestWindowBase
    {
        public GameObject MarketSetRows;

        protected override void Start()
        {
            base.Start();

            List<MarketSet> marketSets = Contexts.GameData.GetList<MarketSet>();
            foreach (MarketSet dMarketSet in marketSets)
            {
                GameObject o = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/MarketSetButton")
                    .CreateInst(MarketSetRows.transform, false);
                var button = o.AddComponent<ContTestButton>();
                // The set ID travels in the button params so the shared click handler knows which
                // popup to open.
                button.Params.Strs["msID"] = dMarketSet.id;
                button.OnClick.AddListener(OnMarketSetButtonPressed);
                o.GetComponentInChildren<Text>().text = dMarketSet.id;
            }
            
            // The result is discarded; only the call's side effects matter here.
            Contexts.World.GetSpecialMarketSetForNow();
        }

        private void OnMarketSetButtonPressed(ContTestButtonParams prms)
        {
            // The popup is configured in the open callback, after it has been instantiated.
            UIOpener.OpenContTestUI("Village/MarketSetPopup", o =>
            {
                var popup = o.GetComponent<ContTestVillageMarketSetPopup>();
                popup.SetMarketSet(prms.Strs["msID"]);
            });
        }
    }
}
