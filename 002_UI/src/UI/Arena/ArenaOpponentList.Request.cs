using System;
using FENVOLIA.Backend;
using FF;
using FF.Res;

namespace UI.Arena
{
    /// <summary>
    /// The opponent requests of the list: "arena/findMatch" fetches the current rivals and
    /// "arena/refreshMatch" asks for new ones (free once the refresh cooldown has passed, paid
    /// before). Both answer with an ArenaFindMatch; on success its changes are applied and the
    /// callback builds the rows.
    /// </summary>
    public partial class ArenaOpponentList
    {
        void RequestGetOpponents(Action<ArenaFindMatch> onResult)
        {
            var goHash = Contexts.Start.GameOperaHashForNow;
            var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, Contexts.Start.startGameTime.Value);
            var param = new FF.Param.ArenaFindMatch()
            {
                goHash = goHash,
                openID = contOpenInst.openID,
            };
            SendMatchRequest("arena/findMatch", param, onResult);
        }

        void RequestRefreshOpponents(Action<ArenaFindMatch> onResult)
        {
            var goHash = Contexts.Start.GameOperaHashForNow;
            var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, Contexts.Start.startGameTime.Value);
            var param = new FF.Param.ArenaRefreshMatch()
            {
                goHash = goHash,
                openID = contOpenInst.openID,
                isFree = IsRefreshFree(),
            };
            SendMatchRequest("arena/refreshMatch", param, onResult);
        }

        /// <summary>
        /// Same rule as RefreshArenaOpponentsButton.IsFree: the cooldown since the last match
        /// has fully passed.
        /// </summary>
        static bool IsRefreshFree()
        {
            var arenaEntity = Contexts.World.GetGroup(WorldMatcher.WorldArenaLastMatchTime).GetSingleEntity();
            var refreshCoolTime = Contexts.GetConstant<int>("ARENA_REFRESH_COOL_SECS");
            return (arenaEntity.worldArenaLastMatchTime.Value + refreshCoolTime) <= Contexts.Start.startGameTime.Value;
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
}
