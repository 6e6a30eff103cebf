/*
 * Logs a removed relic: one relic_data for the entity, plus one pr_data per AddValuResult built
 * from each result's valuObj in list order.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.relic {
[System.Serializable]
public class relic_delete : BaseParam<relic_delete.Data>
{
    public relic_delete (WorldEntity relicE, List<Res.AddValuResult> addValuResults)
    {
        data.relic_data.Add(Util.CommonKeyDataUtil.GetRelicData(relicE));

        foreach (Res.AddValuResult addValuRes in addValuResults) {
            data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(addValuRes.valuObj));
        }
    }


    [System.Serializable]
    public class Data : RelicData
    {
        public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
    }
}
}
