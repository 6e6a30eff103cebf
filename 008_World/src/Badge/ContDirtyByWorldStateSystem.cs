/*
 * Marks badge keys chosen by a world-state play key when an entity gains a play count.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using FF.GameOpera.JsonObject;
    using Entitas;

    public class ContDirtyByWorldStateSystem : DirtySystemReactiveBase
    {
        public ContDirtyByWorldStateSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldWSPlayCount),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldWSPlayCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The switch reads the play key, not the count. The filter checks only the count,
                // so the key component must be present alongside it.
                switch (entity.worldWSPlayKey.Value)
                {
                    // Key unit#ascend marks only the early ascend sub-key, not the parent or the
                    // other sub-keys. Any key not listed falls through and marks nothing.
                    case "unit#ascend":
                        Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#early");
                        break;
                    case "nightmare#clear_group":
                        Contexts.World.SetContBadgeDirty("c#nightmare_event#reward");
                        break;
                }
            }
        }
    }
}
