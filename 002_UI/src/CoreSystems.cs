/*
 * Gathers five battle-manager systems into one Entitas feature, which runs them in the order
 * added, so the pause systems run before the tick, delta-time and timer updates.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// Sets up the feature Gameplay systems.
/// </summary>
public class CoreSystems : Feature
{
    public CoreSystems(BattleManagerContext battleManagerContext)
    {
        Add(new PauseByBattleTutoSystem(battleManagerContext));
        Add(new PauseBySkillSystem(battleManagerContext));
        Add(new TickUpdateSystem(battleManagerContext));
        Add(new DeltaTimeSystem(battleManagerContext));
        Add(new BattleManager.TimerSystem(battleManagerContext));
    }
}
