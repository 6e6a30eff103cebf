/*
 * Marks the new cold relic badge dirty when a new-added flag or a depot cold relic count is added
 * to an entity that holds all three of the new-added, cold relic ID and cold relic count
 * components.
 */
using System.Collections.Generic;
using Entitas;
using World;

namespace World.Badge
{
    public class ContDirtyByColdRelicSystem : DirtySystemReactiveBase
    {
        public ContDirtyByColdRelicSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldConfNewAdded), 
                context.GetGroup(WorldMatcher.WorldDepotColdRelicCount)
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // A count alone, without the new-added flag and the ID on the same entity, is filtered
            // out.
            return entity.hasWorldConfNewAdded && entity.hasWorldDepotColdRelicID && entity.hasWorldDepotColdRelicCount;
        }

        /// <summary>
        /// One mark per batch, however many entities were collected.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            // c#coldrelic#new
            Contexts.World.SetContBadgeDirty("c#coldrelic#new");
        }
    }
}
