/*
 * Declares a callback with a single BattleManagerEntity parameter and no extra payload.
 */
using Entitas;

public interface IBtlMgrEventAnyIdleBattleTeardownedListener
{
    void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity);
}
