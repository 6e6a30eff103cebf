/*
 * Declares a callback taking a WorldEntity and a RegionGrowth.LvSync value.
 */
using Entitas;
using static FF.Res.Embassy;

public interface IWorldEmbassyRegionLvSyncListener
{
    void OnWorldEmbassyRegionLvSync(WorldEntity entity, RegionGrowth.LvSync lvSync);
}
