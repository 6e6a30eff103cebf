/*
 * Resolves a KING_LANG skill hit when its timer reaches zero. If both the unit and its target are
 * still in combat, it creates an attack group and a melee attack from the unit to the target, and
 * marks the attack as dealing no damage. It then attaches the attackActionA_s action of the unit's
 * first current active skill.
 */
using System.Collections.Generic;
using Battle;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using World;

/// <summary>
/// BattleUnit: KING_LANG 技能攻擊命中
/// </summary>
public class KING_LANGSkillHitSystem : ReactiveSystem<BattleEntity>
{
    private BattleContext _battleContext;

    public KING_LANGSkillHitSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitKING_LANGTimerSkillHit);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitKING_LANGTimerSkillHit &&
               entity.battleUnitKING_LANGTimerSkillHit.Time <= 0;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            if (!_battleContext.LogicService.IsBtlUnitInCombat(e))
                continue;

            var targetEntity = _battleContext.GetEntityWithId(e.battleUnitKING_LANGTimerSkillHit.TargetEid);
            // The timer is removed before the target check, so a hit on a target that has left
            // combat is used up without any attack being made.
            e.RemoveBattleUnitKING_LANGTimerSkillHit();
            // 目標已經死亡
            if (!_battleContext.LogicService.IsBtlUnitInCombat(targetEntity))
                continue;

            var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(e.id.Value);
            var attackEntity = _battleContext.LogicService.CreateMeleeAttackEntity(e, targetEntity, attackGroupEntity.id.Value);
            // Only the first id in the current active skill list is used to look up the skill
            // data.
            var unitActiveSkillID = e.battleActiveSkillCurrentID.IDs[0];
            var skillData = Contexts.GameData.Get<UnitActiveSkill>(unitActiveSkillID);

            attackEntity.AddBattleNoDamageAttack(true);
            _battleContext.LogicService.AddAttackAction(attackEntity, skillData.attackActionA_s);
        }
    }
}
