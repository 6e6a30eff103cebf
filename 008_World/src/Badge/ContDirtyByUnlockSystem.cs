/*
 * Marks the six timed-dungeon keys through the base SetDirty helper: incident with its dps, slime
 * and def variants, plus assault and clash. This happens when the dungeon zone, hero stat grades,
 * embassy region growth or shop VIP level is added.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByUnlockSystem : DirtySystemReactiveBase
    {
        public ContDirtyByUnlockSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The four groups pair by position with the four Added events below. Filter must
            // accept the same four components.
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                    context.GetGroup(WorldMatcher.WorldHeroStatsGradeValues),
                    context.GetGroup(WorldMatcher.WorldEmbassyRegionGrowth),
                    context.GetGroup(WorldMatcher.WorldHeroShopVipLevel),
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
            return entity.hasWorldMainDungeonZone || entity.hasWorldHeroStatsGradeValues || entity.hasWorldEmbassyRegionGrowth || entity.hasWorldHeroShopVipLevel;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // An empty batch marks nothing. The key set is the same whichever of the four
            // components triggered, and the entities are not read.
            if (entities.Count == 0)
            {
                return;
            }

            SetDirty("c#timeddgn#incident");
            SetDirty("c#timeddgn#incident#dps");
            SetDirty("c#timeddgn#incident#slime");
            SetDirty("c#timeddgn#incident#def");
            SetDirty("c#timeddgn#assault");
            SetDirty("c#timeddgn#clash");
        }
    }
}
