/*
 * Declares a callback passing only the BattleEntity, carrying no additional state.
 */
using Entitas;

public interface IBattleUnitStatusEnlargeRemovedListener
{
    void OnBattleUnitStatusEnlargeRemoved(BattleEntity entity);
}
