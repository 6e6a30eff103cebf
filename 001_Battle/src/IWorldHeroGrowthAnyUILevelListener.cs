/*
 * Declares a callback taking a WorldEntity and an int UI level.
 */
using Entitas;

public interface IWorldHeroGrowthAnyUILevelListener
{
    void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value);
}
