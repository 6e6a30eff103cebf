using FENVOLIA.Backend;

/// <summary>
/// "special/getPrdsGuid" for the arena ticket product list: the guid of the product being bought
/// is kept for the purchase.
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
}
