// ----------------------------------------------------------------------------------------------------------------------- //
public partial class WorldContext
{
    /// <summary>
    /// Parameters of market/refreshSet for a market set: the set's open instance for now, and
    /// whether this refresh is the free one (the set was last refreshed in an earlier period).
    /// </summary>
    public FF.Param.MarketRefreshSet GetMarketRefreshSetArgs(string marketSetID)
    {
        WorldEntity cMSE = GetMarketSetEntity(marketSetID);
        string newOpenID = GetMarketSetCOInstNow(marketSetID).openID;
        return new FF.Param.MarketRefreshSet
        {
            openID = newOpenID,
            free = cMSE.worldMarketSetOpenID.Value != newOpenID
        };
    }
}
