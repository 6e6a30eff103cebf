/*
 * Declares a callback taking a WorldEntity, a battle name and an activate flag.
 */
using Entitas;

public interface IWorldAnyBattleStatusChangedEventListener
{
    void OnWorldAnyBattleStatusChangedEvent(WorldEntity entity, string battleName, bool activate);
}
