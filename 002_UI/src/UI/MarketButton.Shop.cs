namespace UI {
    /// <summary>
    /// The market button opens the market tab.
    /// </summary>
    public partial class MarketButton {
        void OpenShopMenu() {
            OpenMarketTab();
        }
    }
}
