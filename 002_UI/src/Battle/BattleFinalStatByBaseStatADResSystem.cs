/*
 * Derives BattleFinalStatADRes from the battle logic service whenever BattleBaseStatADRes is added
 * or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatADResSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatADResSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADRes);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Guards against the base stat being removed before Execute runs.
            return entity.hasBattleBaseStatADRes;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalADRes reads the entity itself, and the result replaces the previous
                // final value.
                e.ReplaceBattleFinalStatADRes(_battleContext.battleLogicService.instance.CalcFinalADRes(e));
            }
        }
    }
}
