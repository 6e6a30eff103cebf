/*
 * Marks the daily and weekly quest point reward badges dirty whenever a quest point component is
 * added to a world entity.
 */
using System.Collections.Generic;
using Entitas;
using World;
using World.Badge;
using Unit = GameData.JsonObject.Unit;

namespace World.Badge
{
    public class ContDirtyQuestRewardSystem : DirtySystemReactiveBase
    {
        public ContDirtyQuestRewardSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldContOpenQuestPoint),
            }, new GroupEvent[]
            {
		        GroupEvent.Added,
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Only entities still holding the quest point component get through.
            return entity.hasWorldContOpenQuestPoint;
        }

        /// <summary>
        /// Both badges are marked once per batch, with no check of which period's points changed.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            // c#asmt#quest#daily#ptrew
            Contexts.World.SetContBadgeDirty("c#asmt#quest#daily#ptrew");
            // c#asmt#quest#weekly#ptrew
            Contexts.World.SetContBadgeDirty("c#asmt#quest#weekly#ptrew");
        }
    }
}
