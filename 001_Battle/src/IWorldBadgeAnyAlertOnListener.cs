/*
 * Declares a callback taking a WorldEntity and a bool alert-on value.
 */
using Entitas;

public interface IWorldBadgeAnyAlertOnListener
{
    void OnWorldBadgeAnyAlertOn(WorldEntity entity, bool value);
}
