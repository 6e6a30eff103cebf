/*
 * Turns a finished damage-accumulation effect into a single damage hit. When the Timer on an
 * entity with BattleActiveSkillDmgAcc is added or replaced and has reached zero or below, a
 * percentage of its accumulated HP value is computed. That amount goes to CreateBattleProxyDamage
 * as the first damage value, with 0 as the second.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class ActiveSkillDmgAccFinishedSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillDmgAccFinishedSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleActiveSkillDmgAcc));
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDmgAcc && 
                entity.hasTimer && 
                entity.timer.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // DmgAcc.Value is a percentage, and dividing by 100.0f keeps the fraction. A value
                // of 30 gives a factor of 0.3, so an accumulated 2000 becomes about 600 through
                // FFInteger.FloatMulti.
                long damage = Utilities.FFInteger.FloatMulti(entity.battleActiveSkillAccumHP.Value, entity.battleActiveSkillDmgAcc.Value / 100.0f);
                // Zero or negative results create no damage proxy. The damage is aimed at OwnerEID
                // with the label "DMG_ACC" and team Enemy.
                if(damage > 0)
                    _battleContext.LogicService.CreateBattleProxyDamage(damage, 0, "DMG_ACC", GameEnums.TeamType.Enemy, entity.battleActiveSkillDmgAcc.OwnerEID, false);
            }
        }
    }
}
