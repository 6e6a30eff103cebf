using FENVOLIA.Backend;

/// <summary>
/// "special/getPrdsGuid" for the arena ticket product list: the guid of the product being bought
/// is kept for the purchase; "special/buyPrd" buys it.
/// </summary>
public partial class TicketBuyUI
{
    void SpecialGetPrdsGuid()
    {
        var param = new FF.Param.SpecialGetPrdsGuid { mkPrdListId = GameConsts.MarketPrdListIDConst.MarketPrdListID_ArenaTicket };
        Contexts.Start.Server.CallSeqNoAPI("special/getPrdsGuid", param, l3FuncRes =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.SpecialGetPrdsGuid>(l3FuncRes);
            if (res.IsOK && res.newPrds != null)
            {
                var prd = res.newPrds.Find(p => p.mpID == _marketTicketId);
                if (prd != null)
                {
                    _ticketGuid = prd._id;
                }
            }
        });
    }

    /// <summary>The buy button: "special/buyPrd" for the product's guid and the chosen count; on its answer the window
    /// closes and the answer's changes (the tickets, their price) are applied.</summary>
    public void OnClickBuyHandler()
    {
        FF.UIOpener.OpenLoadingUI("special/buyPrd");
        var param = new FF.Param.SpecialBuyPrd { guid = _ticketGuid, buycount = _buyNum };
        Contexts.Start.Server.CallSeqNoAPI("special/buyPrd", param, l3FuncRes =>
        {
            FF.UIOpener.CloseLoadingUI("special/buyPrd");
            Close();
            var res = FuncHelper.FuncResFromL3Res<FF.Res.FuncResWithAddValuRes>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
            }
        });
    }
}
