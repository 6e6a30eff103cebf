/*
 * Declares a callback taking a WorldEntity and an int experience value.
 */
using Entitas;

public interface IWorldHeroGrowthAnyExpListener
{
    void OnWorldHeroGrowthAnyExp(WorldEntity entity, int value);
}
