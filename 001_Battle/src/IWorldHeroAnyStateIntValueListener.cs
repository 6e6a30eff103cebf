/*
 * Declares a callback taking a WorldEntity and a state value typed as long.
 */
using Entitas;

public interface IWorldHeroAnyStateIntValueListener
{
    void OnWorldHeroAnyStateIntValue(WorldEntity entity, long value);
}
