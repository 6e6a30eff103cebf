/*
 * Marks shop badges dirty when special-world hero shop unlock or taken state, the main dungeon
 * zone, shop display or shop subscription components are added to world entities. The
 * special-world badge is marked once for every batch; free product badges follow shop display
 * changes and subscription badges follow subscription changes.
 */
using System.Collections.Generic;
using Entitas;

namespace World.Badge
{
    public class IAPShopSystem : DirtySystemReactiveBase
    {
        public IAPShopSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldHeroShopSpeWorldUnlock), 
                context.GetGroup(WorldMatcher.WorldHeroShopSpeWorldTaken),
                context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                context.GetGroup(WorldMatcher.WorldShopDisplay),
                context.GetGroup(WorldMatcher.WorldShopSubscr)
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldHeroShopSpeWorldUnlock || 
                   entity.hasWorldHeroShopSpeWorldTaken || 
                   entity.hasWorldMainDungeonZone || 
                   entity.hasWorldShopDisplay || 
                   entity.hasWorldShopSubscr;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // c#shop#world_explore#shop_speworld
            Contexts.World.SetContBadgeDirty("c#shop#world_explore#shop_speworld");

            // Entities collected only through the hero shop or dungeon zone groups match neither
            // branch and add nothing beyond the badge above.
            foreach (var worldEntity in entities)
            {
                // An entity holding both display and subscription components takes only this
                // branch, so the subscription badges are not marked for it; other entities in the
                // batch can still mark them.
                if (worldEntity.hasWorldShopDisplay)
                {
                    // c#shop#prd#free#daily
                    Contexts.World.SetContBadgeDirty("c#shop#prd#free#daily");
                    // c#shop#prd#free#weekly
                    Contexts.World.SetContBadgeDirty("c#shop#prd#free#weekly");
                    // c#shop#prd#free#monthly
                    Contexts.World.SetContBadgeDirty("c#shop#prd#free#monthly");
                    // c#shp#limit#free
                    Contexts.World.SetContBadgeDirty("c#shp#limit#free");

                }
                else if (worldEntity.hasWorldShopSubscr)
                {
                    // c#shop#prd#subscr#normal
                    Contexts.World.SetContBadgeDirty("c#shop#prd#subscr#normal");
                    // c#shop#prd#subscr#premium
                    Contexts.World.SetContBadgeDirty("c#shop#prd#subscr#premium");
                }
            }
        }
    }
}
