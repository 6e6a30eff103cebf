/*
 * Recomputes a unit's current active skill ID whenever its follow level is set or replaced.
 * Entitas re-adds an entity to a group when one of its components is replaced. So each
 * follow-level write, such as the one made by UnitLevelUpdateSystem, collects the unit here and
 * passes it to UpdateCurrentActiveSkillID.
 */
using System.Collections.Generic;
using Entitas;

namespace World.Unit.Systems
{
    public class UnitActiveSkillUpdateByUnitLevelSystem : ReactiveSystem<WorldEntity>
    {
        public UnitActiveSkillUpdateByUnitLevelSystem(Contexts contexts) : base(contexts.world) { }
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(
                WorldMatcher.AllOf(WorldMatcher.WorldUnitGuid, WorldMatcher.WorldUnitFollowLevel)
            );
        }
        protected override bool Filter(WorldEntity entity)
        {
            // Rechecks both components at execution time, so a unit that lost either one after
            // being collected is skipped.
            return entity.hasWorldUnitGuid && entity.hasWorldUnitFollowLevel;
        }
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                Contexts.WorldUnitHelperService.UpdateCurrentActiveSkillID(e);
            }
        }
    }
}
