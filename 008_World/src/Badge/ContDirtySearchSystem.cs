/*
 * Marks the office search badge and six per-category sub-keys whenever an entity gains an office
 * search slot.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtySearchSystem : DirtySystemReactiveBase
    {
        public ContDirtySearchSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldOfficeSearchSlot),
                },
                new GroupEvent []{                    
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldOfficeSearchSlot;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Batch contents are ignored, so one slot change or many mark the same seven keys.
            // This category list is shorter than the ranking one: field, abyss and eclipse have no
            // search key here.
            Contexts.World.SetContBadgeDirty("c#office#search");
            Contexts.World.SetContBadgeDirty("c#office#search#royal");
            Contexts.World.SetContBadgeDirty("c#office#search#underdog");
            Contexts.World.SetContBadgeDirty("c#office#search#baz");
            Contexts.World.SetContBadgeDirty("c#office#search#goldendragon");
            Contexts.World.SetContBadgeDirty("c#office#search#port");
            Contexts.World.SetContBadgeDirty("c#office#search#del");
        }
    }
}
