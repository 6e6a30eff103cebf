/*
 * Builds the log payloads for starting and finishing an incident run. Both constructors look up
 * the RoomIncident entry by roomId. They derive the party type and dungeon category from its type
 * through helpers on the data object. The finish variant also records rewards, result, sweep and
 * the remaining count.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Param;
using FF.Res;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 사건 종료
    /// 상황 : 각각의 사건 컨텐츠별로 1회
    /// </summary>
    [Serializable]
    public class incident_finish : BaseParam<incident_finish.Data>
    {
        [Serializable]
        public class Data : StageFinishData
        {
            public int dungeon_category;
            public int sweep;
            public int cnt;
            public int result;
        }

        public incident_finish(
            ObscuredString roomId,
            List<AddValuResult> addValuResults,
            int win,
            int sweep,
            int pt,
            int result,
            int countLeft,
            List<BattleUnitStat> battleUnitStats)
        {
            // The obscured room id is cast to string to match the key parameter of this Get
            // overload.
            var gdRoomIncident = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>((string)roomId);

            data.SetCommonData(data.GetPartyType(gdRoomIncident.type), addValuResults, win, pt, battleUnitStats);
            data.dungeon_category = data.GetDungeonCategory(gdRoomIncident.type);
            data.sweep = sweep;
            data.result = result;
            // cnt receives the caller's countLeft value unchanged.
            data.cnt = countLeft;
        }
    }


    /// <summary>
    /// 항목명 : 사건 시도
    /// 상황 : 각각의 사건 컨텐츠별로 1회
    /// </summary>
    [Serializable]
    public class incident_start : BaseParam<incident_start.Data>
    {
        [Serializable]
        public class Data : StageData
        {
            public int dungeon_category;
            public int sweep;
        }

        public incident_start(ObscuredString roomId, int sweep)
        {
            var gdRoomIncident = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>((string)roomId);

            // The start log sets only the party type through SetCommonData, with no rewards or
            // unit stats.
            data.SetCommonData(data.GetPartyType(gdRoomIncident.type));
            data.dungeon_category = data.GetDungeonCategory(gdRoomIncident.type);
            data.sweep = sweep;
        }
    }
}
