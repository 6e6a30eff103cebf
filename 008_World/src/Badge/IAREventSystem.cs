/*
 * Marks the two first-buy reward badges dirty when an in-app mail count or IAR event component is
 * added to a world entity.
 */
using System.Collections.Generic;
using Entitas;
using World;
using World.Badge;

namespace World.Badge
{
    public class IAREventSystem : DirtySystemReactiveBase
    {
        public IAREventSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldHeroShopInAppMailCount), 
                context.GetGroup(WorldMatcher.WorldEventMgrIAREvent),
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // An entity passes with either component; the filter does not look at their values.
            return entity.hasWorldHeroShopInAppMailCount || entity.hasWorldEventMgrIAREvent;
        }

        /// <summary>
        /// Both IDs are marked once per batch, regardless of which component or how many entities
        /// triggered it.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            // c#event#iar#FIRST_BUY#reward
            Contexts.World.SetContBadgeDirty("c#event#iar#FIRST_BUY#reward");

            // c#iarevent#reward#FIRST_BUY
            Contexts.World.SetContBadgeDirty("c#iarevent#reward#FIRST_BUY");
        }
    }
}
