/*
 * Declares a callback passing the BattleEntity alone, with no further payload.
 */
using Entitas;

public interface IBattleUnitStatusSilenceRemovedListener
{
    void OnBattleUnitStatusSilenceRemoved(BattleEntity entity);
}
