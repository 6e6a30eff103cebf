/*
 * Logs a quest reward claim. The quest goes through SetQuest, and each AddValuResult becomes one
 * reward_data in list order.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.quest {
[System.Serializable]
public class quest_reward : BaseParam<quest_reward.Data>
{
    public quest_reward(GameData.JsonObject.Asmt asmt, List<Res.AddValuResult> addValuResults)
    {
        data.SetQuest(asmt);
        foreach (var addRes in addValuResults)
        {
            data.reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addRes));
        }
    }
    
    
    [System.Serializable]
    public class Data : QuestData
    {
        public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
    }
}
}
