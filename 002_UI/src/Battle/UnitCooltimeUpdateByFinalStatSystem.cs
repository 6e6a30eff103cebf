/*
 * Clamps a unit's remaining active-skill cooldown when its final cooldown stat is added or
 * replaced. This applies only while the unit has a world id and is in combat at execute time.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class UnitCooltimeUpdateByFinalStatSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public UnitCooltimeUpdateByFinalStatSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatCooltime);
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleFinalStatCooltime && entity.hasBattleUnitWorldEid && _battleContext.LogicService.IsBtlUnitInCombat(entity);
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // This can only lower the remaining time. With 8 left and a new final cooldown of
                // 5 it becomes 5, while a new final cooldown of 12 leaves it at 8.
                entity.ReplaceBattleActiveSkillCooltime(System.Math.Min(entity.battleActiveSkillCooltime.Value, entity.battleFinalStatCooltime.Value));
            }
        }
    }
}
