/*
 * Declares a callback with one BattleEntity parameter and no extra data.
 */
using Entitas;

public interface IBattleUnitStatusSleepRemovedListener
{
    void OnBattleUnitStatusSleepRemoved(BattleEntity entity);
}
