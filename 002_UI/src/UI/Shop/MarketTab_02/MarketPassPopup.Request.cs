namespace UI.Shop.MarketTab_02
{
    using FENVOLIA.Backend;
    using FF;

    public partial class MarketPassPopup
    {
        /// <summary>
        /// Buys a pass paid with game currency or free; the reply goes to OnBuyShopPrdResponse.
        /// </summary>
        void CallBuyShopPrd()
        {
            string openID = null;
            if (_gdShopPrd.Display != null && !Contexts.World.IsShopDisplayActiveNow(_gdShopPrd.Display.id, out openID))
            {
                HandleDisplayInactive();
                return;
            }

            UIOpener.OpenLoadingUI("shop/buyPrd");
            var param = new FF.Param.ShopBuyPrdV3 { pageOpenID = openID, shopPrdID = _gdShopPrd.id };
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopBuyPrdV3>("shop/buyPrdV3", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd");
                OnBuyShopPrdResponse(l3FuncRes);
            }, strJsError =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd");
            });
        }

        /// <summary>
        /// One poll of the in-app order of this pass; OnOrderStatusResponse stops the timer once the
        /// order is finished.
        /// </summary>
        void OrderStatusReq()
        {
            ++m_req_count;
            var param = new FF.Param.ShopOrderStatusReq { order_id = m_order_id };
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopOrderStatusReq>("shop/orderStatusReq", param, OnOrderStatusResponse);
        }
    }
}
