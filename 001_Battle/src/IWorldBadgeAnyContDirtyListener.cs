/*
 * Declares a callback taking a WorldEntity and a bool dirty value.
 */
using Entitas;

public interface IWorldBadgeAnyContDirtyListener
{
    void OnWorldBadgeAnyContDirty(WorldEntity entity, bool value);
}
