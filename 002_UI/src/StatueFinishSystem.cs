/*
 * When a unit's statue duration timer is set to zero or below, sends the unit a Cut animation
 * command and applies buffs to it directly. The buff ids come from the strValueB_s field of the
 * game data entry for the unit's first current active skill id. The unit is both the source and
 * the target of those buffs.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;

public class StatueFinishSystem : ReactiveSystem<BattleEntity>
{
    private BattleContext _battleContext;

    public StatueFinishSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitLEONIDASTimerStatueDuration);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitLEONIDASTimerStatueDuration && entity.battleUnitLEONIDASTimerStatueDuration.Value <= 0.0f;
    }

    // 버프 추가 예약 없이 직접 코드에 써서 버프를 넣음.
    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var battleUnit in entities)
        {
            battleUnit.ReplaceBattleEventUnitAnimCommand(GameEnums.UnitAnimCommand.Cut);
            
            // -------- 이하 효과 적용 -------------

            //변신 풀릴때 버프 리스트 원래데로 초기화 해줄때 추가 되는 버프 목록
            var currentSkillID = battleUnit.battleActiveSkillCurrentID.IDs[0];
            var AbnormalityID      = Contexts.GameData.Get<UnitActiveSkill>(currentSkillID).strValueB_s;

            _battleContext.LogicService.ActivateActiveSkillBuffs(AbnormalityID
                , battleUnit
                , battleUnit
                , null
                , -1
                , 0);
        }
    }

}
