/*
 * Declares listener contracts for BattleEntity combat-state callbacks. Three receive only the
 * entity, and the transition callback also gets the previous and new GameEnums.UnitCombatState.
 */
using Entitas;

public interface IBattleUnitCombatStateD9DiggingListener
{
    void OnBattleUnitCombatStateD9Digging(BattleEntity entity);
}

public interface IBattleUnitCombatStateJumpListener
{
    void OnBattleUnitCombatStateJump(BattleEntity entity);
}

public interface IBattleUnitCombatStateScarecrowListener
{
    void OnBattleUnitCombatStateScarecrow(BattleEntity entity);
}

public interface IBattleUnitCombatStateTransitionListener
{
    void OnBattleUnitCombatStateTransition(BattleEntity entity, GameEnums.UnitCombatState transitFrom, GameEnums.UnitCombatState transitTo);
}
