/*
 * Logs a point reward claim. The constructor stores the tab as point_idx, and AddRewardData
 * appends one reward_data per result, so a second call adds more entries.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.quest {
[System.Serializable]
public class point_reward : BaseParam<point_reward.Data>
{
    public point_reward(string tab)
    {
        data.point_idx = tab;
    }

    public void AddRewardData(List<Res.AddValuResult> addValuResults)
    {
        foreach (var addRes in addValuResults)
        {
            data.reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addRes));
        }
    }
    
    
    [System.Serializable]
    public class Data : PlayerGameData
    {
        public string point_idx = default;
        public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
    }
}
}
