/*
 * Declares a callback taking a WorldEntity and a bool defer value.
 */
using Entitas;

public interface IWorldBadgeAnyContDeferListener
{
    void OnWorldBadgeAnyContDefer(WorldEntity entity, bool value);
}
