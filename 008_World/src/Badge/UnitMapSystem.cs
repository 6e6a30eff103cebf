/*
 * Marks the unit-map entry badge when an entity gains the unit-map component, as long as the world
 * context itself still has a unit map at execution time.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;
    using FF.GameOpera.JsonObject;
    using UnityEngine;

    public class UnitMapSystem : DirtySystemReactiveBase
    {
        public UnitMapSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldUnitMap),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUnitMap;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // The check runs once per collected entity. Because the key is fixed, several entities
            // in one batch mark the same key repeatedly.
            foreach (var entity in entities)
            {
                if (entity.hasWorldUnitMap)
                {
                    DetectionActivity();
                }
            }
        }

        private void DetectionActivity()
        {
            // Tests the context-level unit map, not the entity's own. If the context no longer has
            // one when Execute runs, nothing is marked.
            if (!Contexts.World.hasWorldUnitMap)
            {
                return;
            }

            Contexts.World.SetContBadgeDirty("c#unitmap#unitmapenter#done");
        }
    }
}
