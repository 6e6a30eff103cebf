/*
 * Clamps a unit's current HP to its final max HP whenever the final HP stat is added or replaced,
 * as long as the unit is in combat when the system runs.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class UnitCurHPUpdateByFinalStatSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public UnitCurHPUpdateByFinalStatSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatHP);
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleFinalStatHP && _battleContext.LogicService.IsBtlUnitInCombat(entity);
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // HP is never raised here. A current 900 with a new max of 700 becomes 700, but a
                // new max of 1200 leaves it at 900.
                entity.ReplaceBattleCurHP(System.Math.Min(entity.battleCurHP.Value, entity.battleFinalStatHP.Value));
            }
        }
    }
}
