/*
 * Logs an event reward with the event type, category, index and attendance count. It adds one
 * reward_data per result in list order and an rsn that defaults to empty.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.reward {
[System.Serializable]
public class event_reward : BaseParam<event_reward.Data>
{
    public event_reward (int eventType, string eventCategory, int eventIdx, int attendanceCnt, List<Res.AddValuResult> addValuResults, string rsn = "")
    {
        data.event_type = eventType;
        data.event_category = eventCategory;
        data.event_idx = eventIdx;
        data.attendance_cnt = attendanceCnt;
        
        // An empty result list still logs the event, with no rewards.
        foreach (Res.AddValuResult addRes in addValuResults) {
            data.reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addRes));
        }
        
        data.rsn = rsn;
    }
    
    
    [System.Serializable]
    public class Data : PlayerGameData
    {
        public int event_type = default;
        public string event_category = default;
        public int event_idx = default;
        public int attendance_cnt = default;
        public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
    }
}
}
