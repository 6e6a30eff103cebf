/*
 * Declares a callback taking a WorldEntity, the unit id and the battle name.
 */
using Entitas;

public interface IWorldAnyBattleUnitActiveSkillUsedListener
{
    void OnWorldAnyBattleUnitActiveSkillUsed(WorldEntity entity, string unitID, string battleName);
}
