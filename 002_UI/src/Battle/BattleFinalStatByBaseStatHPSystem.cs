/*
 * Recomputes BattleFinalStatHP through the battle logic service whenever BattleBaseStatHP is added
 * or replaced, then lowers current HP if it now exceeds the new final HP.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatHPSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rechecks base HP, which may be removed after collection.
            return entity.hasBattleBaseStatHP;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                e.ReplaceBattleFinalStatHP(_battleContext.battleLogicService.instance.CalcFinalHP(e));

                // 최대체력이 현재체력보다 낮아진 경우 바로 현재체력도 그에 맞춰 낮추어준다
                if (e.battleFinalStatHP.Value < e.battleCurHP.Value)
                {
                    // For example, if final HP falls from 1000 to 800 while current HP is 950,
                    // current HP becomes 800; if final HP rises, current HP stays as it is.
                    // battleCurHP must already exist on the entity.
                    e.ReplaceBattleCurHP(e.battleFinalStatHP.Value);
                }
            }
        }
    }
}
