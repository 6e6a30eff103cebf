using System;
using FF;
using FF.Res;
using FENVOLIA.Backend;

/// <summary>
/// The opponent requests of the matching screen: "arena/findMatch" fetches the current rivals,
/// "arena/refreshMatch" asks for new ones (free once the refresh cooldown has passed). On success
/// the changes are applied and the callback builds the rows.
/// </summary>
public partial class ArenaMatching
{
    void RequestGetOpponents(Action<ArenaFindMatch> onResult)
    {
        var goHash = Contexts.Start.GameOperaHashForNow;
        var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, Contexts.Start.startGameTime.Value);
        var param = new FF.Param.ArenaFindMatch { goHash = goHash, openID = contOpenInst.openID };
        SendMatchRequest("arena/findMatch", param, onResult);
    }

    void RequestRefreshOpponents(Action<ArenaFindMatch> onResult)
    {
        var goHash = Contexts.Start.GameOperaHashForNow;
        var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, Contexts.Start.startGameTime.Value);
        var arenaEntity = Contexts.World.GetGroup(WorldMatcher.WorldArenaLastMatchTime).GetSingleEntity();
        var isFree = arenaEntity.worldArenaLastMatchTime.Value + Contexts.GetConstant<int>("ARENA_REFRESH_COOL_SECS") <= Contexts.Start.startGameTime.Value;
        var param = new FF.Param.ArenaRefreshMatch { goHash = goHash, openID = contOpenInst.openID, isFree = isFree };
        SendMatchRequest("arena/refreshMatch", param, onResult);
    }

    static void SendMatchRequest<T_PARAM>(string apiCmd, T_PARAM param, Action<ArenaFindMatch> onResult) where T_PARAM : FuncParam
    {
        UIOpener.OpenLoadingUI(apiCmd);
        Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
        {
            UIOpener.CloseLoadingUI(apiCmd);
            var res = FuncHelper.FuncResFromL3Res<ArenaFindMatch>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                onResult(res);
            }
        });
    }
}
