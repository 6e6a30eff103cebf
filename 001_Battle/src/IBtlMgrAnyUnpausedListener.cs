/*
 * Declares a callback whose only argument is the BattleManagerEntity concerned.
 */
using Entitas;

public interface IBtlMgrAnyUnpausedListener
{
    void OnBtlMgrAnyUnpaused(BattleManagerEntity entity);
}
