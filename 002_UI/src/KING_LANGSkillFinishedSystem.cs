/*
 * Ends a KING_LANG skill when its finish timer is zero or below. Steering is re-enabled, the timer
 * component is removed and camera position syncing is turned back on.
 */
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: KING_LANG 技能結束
/// </summary>
public class KING_LANGSkillFinishedSystem : ReactiveSystem<BattleEntity>
{
    public KING_LANGSkillFinishedSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitKING_LANGTimerSkillFinished);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitKING_LANGTimerSkillFinished &&
               entity.battleUnitKING_LANGTimerSkillFinished.Value <= 0;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isBattleDisableSteering = false;

            // Removing the component means Filter rejects this entity until a new finish timer is
            // added.
            e.RemoveBattleUnitKING_LANGTimerSkillFinished();
            e.isBattleUnitSyncCameraPosition = true;
        }
    }
}
