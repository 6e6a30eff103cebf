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

        /// <summary>
        /// Sends apiCmd, the finish of the running abyss battle (the world's entry battle) in the abyss whose room is
        /// roomID: the abyss's number, the floor played and whether it leaves victory. An OK answer's floor reached (its
        /// last level) becomes the world's abyss level, from which the room's next floor starts, before callback gets
        /// the answer.
        /// </summary>
        public static void FinishAndStartInfiDgnRoom(string apiCmd, string roomID, L2CBFunc callback)
        {
            BattleManagerContext btlMgrContext = Contexts.BattleManager(Contexts.World.worldEntryBattleStatus.BattleName);
            int abyssNo = Contexts.Meta.InfinteDungeon.GetRoomAbyssBy(d => d.roomID == roomID).abyssNo;
            var param = new FF.Param.InfiDgnFinishBattle
            {
                abyssNo = abyssNo,
                level = btlMgrContext.btlMgrRoomInfo.RoomLevel,
                skipped = false,
                victory = btlMgrContext.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Victory,
            };
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
            {
                if (l3FuncRes.IsOK())
                {
                    Contexts.World.ReplaceWorldInfiDgnAbyss(abyssNo, l3FuncRes.FuncResFromL3Res<FF.Res.InfiDgnFinishBattle>().newLastLevel);
                }
                callback(l3FuncRes);
            });
        }

        /// <summary>
        /// Sends apiCmd, the finish of the running arena battle (the world's entry battle): the battle ID, open ID and
        /// rival of the arena info it holds, and whether it leaves victory; callback gets the answer.
        /// </summary>
        public static void ReqMsgClrc(string apiCmd, L2CBFunc callback)
        {
            BattleManagerContext btlMgrContext = Contexts.BattleManager(Contexts.World.worldEntryBattleStatus.BattleName);
            var info = btlMgrContext.btlMgrArenaInfo;
            var param = new FF.Param.ArenaBattleFinish
            {
                battleID = info.BattleID,
                victory = btlMgrContext.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Victory,
                openID = info.OpenID,
                othPlGaUID = info.OthPlGaUID,
            };
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, callback);
        }

        /// <summary>
        /// Sends apiCmd, the finish of the running assault or clash battle (the world's entry battle): its open ID and
        /// whether it leaves victory. When an OK answer tells a victory, the room's assault (or clash) is cleared for
        /// the open ID (the state the gates read) before callback gets the answer.
        /// </summary>
        public static void FinishAndWaitForTDACBasicStateReady(string apiCmd, L2CBFunc callback)
        {
            string battleName = Contexts.World.worldEntryBattleStatus.BattleName;
            BattleManagerContext btlMgrContext = Contexts.BattleManager(battleName);
            string openID = btlMgrContext.btlMgrEntryBattleOperaInfo.OpenID;
            bool victory = btlMgrContext.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Victory;
            if (battleName == "ClashBattle")
            {
                var param = new FF.Param.TDACFinishClash { openID = openID, skipped = false, victory = victory };
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
                {
                    if (l3FuncRes.IsOK())
                    {
                        var res = l3FuncRes.FuncResFromL3Res<FF.Res.TDACFinishClash>();
                        if (res.victory)
                        {
                            Contexts.World.SetRacClashCleared(res.racID, res.openID);
                        }
                    }
                    callback(l3FuncRes);
                });
            }
            else
            {
                var param = new FF.Param.TDACFinishAssault { openID = openID, skipped = false, victory = victory };
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
                {
                    if (l3FuncRes.IsOK())
                    {
                        var res = l3FuncRes.FuncResFromL3Res<FF.Res.TDACFinishAssault>();
                        if (res.victory)
                        {
                            Contexts.World.SetRacAssaultCleared(res.racID, res.openID);
                        }
                    }
                    callback(l3FuncRes);
                });
            }
        }
    }
}
