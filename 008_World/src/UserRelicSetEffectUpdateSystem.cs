/*
 * Reacts to changes in displayed user relics. It hands the full set of displayed relic GUIDs to
 * the unit helper service, which recomputes the relic set effects.
 */
using System.Collections.Generic;
using Entitas;

namespace World
{
    public class UserRelicSetEffectUpdateSystem : ReactiveSystem<WorldEntity>
    {
        public UserRelicSetEffectUpdateSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldContext.DisplayedUserRelicMatcher);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.IsDisplayedUserRelic();
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // The list is rebuilt from the whole context, not from the changed entities, so the
            // effect update always sees every displayed relic.
            List<string> displayedUserRelicGuids = Contexts.World.GetUserRelicGuidsDisplayed();

            Contexts.WorldUnitHelperService.UpdateUserRelicSetEffect(displayedUserRelicGuids);
        }
    }
}
