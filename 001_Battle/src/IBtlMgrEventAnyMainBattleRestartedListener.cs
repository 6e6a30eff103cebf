/*
 * Declares a callback that hands over only the BattleManagerEntity, nothing more.
 */
using Entitas;

public interface IBtlMgrEventAnyMainBattleRestartedListener
{
    void OnBtlMgrEventAnyMainBattleRestarted(BattleManagerEntity entity);
}
