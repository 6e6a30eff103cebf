/*
 * Applies at most one queued skill pause or resume request per frame to the battle manager's pause
 * flags, and discards every request outside combat. Global-skill requests pause or resume the
 * whole battle and set or clear the global skill effect flag. Unit requests pause only while the
 * unit is in combat and mark it, plus any DOPE sub-unit, as non-pausable; resuming clears those
 * marks. Resume requests while unpaused are discarded, and pause requests while already paused
 * stay queued.
 */
using System.Collections.Generic;
using Entitas;

public class PauseBySkillSystem : IExecuteSystem
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;
    IGroup<BattleManagerEntity> _pauseProxyEs;


    readonly List<BattleManagerEntity> _buffer = new List<BattleManagerEntity>();


    public PauseBySkillSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);

        _pauseProxyEs = _battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrProxyPauseBySkill);
    }

    public void Execute()
    {
        if (_battleManagerContext.isReadyToDeactivate) return;
            
        foreach (var pe in _pauseProxyEs.GetEntities(_buffer))
        {
            if (pe.isBtlMgrDestroyed) continue;

            if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
            {
                pe.isBtlMgrDestroyed = true;
                continue;
            }
                
            BattleEntity be = _battleContext.GetEntityWithId(pe.btlMgrProxyPauseBySkill.UnitEid);
            if (!_battleManagerContext.isBtlMgrPaused && pe.btlMgrProxyPauseBySkill.Pause)
            {
                // Global-skill requests skip the unit combat check and the non-pausable marks.
                if (pe.btlMgrProxyPauseBySkill.GlobalSkill)
                {
                    _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                    _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                    _battleContext.isBattleGlobalSkillPlayingEffect = true;

                    pe.isBtlMgrDestroyed = true;
                    return;
                }

                // Pause only if the unit is in combat.
                if (!_battleContext.LogicService.IsBtlUnitInCombat(be))
                {
                    // A request for a unit not in combat is discarded and the loop continues, so a
                    // later request can still apply this frame.
                    pe.isBtlMgrDestroyed = true;
                    continue;
                }

                // The acting unit and its DOPE sub-unit are flagged non-pausable before the battle
                // pauses.
                be.isBattleUnitNonPausable = true;
                if (be.hasBattleSubUnitDOPEEid)
                {
                    _battleContext.GetEntityWithId(be.battleSubUnitDOPEEid.Value).isBattleUnitNonPausable = true;
                }

                _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                // Paused flips to true and Unpaused to its opposite, so the two stay
                // complementary.
                _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                pe.isBtlMgrDestroyed = true;
                return;
            }
            else if (_battleManagerContext.isBtlMgrPaused && !pe.btlMgrProxyPauseBySkill.Pause)
            {
                if (pe.btlMgrProxyPauseBySkill.GlobalSkill)
                {
                    _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                    _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                    _battleContext.isBattleGlobalSkillPlayingEffect = false;

                    pe.isBtlMgrDestroyed = true;
                    return;
                }

                // Marks are cleared only if the unit is still in combat, but the battle resumes
                // either way.
                if (_battleContext.LogicService.IsBtlUnitInCombat(be))
                {
                    be.isBattleUnitNonPausable = false;
                    if (be.hasBattleSubUnitDOPEEid)
                    {
                        _battleContext.GetEntityWithId(be.battleSubUnitDOPEEid.Value).isBattleUnitNonPausable = false;
                    }
                }

                _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                pe.isBtlMgrDestroyed = true;
                return;
            }
            else
            {
                if (!_battleManagerContext.isBtlMgrPaused && !pe.btlMgrProxyPauseBySkill.Pause)
                {
                    // A resume with nothing paused has nothing to undo and is discarded; the
                    // remaining case, a pause while already paused, is left queued.
                    pe.isBtlMgrDestroyed = true;
                    continue;
                }
            }
        }
    }
}
