/*
 * Declares a callback taking a WorldEntity and an int stacked experience value.
 */
using Entitas;

public interface IWorldHeroGrowthAnyExpStackedListener
{
    void OnWorldHeroGrowthAnyExpStacked(WorldEntity entity, int value);
}
