/*
 * When a KING_LANG skill-start timer is zero or below, the unit gets the pave animation command
 * and takes the speed stored in the timer. The timer component is then removed.
 */
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: KING_LANG 技能開始
/// </summary>
public class KING_LANGSkillStartSystem : ReactiveSystem<BattleEntity>
{
    public KING_LANGSkillStartSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitKING_LANGTimerSkillStart);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitKING_LANGTimerSkillStart && entity.battleUnitKING_LANGTimerSkillStart.Time <= 0;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            e.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.Share_KING_LangPave2);
            
            // Speed is read from the timer component before it is removed, so these calls must
            // stay in this order.
            e.ReplaceSpeed(e.battleUnitKING_LANGTimerSkillStart.Speed);

            e.RemoveBattleUnitKING_LANGTimerSkillStart();
        }
    }
}
