/*
 * Builds the log payloads for starting and finishing an assault run at a given difficulty. Both
 * constructors look up the RoomAssaultClash entry by racId and record its region as text and its
 * assault effect group list. The finish constructor also hands rewards, result and unit stats to
 * SetCommonData, and records the wave.
 */
using System;
using System.Collections.Generic;
using FF.Param;
using FF.Res;

namespace FF.GameLog.LogData
{
    /**
     * 항목명 : 습격 종료
     * 상황 : 각 난이도 종료 시
     */
    [Serializable]
    public class attack_finish : BaseParam<attack_finish.Data>
    {
        [Serializable]
        public class Data : StageFinishData
        {
            public string attack_region;
            public int wave;
            public List<string> attack_debuff = new List<string>();
        }
        
        public attack_finish(
            string racId,
            List<AddValuResult> addValuResults,
            int win,
            int wave,
            int pt,
            List<BattleUnitStat> battleUnitStats)
        {
            data.SetCommonData(GameEnums.PartyType.Assault, addValuResults, win, pt, battleUnitStats);

            var gdRoomAssaultClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(racId);
            data.attack_region = gdRoomAssaultClash.Region.ToString();
            // Replaces the empty list created by the Data initializer with the game-data list.
            data.attack_debuff = gdRoomAssaultClash.assaultEffGroupID;
            // A win (win == 1) logs wave 0, and any other win value keeps the wave reached. For
            // example, win 0 with wave 3 logs 3.
            data.wave = win == 1 ? 0 : wave;
        }
    }


    /**
     * 항목명 : 각 습격 시도
     * 상황 : 각 난이도 시도 시
     */
    [Serializable]
    public class attack_start : BaseParam<attack_start.Data>
    {
        [Serializable]
        public class Data : StageData
        {
            public string attack_region;
            public List<string> attack_debuff = new List<string>();
        }
        
        public attack_start(string racId)
        {
            data.SetCommonData(GameEnums.PartyType.Assault);
            
            var gdRoomAssaultClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(racId);
            data.attack_region = gdRoomAssaultClash.Region.ToString();
            data.attack_debuff = gdRoomAssaultClash.assaultEffGroupID;
        }
    }
}
