/*
 * Declares a callback taking just the BattleEntity; no value accompanies it.
 */
using Entitas;

public interface IBattleUnitStatusPuppetRemovedListener
{
    void OnBattleUnitStatusPuppetRemoved(BattleEntity entity);
}
