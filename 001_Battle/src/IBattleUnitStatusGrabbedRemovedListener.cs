/*
 * Declares a callback with a single BattleEntity argument and no other data.
 */
using Entitas;

public interface IBattleUnitStatusGrabbedRemovedListener
{
    void OnBattleUnitStatusGrabbedRemoved(BattleEntity entity);
}
