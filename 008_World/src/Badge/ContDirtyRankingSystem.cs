/*
 * Marks the office ranking badge and its nine per-category sub-keys when an entity gains a rank
 * order table ID or a taken rank-reward order.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyRankingSystem : DirtySystemReactiveBase
    {
        public ContDirtyRankingSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // Both components lead to the same full set of keys; which entity arrived does not
            // change what is marked.
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldRankOrderTableID),
                    context.GetGroup(WorldMatcher.WorldRankRewardOrderTaken),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldRankOrderTableID || entity.hasWorldRankRewardOrderTaken;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Each category key is listed explicitly, so a new category key is not marked unless
            // it is added to this list. One batch always produces ten mark calls.
            Contexts.World.SetContBadgeDirty("c#office#ranking");
            Contexts.World.SetContBadgeDirty("c#office#ranking#royal");
            Contexts.World.SetContBadgeDirty("c#office#ranking#underdog");
            Contexts.World.SetContBadgeDirty("c#office#ranking#baz");
            Contexts.World.SetContBadgeDirty("c#office#ranking#goldendragon");
            Contexts.World.SetContBadgeDirty("c#office#ranking#port");
            Contexts.World.SetContBadgeDirty("c#office#ranking#del");
            Contexts.World.SetContBadgeDirty("c#office#ranking#field");
            Contexts.World.SetContBadgeDirty("c#office#ranking#abyss");
            Contexts.World.SetContBadgeDirty("c#office#ranking#eclipse");
        }
    }
}
