/*
 * Declares a callback that receives only the BattleManagerEntity, with no other value.
 */
using Entitas;

public interface IBtlMgrAnyPausedListener
{
    void OnBtlMgrAnyPaused(BattleManagerEntity entity);
}
