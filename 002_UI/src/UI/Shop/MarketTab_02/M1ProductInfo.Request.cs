namespace UI.Shop.MarketTab_02
{
    using FENVOLIA.Backend;
    using FF;

    public partial class M1ProductInfo
    {
        /// <summary>
        /// Buys a product paid with game currency or free; the reply goes to BackCreateOrderNotInapp.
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
                BackCreateOrderNotInapp(l3FuncRes);
            }, strJsError =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd");
            });
        }

        /// <summary>
        /// One poll of the in-app order created for this popup; BackOrderStatusReq stops the timer
        /// once the order is finished.
        /// </summary>
        void OrderStatusReq()
        {
            ++m_req_count;
            var param = new FF.Param.ShopOrderStatusReq { order_id = m_order_id };
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopOrderStatusReq>("shop/orderStatusReq", param, BackOrderStatusReq);
        }
    }
}
