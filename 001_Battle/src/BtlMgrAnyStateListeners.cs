/*
 * Declares ten listener contracts for BattleManagerEntity battle-state callbacks. Nine pass only
 * the entity; the transition callback also carries the source and target GameEnums.BattleState and
 * a float delay.
 */
using Entitas;

public interface IBtlMgrAnyStateCombatListener
{
    void OnBtlMgrAnyStateCombat(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateContinueListener
{
    void OnBtlMgrAnyStateContinue(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateDefeatListener
{
    void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStatePrepareListener
{
    void OnBtlMgrAnyStatePrepare(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateReadyListener
{
    void OnBtlMgrAnyStateReady(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateRestartListener
{
    void OnBtlMgrAnyStateRestart(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateStoryListener
{
    void OnBtlMgrAnyStateStory(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateTeardownListener
{
    void OnBtlMgrAnyStateTeardown(BattleManagerEntity entity);
}

public interface IBtlMgrAnyStateTransitionListener
{
    /// <summary>
    /// Both states come in one call, so an implementer can react to a specific from-to pair rather
    /// than only to the destination. The contract puts no range on transitDelay, so zero is as
    /// valid as any other float.
    /// </summary>
    void OnBtlMgrAnyStateTransition(BattleManagerEntity entity, GameEnums.BattleState transitFrom, GameEnums.BattleState transitTo, float transitDelay);
}

public interface IBtlMgrAnyStateVictoryListener
{
    void OnBtlMgrAnyStateVictory(BattleManagerEntity entity);
}
