/*
 * Marks the unit-list ascend-available badge and its three sub-keys when any entity gains the
 * ascend-available component.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByUnitAscendSystem : DirtySystemReactiveBase
    {
        public ContDirtyByUnitAscendSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldUnitAscendAvail),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUnitAscendAvail;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // The parent key and each sub-key are marked by separate calls. The batch contents are
            // not inspected, so one entity or many give the same four calls.
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#early");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#fix");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#not_fix");
        }
    }
}
