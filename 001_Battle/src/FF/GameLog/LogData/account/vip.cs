/*
 * Records a VIP level and experience change as a PlayerGameData log entry, storing old and new
 * values side by side and converting each reward value into a reward_data.
 */
using FF.GameLog.LogData.commonKeyData;
using FF.GameLog.LogData.Util;
using FF.Types.Valu;
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.account
{
    [Serializable]
    public class vip : BaseParam<vip.Data>
    {
        public vip(int oldLv, int curLv, int oldExp, int curExp, List<ValuObj> rewards, string rsn)
        {
            data.old_lv = oldLv;
            data.cur_lv = curLv;
            data.old_exp = oldExp;
            data.cur_exp = curExp;

            // Rewards go through the ValuObj overload, so every entry has an empty uid; an empty
            // list leaves reward_data empty, and a null list throws here.
            foreach (var r in rewards)
            {
                data.reward_data.Add(CommonKeyDataUtil.GetRewardData(r));
            }

            data.rsn = rsn;
        }
        
        [Serializable]
        public class Data : PlayerGameData
        {
            public int old_lv;
            public int cur_lv;
            public int old_exp;
            public int cur_exp;
            public List<reward_data> reward_data = new List<reward_data>();
        }
    }
}
