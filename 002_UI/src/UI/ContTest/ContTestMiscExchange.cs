/*
 * Fills ExchangeRows with one button per Exchange record when the window starts. Each button
 * stores its exchange id as a string parameter and shows the id with its cost. A press is routed
 * to OnExchangeButtonPressed with those parameters.
 */
using FF;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public partial class ContTestMiscExchange : ContTestWindowBase
    {
        public GameObject ExchangeRows;

        protected override void Start()
        {
            base.Start();
            var exchanges = Contexts.GameData.GetList<Exchange>();
            foreach (var exchange in exchanges)
            {
                GameObject inst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Misc/MiscButton").CreateInst(ExchangeRows.transform);

                var button = inst.AddComponent<ContTestButton>();
                // The numeric id is stored in its text form because button parameters are kept in
                // the Strs map.
                button.Params.Strs["exID"] = exchange.id.ToString();
                button.OnClick.AddListener(OnExchangeButtonPressed);
                
                var buttonText = inst.GetComponentInChildren<Text>();
                // An exchange with id 7 and costValu X would be labelled "7 - (X)".
                buttonText.text = $"{exchange.id} - ({exchange.costValu})";
            }
        }
    }
}
