/*
 * Keeps the final AP amplification stat tied to its base. When BattleBaseStatAPAmp is added or
 * replaced, CalcFinalAPAmp is evaluated for the entity and the result replaces
 * BattleFinalStatAPAmp.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatAPAmpSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAPAmpSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPAmp);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Entities that lost the base component before this run are skipped rather than
            // recalculated.
            return entity.hasBattleBaseStatAPAmp;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAPAmp(_battleContext.battleLogicService.instance.CalcFinalAPAmp(entity));
            }
        }
    }
}
