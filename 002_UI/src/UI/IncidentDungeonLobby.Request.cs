using FENVOLIA.Backend;
using FF;
using FF.Res;

namespace UI
{
    /// <summary>
    /// Starts the incident dungeon battle: "tdIncident/startBattle" for the lobby's open id. On
    /// success the seed is set and the battle manager starts the battle with this lobby as the
    /// idle-teardown listener, as the clash lobby does; OnBtlMgrEventAnyIdleBattleTeardowned then
    /// opens the battle UI.
    /// </summary>
    public partial class IncidentDungeonLobby
    {
        public void OnClickEnterButton()
        {
            if (Contexts.WorldInstService.IsUserPartyEmpty(_partyType.ToString()))
            {
                UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("BATTLE_LOBBY_EMPTY_PARTY"));
                return;
            }

            UIOpener.OpenLoadingUI("tdIncident/startBattle");
            var param = new FF.Param.TDIncidentStartBattle() { openID = _openID };
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/startBattle", param, OnStartBattleResp);
        }

        private void OnStartBattleResp(L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("tdIncident/startBattle");
            if (l3FuncRes.IsOK())
            {
                var resp = FuncHelper.FuncResFromL3Res<TDIncidentStartBattle>(l3FuncRes);
                Contexts.World.ApplyChanges(resp);
                Contexts.Meta.RandomService.SetSeed(_incidentBattleName, resp.seed);
                Contexts.BattleManager(_incidentBattleName).BattleStart(_incidentBattleName, resp, _openID, this);
                // Stored after BattleStart; the teardown callback reads it to prepare resources.
                _resStartBattle = resp;
            }
        }
    }
}
