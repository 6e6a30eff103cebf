using FENVOLIA.Backend;
using FF;

namespace UI.ContTest
{
    /// <summary>
    /// The result a test finish reports for an incident battle, as the finish request carries it.
    /// </summary>
    public class IncidentBattle
    {
        public bool skipped;
        public bool victory;
        public long record;
    }

    /// <summary>
    /// Test-menu server commands: each builds its request and sends it through the game server's
    /// seqNo queue; the caller's callback gets the answer.
    /// </summary>
    public class FuncDispatcher
    {
        public static readonly FuncDispatcher Inst = new FuncDispatcher();

        public void FieldCheatForceClearZone(int zoneToClear, L2CBFunc cb)
        {
            Contexts.Start.Server.CallSeqNoAPI("field/cheat_forceClearZone", new FF.Param.FieldCheatForceClearZone() { zoneToClear = zoneToClear }, cb);
        }

        /// <summary>The start request names only the open id; eventID is not part of it.</summary>
        public void IncidentStartBattle(string openID, string eventID, L2CBFunc cb)
        {
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/startBattle", new FF.Param.TDIncidentStartBattle() { openID = openID }, cb);
        }

        public void CPIncidentAutoFinishBattle(string openID, L2CBFunc cb)
        {
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/autoFinish", new FF.Param.TDIncidentAutoFinish() { openID = openID }, cb);
        }

        public void IncidentFinishBattleV2(string openID, IncidentBattle battle, L2CBFunc cb)
        {
            var param = new FF.Param.TDIncidentFinishBattle() { openID = openID, skipped = battle.skipped, victory = battle.victory, record = battle.record };
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/finishBattleV2", param, cb);
        }

        /// <summary>
        /// One add request per count (a request adds one refill of the open instance); each answer
        /// goes to cb.
        /// </summary>
        public void IncidentAddCount(string cmTypeID, string openID, int count, L2CBFunc cb)
        {
            for (int i = 0; i < count; i++)
            {
                Contexts.Start.Server.CallSeqNoAPI("tdIncident/addCountV2", new FF.Param.TDIncidentAddCount() { openID = openID }, cb);
            }
        }
    }
}
