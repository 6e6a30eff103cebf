/*
 * Builds the log payloads for starting and finishing an abyss run. Each constructor looks up the
 * RoomAbyss game-data entry whose roomID matches roomId and takes the abyss number from it. It
 * then turns every buff held in the world's abyss buff state into a bless entry. The finish
 * variant also passes battle results to SetCommonData, while the start variant sets only the party
 * type.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.GameLog.LogData.Util;
using FF.Res;
using GameData.JsonObject;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 심연 종료
    /// 상황 : 심연 단수별
    /// </summary>
    [Serializable]
    public class abyss_finish : BaseParam<abyss_finish.Data>
    {
        [Serializable]
        public class Data : StageFinishData
        {
            public string abyss_grade;
            public int abyss_floor;
            public List<commonKeyData.bless_data> bless_data = new List<commonKeyData.bless_data>();
        }

        public abyss_finish(
            ObscuredString roomId,
            int abyssFloor,
            List<AddValuResult> addValuResults,
            int win,
            int pt,
            List<Param.BattleUnitStat> battleUnitStats)
        {
            // roomID is cast to ObscuredString so it can be compared with the roomId argument.
            var gdAbyssRoom = Contexts.GameData.Get<RoomAbyss>(d => (ObscuredString)d.roomID == roomId);
            // Stored as text here, while abyss_start keeps the same abyss number as an int.
            data.abyss_grade = gdAbyssRoom.abyssNo.ToString();
            data.abyss_floor = abyssFloor;

            // One bless entry is added per buff, in list order, and no buffs leaves the list
            // empty. Each buff ID comes from the abyss number plus the buff's spe and level.
            foreach (var worldInfiDgnAbyssBuff in Contexts.World.worldInfiDgnAbyssBuff.Buffs)
            {
                string buffId = AbyssBuff.GetAbyssBuffID(gdAbyssRoom.abyssNo, worldInfiDgnAbyssBuff.spe,
                    worldInfiDgnAbyssBuff.level);
                data.bless_data.Add(CommonKeyDataUtil.GetBlessData(buffId, worldInfiDgnAbyssBuff.level));
            }

            data.SetCommonData(GameEnums.PartyType.Abyss, addValuResults, win, pt, battleUnitStats);
        }
    }


    /// <summary>
    /// 항목명 : 심연 시도
    /// 상황 : 심연 단수별
    /// </summary>
    [Serializable]
    public class abyss_start : BaseParam<abyss_start.Data>
    {
        [Serializable]
        public class Data : StageData
        {
            public int abyss_grade;
            public int abyss_floor;
            public List<commonKeyData.bless_data> bless_data = new List<commonKeyData.bless_data>();
        }

        public abyss_start(ObscuredString roomId, int abyssFloor)
        {
            var gdAbyssRoom = Contexts.GameData.Get<RoomAbyss>(d => (ObscuredString)d.roomID == roomId);
            data.abyss_grade = gdAbyssRoom.abyssNo;
            data.abyss_floor = abyssFloor;

            foreach (var worldInfiDgnAbyssBuff in Contexts.World.worldInfiDgnAbyssBuff.Buffs)
            {
                string buffId = AbyssBuff.GetAbyssBuffID(gdAbyssRoom.abyssNo, worldInfiDgnAbyssBuff.spe,
                    worldInfiDgnAbyssBuff.level);
                data.bless_data.Add(CommonKeyDataUtil.GetBlessData(buffId, worldInfiDgnAbyssBuff.level));
            }

            // Only the party type is set, so the start payload carries no rewards, result or unit
            // stats.
            data.SetCommonData(GameEnums.PartyType.Abyss);
        }
    }
}
