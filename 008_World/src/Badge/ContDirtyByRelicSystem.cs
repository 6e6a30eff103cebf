/*
 * Marks the better-relic gallery keys, the overall key plus one per Region value, when a relic
 * entity is newly added or a cold-depot relic count appears.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using System;
    using Entitas;

    public class ContDirtyByRelicSystem : DirtySystemReactiveBase
    {
        public ContDirtyByRelicSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldConfNewAdded),
                    context.GetGroup(WorldMatcher.WorldDepotColdRelicCount),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            // && binds tighter than ||, so this reads as (relic GUID and new-added) or cold relic
            // count.
            return entity.hasWorldRelicGuid && entity.hasWorldConfNewAdded || entity.hasWorldDepotColdRelicCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // An empty batch marks nothing. Any non-empty batch marks every key, whichever
            // entities arrived.
            if (entities.Count == 0)
            {
                return;
            }

            Contexts.World.SetContBadgeDirty("c#gallery#better_relic");

            // One key per enum member. For example, a region member named X gives
            // c#gallery#better_relic#region#X.
            foreach (GameEnums.Region region in Enum.GetValues(typeof(GameEnums.Region)))
            {
                Contexts.World.SetContBadgeDirty($"c#gallery#better_relic#region#{region}");
            }
        }
    }
}
