/*
 * Declares a callback that passes just the BattleEntity, with no accompanying value.
 */
using Entitas;

public interface IBattleUnitStatusCharmRemovedListener
{
    void OnBattleUnitStatusCharmRemoved(BattleEntity entity);
}
