/*
 * Declares five listener contracts for BattleEntity unit-state callbacks. Four pass only the
 * entity, and the transition callback also receives the GameEnums.UnitState it moved from and to.
 */
using Entitas;

public interface IBattleUnitStateAnyAppearListener
{
    void OnBattleUnitStateAnyAppear(BattleEntity entity);
}

public interface IBattleUnitStateAnyDeadListener
{
    void OnBattleUnitStateAnyDead(BattleEntity entity);
}

public interface IBattleUnitStateAnyRetreatListener
{
    void OnBattleUnitStateAnyRetreat(BattleEntity entity);
}

public interface IBattleUnitStateInitListener
{
    void OnBattleUnitStateInit(BattleEntity entity);
}

public interface IBattleUnitStateTransitionListener
{
    void OnBattleUnitStateTransition(BattleEntity entity, GameEnums.UnitState transitFrom, GameEnums.UnitState transitTo);
}
