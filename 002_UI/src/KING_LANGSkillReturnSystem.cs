/*
 * When a KING_LANG skill-return timer reaches zero on a unit still in combat, the unit plays the
 * return animation and is stopped. It also gets a 0.05-second return-position timer carrying the
 * saved position, which KING_LANGReturnPosSystem uses to move the unit there.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: KING_LANG 技能返回
/// </summary>
public class KING_LANGSkillReturnSystem : ReactiveSystem<BattleEntity>
{
    private BattleContext _battleContext;

    private const float RETURN_POS_TIME = 0.05f;

    public KING_LANGSkillReturnSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitKING_LANGTimerSkillReturn);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitKING_LANGTimerSkillReturn && 
               entity.battleUnitKING_LANGTimerSkillReturn.Time <= 0;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            if (!_battleContext.LogicService.IsBtlUnitInCombat(e))
                continue;

            e.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.Share_KING_Return);
            // ReturnPos is copied out of the skill-return timer before that component is removed
            // at the end of this iteration.
            e.AddBattleUnitKING_LANGTimerReturnPos(RETURN_POS_TIME, e.battleUnitKING_LANGTimerSkillReturn.ReturnPos);
            _battleContext.LogicService.StopUnit(e);
            e.RemoveBattleUnitKING_LANGTimerSkillReturn();
        }
    }
}
