/*
 * Builds the log payload for resetting abyss effects, which the caller assembles in steps.
 * AddOldEffectData and AddCurEffectData turn buff lists into bless entries the same way. Each ID
 * comes from the abyss number and the buff's spe and level. AddPrData records what the reset
 * consumed.
 */
using System;
using System.Collections.Generic;
using FF.GameLog.LogData.commonKeyData;
using FF.GameLog.LogData.Util;
using FF.Types.Valu;
using static FF.Res.RoomMgr.InfiDgn;

namespace FF.GameLog.LogData
{
    /**
     * 항목명 : effect을 초기화 하는 경우
     * 효과제거이용권(Special003)을 사용 하여 상황 초기화 시
     */
    [Serializable]
    public class effect_reset : BaseParam<effect_reset.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<bless_data> old_effect_data = new List<bless_data>();
            public List<bless_data> cur_effect_data = new List<bless_data>();
            public List<pr_data> pr_data = new List<pr_data>();
        }

        /// <summary>
        /// Each call appends one entry per buff, in order, so repeated calls add duplicates rather
        /// than replacing the list. An empty buff list adds nothing.
        /// </summary>
        public void AddOldEffectData(int abyssNo, List<Buff> buffList)
        {
            foreach (var buff in buffList)
            {
                string buffId = GameData.JsonObject.AbyssBuff.GetAbyssBuffID(abyssNo, buff.spe, buff.level);
                data.old_effect_data.Add(CommonKeyDataUtil.GetBlessData(buffId, buff.level));
            }
        }

        public void AddCurEffectData(int abyssNo, List<Buff> buffList)
        {
            foreach (var buff in buffList)
            {
                string buffId = GameData.JsonObject.AbyssBuff.GetAbyssBuffID(abyssNo, buff.spe, buff.level);
                data.cur_effect_data.Add(CommonKeyDataUtil.GetBlessData(buffId, buff.level));
            }
        }

        public void AddPrData(ValuObj valuObj)
        {
            data.pr_data.Add(CommonKeyDataUtil.GetPrData(valuObj));
        }
    }
}
