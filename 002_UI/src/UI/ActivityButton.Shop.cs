namespace UI
{
    /// <summary>
    /// The shop entry of the activity button opens the market tab.
    /// </summary>
    public partial class ActivityButton
    {
        private void OpenShopMenu()
        {
            OpenMarketTab();
        }
    }
}
