/*
 * Declares a callback taking only the BattleEntity; implementers read any detail from it.
 */
using Entitas;

public interface IBattleUnitStatusCurseRemovedListener
{
    void OnBattleUnitStatusCurseRemoved(BattleEntity entity);
}
