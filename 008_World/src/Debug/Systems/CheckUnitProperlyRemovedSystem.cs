/*
 * Reacts to units being marked destroyed. The trigger collects on the destroyed flag being added.
 * The filter keeps only entities that still have a unit guid and the destroyed flag at execution
 * time. For each of those, it reads the will-be-destroyed flag.
 */
using System.Collections.Generic;
using Entitas;

namespace World.Debug.Systems
{
    public class CheckUnitProperlyRemovedSystem : ReactiveSystem<WorldEntity>
    {
        public CheckUnitProperlyRemovedSystem(Contexts contexts) : base(contexts.world) { }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldDestroyed);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUnitGuid && entity.isWorldDestroyed;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                _ = e.isWorldUnitWillBeDestroyed;
            }
        }
    }
}
