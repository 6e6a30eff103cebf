/*
 * Declares a callback passing just the BattleManagerEntity, carrying no further data.
 */
using Entitas;

public interface IBtlMgrDestroyedListener
{
    void OnBtlMgrDestroyed(BattleManagerEntity entity);
}
