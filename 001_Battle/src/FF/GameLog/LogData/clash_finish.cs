/*
 * Builds the log payloads for starting and finishing a clash run at a given difficulty. Both
 * constructors look up the RoomAssaultClash entry by racId, the same table the assault logs use.
 * They record its region as text and its clash effect group list. The finish constructor also
 * hands rewards, result and unit stats to SetCommonData, but records no wave.
 */
using System;
using System.Collections.Generic;
using FF.Param;
using FF.Res;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 격돌 종료
    /// 상황 : 각 난이도 종료 시
    /// </summary>
    [Serializable]
    public class clash_finish : BaseParam<clash_finish.Data>
    {
        [Serializable]
        public class Data : StageFinishData
        {
            public string clash_region;
            public List<string> clash_debuff = new List<string>();
        }

        public clash_finish(
            string racId,
            List<AddValuResult> addValuResults,
            int win,
            int pt,
            List<BattleUnitStat> battleUnitStats)
        {
            data.SetCommonData(GameEnums.PartyType.Clash, addValuResults, win, pt, battleUnitStats);

            var gdRoomAssaultClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(racId);
            data.clash_region = gdRoomAssaultClash.Region.ToString();
            // Reads clashEffGroupID, not the assaultEffGroupID used by attack_finish, and replaces
            // the empty list from the initializer.
            data.clash_debuff = gdRoomAssaultClash.clashEffGroupID;
        }
    }


    /// <summary>
    /// 항목명 : 격돌 시도
    /// 상황 : 각 난이도 시도 시
    /// </summary>
    [Serializable]
    public class clash_start : BaseParam<clash_start.Data>
    {
        [Serializable]
        public class Data : StageData
        {
            public string clash_region;
            public List<string> clash_debuff = new List<string>();
        }

        public clash_start(string racId)
        {
            data.SetCommonData(GameEnums.PartyType.Clash);

            var gdRoomAssaultClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(racId);
            data.clash_region = gdRoomAssaultClash.Region.ToString();
            data.clash_debuff = gdRoomAssaultClash.clashEffGroupID;
        }
    }
}
