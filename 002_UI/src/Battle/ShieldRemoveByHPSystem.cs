/*
 * Removes the shield from a shielded entity that is not destroyed when its current HP changes to
 * exactly zero.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ShieldRemoveByHPSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public ShieldRemoveByHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleCurHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Any add or replace of current HP is collected, but only a value equal to 0 passes,
            // so negative HP doesn't remove the shield.
            return entity.hasBattleShieldInst && entity.hasBattleCurHP &&
                   entity.battleCurHP.Value == 0 && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entityRETR in entities)
            {
                _battleContext.LogicService.RemoveShield(entityRETR);
            }
        }
    }
}
