/*
 * Declares a callback that receives the BattleEntity and no other argument.
 */
using Entitas;

public interface IBattleUnitStatusShrinkRemovedListener
{
    void OnBattleUnitStatusShrinkRemoved(BattleEntity entity);
}
