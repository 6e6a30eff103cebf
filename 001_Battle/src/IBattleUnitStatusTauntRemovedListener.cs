/*
 * Declares a callback taking solely the BattleEntity; any detail must come from it.
 */
using Entitas;

public interface IBattleUnitStatusTauntRemovedListener
{
    void OnBattleUnitStatusTauntRemoved(BattleEntity entity);
}
