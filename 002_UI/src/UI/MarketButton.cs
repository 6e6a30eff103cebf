/*
 * Market entry button: OnClick opens the shop menu. OpenMarketTab opens the MarketTab_02 menu from
 * ui_market, set to the limited-time main tab and the daily sub tab.
 */
using FENVOLIA.Backend;
using FF;
using FF.Res;
using static FF.GameInst;
using static FF.Res.Shop;
using FF.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using UI.Market;
using Sirenix.OdinInspector;



namespace UI {
    public partial class MarketButton : MonoBehaviour {
        public void OnClick() {
            OpenShopMenu();
        }

        void OpenMarketTab() {
            UIOpener.OpenMenuUI(
                "ui_market", "MarketTab_02", go => {
                    go.GetComponent<Market.Market>().Initialized(
                        UI.Market.Market.MainTabType.LimitTime,
                        Market.Market.SubTabType.Daily);
                });
        }
    }
}
