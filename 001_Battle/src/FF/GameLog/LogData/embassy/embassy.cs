/*
 * Logs an embassy region level-up: the region with its old and new levels, the spent points as a
 * pr_data keyed embpoint_ plus the region id, and the total region level read at construction.
 */
namespace FF.GameLog.LogData.embassy {
[System.Serializable]
public class embassy : BaseParam<embassy.Data>
{
    public embassy (int oldLevel, Res.Embassy.RegionGrowth regionGrowth, int reqPoint)
    {
        data.SetCommonData(regionGrowth.regionID, oldLevel, regionGrowth.level);
        data.pr_data.Add(new commonKeyData.pr_data($"embpoint_{regionGrowth.regionID}", reqPoint));
        data.total_lv = Contexts.World.GetEmbassyRegionTotalLevel();
    }


    [System.Serializable]
    public class Data : EmbassyData
    {
        public int total_lv = default;
    }
}
}
