/*
 * Declares a callback taking a BattleManagerEntity and the pending story's id string.
 */
using Entitas;

public interface IBtlMgrEventAnyStoryFinishPendingListener
{
    void OnBtlMgrEventAnyStoryFinishPending(BattleManagerEntity entity, string storyID);
}
