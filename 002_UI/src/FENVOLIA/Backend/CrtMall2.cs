using System.Linq;
using FF.GameOpera.JsonObject;
using EnumServerCmd = FF.Message.EnumServerCmd;

namespace FENVOLIA.Backend
{
    // The shop's malls as they are open now (the content opens of the current game time, running ones first): a
    // purchase goes to the open instance of what is bought, through the game server's seqNo queue; the caller
    // decodes the L3FuncRes.
    public class CrtMall2
    {
        private static CrtMall2 s_kInstance;

        public static CrtMall2 Instance
        {
            get { return s_kInstance ?? (s_kInstance = new CrtMall2()); }
        }

        // Buys the product of cmTypeID with currency: shop/buyPrdV2 with the open ID of the product's open instance.
        public void BuyProductFromCurrencyMall(string cmTypeID, L2CBFunc cb)
        {
            var prdOpenInst = Contexts.Start.GetOpenInstsForCmTypeID(null, ContOpenFeat.GDShopPrd, Contexts.Start.GameTime, cmTypeID).FirstOrDefault();
            var param = new FF.Param.ShopBuyPrdV2 { prdOpenID = prdOpenInst?.openID };
            Contexts.Start.Server.CallSeqNoAPI(EnumServerCmd.M0211_SHOPBUYPRD_V2, param, cb);
        }

        // Buys from the vary-price sale open now: shop/buyVaryPrice with the game opera's hash and the sale's open ID.
        public void ShopBuyVaryPrice(L2CBFunc cb)
        {
            var goHash = Contexts.Start.GameOperaHashForNow;
            var saleOpenInst = Contexts.Start.GetOpenInsts(goHash, ContOpenFeat.ShopVaryPrice, Contexts.Start.GameTime).FirstOrDefault();
            var param = new FF.Param.ShopBuyVaryPrice { goHash = goHash, openID = saleOpenInst?.openID };
            Contexts.Start.Server.CallSeqNoAPI(EnumServerCmd.M0214_SHOPVP, param, cb);
        }
    }
}
