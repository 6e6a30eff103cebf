/*
 * Declares a callback whose only parameter is the BattleEntity concerned.
 */
using Entitas;

public interface IBattleUnitStatusShackleRemovedListener
{
    void OnBattleUnitStatusShackleRemoved(BattleEntity entity);
}
