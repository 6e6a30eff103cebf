/*
 * Declares a callback that hands over only the BattleEntity involved, nothing more.
 */
using Entitas;

public interface IBattleUnitStatusHILLStunRemovedListener
{
    void OnBattleUnitStatusHILLStunRemoved(BattleEntity entity);
}
