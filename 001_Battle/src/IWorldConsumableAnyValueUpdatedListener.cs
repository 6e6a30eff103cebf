/*
 * Declares a callback taking a WorldEntity and a bool updated flag.
 */
using Entitas;

public interface IWorldConsumableAnyValueUpdatedListener
{
    void OnWorldConsumableAnyValueUpdated(WorldEntity entity, bool updated);
}
