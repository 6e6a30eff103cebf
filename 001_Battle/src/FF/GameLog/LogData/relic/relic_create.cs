/*
 * Logs a new relic: one relic_data snapshot of the entity plus the rsn and add_rsn carried by the
 * change's log data.
 */
namespace FF.GameLog.LogData.relic {
[System.Serializable]
public class relic_create : BaseParam<relic_create.Data>
{
    public relic_create (WorldEntity relicE, Res.WIChange.LogData logData)
    {
        data.relic_data.Add(Util.CommonKeyDataUtil.GetRelicData(relicE));
        data.rsn = logData.rsn;
        data.add_rsn = logData.add_rsn;
    }


    [System.Serializable]
    public class Data : RelicData
    {
        public string add_rsn = default;
    }
}
}
