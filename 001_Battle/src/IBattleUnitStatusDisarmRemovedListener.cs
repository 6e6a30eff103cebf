/*
 * Declares a callback with the BattleEntity as its one and only argument.
 */
using Entitas;

public interface IBattleUnitStatusDisarmRemovedListener
{
    void OnBattleUnitStatusDisarmRemoved(BattleEntity entity);
}
