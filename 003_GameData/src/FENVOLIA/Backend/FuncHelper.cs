using UnityEngine;

namespace FENVOLIA.Backend
{
    /// <summary>
    /// Static class that provides some helper methods for handling funcRes.
    /// </summary>
    public static class FuncHelper
    {
        /// <summary>
        /// Parses the whole command response again to read funcRes as type T_FUNCRES; a funcRes
        /// missing from the JSON gives default(T_FUNCRES).
        /// </summary>
        public static T_FUNCRES FuncResFromL3Res<T_FUNCRES>(L3FuncRes l3FuncRes)
        {
            return JsonUtility.FromJson<CmdApiRes<T_FUNCRES>>(l3FuncRes.strJsCmdRes).funcRes;
        }

        /// <summary>
        /// Sends apiCmd, the finish of the running incident battle (the world's entry battle): its open ID, whether
        /// it leaves victory, and its record (the gold incident's damage to its boss, the crystal incident's slimes,
        /// the essence incident's cleared groups). An OK answer's new record becomes the room's record before
        /// callback gets the answer.
        /// </summary>
        public static void FinishAndWaitForTDIncidentStateReady(string apiCmd, L2CBFunc callback)
        {
            string battleName = Contexts.World.worldEntryBattleStatus.BattleName;
            BattleManagerContext btlMgrContext = Contexts.BattleManager(battleName);
            long record = 0;
            switch (battleName)
            {
                case "IncidentGoldBattle":
                    record = btlMgrContext.btlMgrIncidentDpsAccum.Value;
                    break;
                case "IncidentCrystalBattle":
                    record = btlMgrContext.btlMgrIncidentSlimeCount.Value;
                    break;
                case "IncidentEssenceBattle":
                    record = btlMgrContext.btlMgrIncidentDefClearedGroupCount.Value;
                    break;
            }
            string roomID = btlMgrContext.btlMgrRoomInfo.RoomID;
            var param = new FF.Param.TDIncidentFinishBattle
            {
                openID = btlMgrContext.btlMgrEntryBattleOperaInfo.OpenID,
                skipped = false,
                victory = btlMgrContext.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Victory,
                record = record,
            };
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
            {
                if (l3FuncRes.IsOK())
                {
                    Contexts.World.GetRoomIncidentEntity(roomID).ReplaceWorldIncidentRecord(l3FuncRes.FuncResFromL3Res<FF.Res.TDIncidentFinishBattle>().newRecord);
                }
                callback(l3FuncRes);
            });
        }
    }
}
