/*
 * Marks the new cold gear badge dirty when a new-added flag or an armory cold gear count is added
 * to an entity that holds all three of the new-added, cold gear ID and cold gear count components.
 */
using System.Collections.Generic;
using Entitas;

namespace World.Badge
{
    public class ContDirtyByColdGearSystem : DirtySystemReactiveBase
    {
        public ContDirtyByColdGearSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldConfNewAdded), 
                context.GetGroup(WorldMatcher.WorldArmoryColdGearCount)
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
            return entity.hasWorldConfNewAdded && entity.hasWorldArmoryColdGearID && entity.hasWorldArmoryColdGearCount;
        }

        /// <summary>
        /// One mark per batch, however many entities were collected.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            // c#coldgear#new
            Contexts.World.SetContBadgeDirty("c#coldgear#new");
        }
    }
}
