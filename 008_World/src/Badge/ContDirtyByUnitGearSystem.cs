/*
 * Marks the better-gear badge on the unit list when a unit's follow level appears or any of the
 * three gear-part components is added.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;
    using FF.GameOpera.JsonObject;

    public class ContDirtyByUnitGearSystem : DirtySystemReactiveBase
    {
        public ContDirtyByUnitGearSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {                    
                    context.GetGroup(WorldMatcher.WorldUnitFollowLevel),
                    context.GetGroup(WorldMatcher.WorldUnitGearPartGA),
                    context.GetGroup(WorldMatcher.WorldUnitGearPartGB),
                    context.GetGroup(WorldMatcher.WorldUnitGearPartGC),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            // && binds tighter than ||. A follow-level entity passes only if it also has a unit
            // GUID and is user-owned, while any gear-part component passes on its own.
            return entity.hasWorldUnitGuid
                    && entity.isWorldUserOwned 
                    && entity.hasWorldUnitFollowLevel
                    || entity.hasWorldUnitGearPartGA || entity.hasWorldUnitGearPartGB || entity.hasWorldUnitGearPartGC;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // One fixed key for the whole batch, so several gear changes in a frame lead to a
            // single mark call.
            Contexts.World.SetContBadgeDirty("c#unit#list#better_gear_avail");
        }
    }
}
