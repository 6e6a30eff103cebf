/*
 * Declares a callback taking a WorldEntity and an int level.
 */
using Entitas;

public interface IWorldHeroGrowthAnyLevelListener
{
    void OnWorldHeroGrowthAnyLevel(WorldEntity entity, int value);
}
