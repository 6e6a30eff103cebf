using FF;
using FENVOLIA.Backend;

namespace UI.Village.Market
{
    public partial class MarketBuyProcessBridge
    {
        /// <summary>
        /// Buys one village market product. On success the cost and rewards are applied, the
        /// product's bought count is updated, the rewards are shown, the buy popup closes and the
        /// markets are refreshed by OnFinishBuyProcess.
        /// </summary>
        private void RequestBuyMarketProduct(string strMarketProductGUID, UIMarketBuyPopup popup)
        {
            if (string.IsNullOrEmpty(strMarketProductGUID))
            {
                return;
            }

            UIOpener.OpenLoadingUI("market/buyPrd");
            var param = new FF.Param.MarketBuyPrd { guid = strMarketProductGUID };
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.MarketBuyPrd>("market/buyPrd", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("market/buyPrd");
                var res = FuncHelper.FuncResFromL3Res<FF.Res.MarketBuyPrd>(l3FuncRes);
                if (!res.IsOK)
                {
                    UIOpener.OpenToastMessage("MARKET_FAILED_TO_BUY");
                    return;
                }

                Contexts.World.ApplyChanges(res);
                GetMarketPrdEntity(strMarketProductGUID)?.UpdateMarketPrdBoughtCount(res.newBoughtCnt);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);

                if (popup != null)
                {
                    popup.Close();
                }
                OnFinishBuyProcess();
            }, strJsError =>
            {
                UIOpener.CloseLoadingUI("market/buyPrd");
            });
        }
    }
}
