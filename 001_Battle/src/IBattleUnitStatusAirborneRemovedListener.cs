/*
 * Declares a callback that receives only the affected BattleEntity and nothing else.
 */
using Entitas;

public interface IBattleUnitStatusAirborneRemovedListener
{
    void OnBattleUnitStatusAirborneRemoved(BattleEntity entity);
}
