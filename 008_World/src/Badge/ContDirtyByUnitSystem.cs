/*
 * Marks the new-unit badge when an entity that carries a unit GUID receives the new-added
 * component.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByUnitSystem : DirtySystemReactiveBase
    {
        public ContDirtyByUnitSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldConfNewAdded),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            // New-added is also watched for items and relics in this namespace. Requiring a unit
            // GUID keeps those entities from marking the unit key.
            return entity.hasWorldConfNewAdded && entity.hasWorldUnitGuid;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // The key is marked once per unit in the batch. The per-entity check repeats the
            // filter's GUID test.
            foreach (var entity in entities)
            {
                if (entity.hasWorldUnitGuid)
                {
                    Contexts.World.SetContBadgeDirty("c#unit#list#new");
                }
            }
        }
    }
}
