/*
 * Declares a callback taking a WorldEntity plus growth point and level ints.
 */
using Entitas;

public interface IWorldEmbassyRegionGrowthListener
{
    void OnWorldEmbassyRegionGrowth(WorldEntity entity, int point, int level);
}
