/*
 * Declares a callback taking a WorldEntity, a battle name and a battle id.
 */
using Entitas;

public interface IWorldEntryBattleAnyStatusListener
{
    void OnWorldEntryBattleAnyStatus(WorldEntity entity, string battleName, string battleID);
}
