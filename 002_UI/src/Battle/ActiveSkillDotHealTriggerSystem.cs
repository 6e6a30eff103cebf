/*
 * Applies one heal-over-time tick when the DOT duration counter on an entity with
 * BattleActiveSkillDotHeal reaches zero or below. If the owner unit exists and is in combat, a new
 * heal proxy entity is created. It carries the raw DotValue, unadjusted here, together with the
 * owner id and the healer unit id. The counter is then moved forward by one interval.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class ActiveSkillDotHealTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillDotHealTriggerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotHeal &&
                entity.hasBattleActiveSkillDotDuration &&
                entity.battleActiveSkillDotDuration.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                var targetEntity = _battleContext.GetEntityWithId(entity.battleActiveSkillDotHeal.OwnerEID);
                // When the owner is missing or out of combat, no proxy is made and the counter
                // stays at or below zero.
                if (targetEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity))
                {
                    //sourceEntity 없어도 처리
                    var healRaw = entity.battleActiveSkillDotHeal.DotValue;
                    _battleContext.CreateEntity().AddBattleProxyHeal(healRaw, entity.battleActiveSkillDotHeal.OwnerEID, entity.battleActiveSkillDotHeal.HealerUnitID);
                    // The counter is changed in place, not replaced, so this write does not
                    // re-trigger the collector.
                    entity.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
