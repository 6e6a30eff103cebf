/*
 * Logs a skipped nightmare stage: stage number, id, the nightmare group's region, and one
 * reward_data per AddValuResult in list order. An empty result list logs no rewards.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData {
[System.Serializable]
public class nightmare_skip : BaseParam<nightmare_skip.Data>
{
    public nightmare_skip (int stage, string stageId, GameData.JsonObject.NightmareGroup nightmareGroup, List<Res.AddValuResult> addValuResults)
    {
        data.stage = stage;
        data.stage_id = stageId;
        data.stage_region = nightmareGroup.Region.ToString();
        
        foreach (Res.AddValuResult addRes in addValuResults) {
            data.reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addRes));
        }
    }


    [System.Serializable]
    public class Data : PlayerGameData
    {
        public int stage = default;
        public string stage_id = default;
        public string stage_region = default;
        public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
    }
}
}
