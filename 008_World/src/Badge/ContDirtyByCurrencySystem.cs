/*
 * Collects world entities when a vault value component is added to them and lets through only
 * those still holding that component; Execute receives the batch and marks no badge.
 */
using System.Collections.Generic;
using Entitas;
using FF.Res;
using GameEnums;

namespace World.Badge
{
    public class ContDirtyByCurrencySystem : DirtySystemReactiveBase
    {
        public ContDirtyByCurrencySystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The single group is paired with the single Added event.
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldVaultValue), 
            }, new GroupEvent[]
            {
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldVaultValue;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
        }
    }
}
