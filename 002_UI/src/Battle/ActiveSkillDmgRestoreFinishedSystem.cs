/*
 * Finishes damage-restore effects when their timer runs out. Entities with
 * BattleActiveSkillDmgRestore are collected when their Timer is added or replaced. Those at or
 * below zero are handed to ProcessDmgRestoreFinished, which does the actual work.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class ActiveSkillDmgRestoreFinishedSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillDmgRestoreFinishedSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleActiveSkillDmgRestore));
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Entities already flagged as destroyed are left out, so the finish logic is not run
            // for them even if their timer has expired.
            return entity.hasBattleActiveSkillDmgRestore && 
                !entity.isBattleDestroyed && 
                entity.hasTimer && 
                entity.timer.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                _battleContext.LogicService.ProcessDmgRestoreFinished(entity);
            }
        }
    }
}
