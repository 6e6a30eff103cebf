/*
 * Marks the attendance-completion reward badge for recomputation whenever an entity gains the
 * login-event component. The trigger, the filter and the execute step each look only at that one
 * component.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByLoginEventSystem : DirtySystemReactiveBase
    {
        public ContDirtyByLoginEventSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldEventMgrLoginEvent),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldEventMgrLoginEvent;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // The key does not depend on the collected entities, so one call covers a batch of any
            // size, and the list itself is never read.
            Contexts.World.SetContBadgeDirty("c#otrevent#reward#OTR_EVENT_ATTENDANCE_COMPLETE");
        }
    }
}
