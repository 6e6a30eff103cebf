/*
 * Declares a callback receiving the BattleEntity alone, without any extra value.
 */
using Entitas;

public interface IBattleUnitStatusFearRemovedListener
{
    void OnBattleUnitStatusFearRemoved(BattleEntity entity);
}
