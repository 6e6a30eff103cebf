/*
 * Declares a callback taking a BattleManagerEntity, a story id and two bool flags.
 */
using Entitas;

public interface IBtlMgrAnyStoryStartedListener
{
    void OnBtlMgrAnyStoryStarted(BattleManagerEntity entity, string storyID, bool finishPrevious, bool autoFinish);
}
