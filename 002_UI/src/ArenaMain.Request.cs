using FF;
using FF.Res;
using FENVOLIA.Backend;

/// <summary>
/// The lobby's two queries, one after the other: "arena/queryArenaInfo" (the player's arena party
/// and the saved power of it), then "arena/queryRank" from its response handler. The loading
/// screen opened here is closed by the rank response.
/// </summary>
public partial class ArenaMain
{
    void QueryArenaInfo()
    {
        var goHash = Contexts.Start.GameOperaHashForNow;
        var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, Contexts.Start.startGameTime.Value);
        var param = new FF.Param.ArenaQueryArenaInfo
        {
            goHash = goHash,
            openID = contOpenInst.openID,
            powerSaved = Contexts.WorldUnitHelperService.GetPartyPower(Contexts.WorldInstService.GetUserParty("Arena")),
        };
        UIOpener.OpenLoadingUI("AreanMain");
        Contexts.Start.Server.CallSeqNoAPI("arena/queryArenaInfo", param, OnQueryArenaInfoResp);
    }

    void QueryRank()
    {
        var contOpenInst = Contexts.Start.GetCOArenaLoopInst(Contexts.Start.GameOperaHashForNow, Contexts.Start.startGameTime.Value);
        var param = new FF.Param.ArenaQueryRank { openID = contOpenInst.openID };
        Contexts.Start.Server.CallSeqNoAPI("arena/queryRank", param, OnQueryRankResp);
    }
}
