/*
 * Declares a callback taking a WorldEntity and a bool state value.
 */
using Entitas;

public interface IWorldHeroAnyStateBoolValueListener
{
    void OnWorldHeroAnyStateBoolValue(WorldEntity entity, bool value);
}
