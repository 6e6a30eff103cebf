using FENVOLIA.Backend;
using FF;
using FF.Res;
using UI.Activity;
using UI.Market;
using UnityEngine;

namespace UI
{
    public partial class ActivityButton : MonoBehaviour
    {
        /// <summary>
        /// Opens the unit event menu and initializes its UnitMassUI with the "unit" key once the
        /// object is created.
        /// </summary>
        public void OnUnitMassClick()
        {
            UIOpener.OpenMenuUI("ui_activity", "Event_heroes",
                go =>
                {
                    go.GetComponent<UnitMassUI>().Init("unit");
                });
        }

        public void OnShop1Click()
        {
            OpenShopMenu();
        }

        /// <summary>
        /// Opens the market on the Special main tab with the Jewel sub tab, then presses its
        /// special button so that tab's content is shown.
        /// </summary>
        private void OpenMarketTab()
        {
            UIOpener.OpenMenuUI("ui_market", "MarketTab_02",
                go =>
                {
                    Market.Market market;
                    
                    market = go.GetComponent<Market.Market>();
                    market.Initialized(Market.Market.MainTabType.Special, Market.Market.SubTabType.Jewel);
                    market.OnClickSpecialButton();
                });
        }
        
    } // ActivityButton
}
