/*
 * Declares a callback that gets only the BattleEntity, with nothing alongside.
 */
using Entitas;

public interface IBattleUnitStatusStunRemovedListener
{
    void OnBattleUnitStatusStunRemoved(BattleEntity entity);
}
