/*
 * Declares a callback taking a WorldEntity and a bool locked value.
 */
using Entitas;

public interface IWorldConfLockedListener
{
    void OnWorldConfLocked(WorldEntity entity, bool value);
}
