/*
 * Declares a one-argument callback: only the BattleEntity is passed, with no other payload.
 */
using Entitas;

public interface IBattleUnitSHI_YANNormalAttackDeliverRemovedListener
{
    void OnBattleUnitSHI_YANNormalAttackDeliverRemoved(BattleEntity entity);
}
