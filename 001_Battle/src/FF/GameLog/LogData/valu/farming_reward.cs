/*
 * Logs the drops from a farming run as a reward_data list, one entry per dropped value in order,
 * each with an empty uid.
 */
using FF.GameLog.LogData.commonKeyData;
using FF.GameLog.LogData.Util;
using FF.Types.Valu;
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.valu
{
    [Serializable]
    public class farming_reward : BaseParam<farming_reward.Data>
    {
        public farming_reward(List<ValuObj> dropValus)
        {
            foreach (var valu in dropValus)
                data.reward_data.Add(CommonKeyDataUtil.GetRewardData(valu));
        }

        [Serializable]
        public class Data : PlayerGameData
        {
            public List<reward_data> reward_data = new List<reward_data>();
        }
    }
}
