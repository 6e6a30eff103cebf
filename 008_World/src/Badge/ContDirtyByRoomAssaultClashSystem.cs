/*
 * Marks the assault and clash timed-dungeon badges through the base SetDirty helper when an entity
 * gains room assault-clash counts.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByRoomAssaultClashSystem : DirtySystemReactiveBase
    {
        public ContDirtyByRoomAssaultClashSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldRacCounts),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldRacCounts;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Empty batches return early. Otherwise both keys are marked once, however many
            // entities were collected, and the entities are never read.
            if (entities.Count == 0)
            {
                return;
            }

            SetDirty("c#timeddgn#assault");
            SetDirty("c#timeddgn#clash");
        }
    }
}
