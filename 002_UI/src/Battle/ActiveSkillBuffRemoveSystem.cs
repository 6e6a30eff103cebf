/*
 * Ends expired skill effect instances. Each time an effect-instance entity has its Timer added or
 * replaced, the collector picks it up. Filter keeps it only once the timer is zero or below, and
 * Execute passes it to the logic service's RemoveSkillBuffInstE.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class ActiveSkillBuffRemoveSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillBuffRemoveSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleActiveSkillEffectInst));
        }
        protected override bool Filter(BattleEntity entity)
        {
            // A timer still above zero means the effect is running, so the entity is skipped until
            // a later Timer change brings it to zero or below.
            return entity.isBattleActiveSkillEffectInst && 
                entity.hasTimer && 
                entity.timer.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                _battleContext.LogicService.RemoveSkillBuffInstE(entity);
            }
        }
    }
}
