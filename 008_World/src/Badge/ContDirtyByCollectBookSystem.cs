/*
 * Marks the collection book unit-open reward badge dirty when a main dungeon zone, unit-open
 * reward or hero unit stats component is added to a world entity. The filter accepts an entity
 * with any one of the three, and Execute marks the single badge once per batch regardless of how
 * many entities arrived.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using World;
using World.Badge;

namespace World.Badge
{
    public class ContDirtyByCollectBookSystem : DirtySystemReactiveBase
    {
        /// <summary>
        /// c#colbook#unitopen#reward
        /// </summary>
        /// <param name="worldCtx"></param>
        public ContDirtyByCollectBookSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                context.GetGroup(WorldMatcher.WorldColBookUnitOpenReward),
                context.GetGroup(WorldMatcher.WorldHeroStatsUnitValues),
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldMainDungeonZone ||
                   entity.hasWorldColBookUnitOpenReward ||
                    entity.hasWorldHeroStatsUnitValues;
        }

        /// <summary>
        /// The collected entities are not inspected; only the arrival of a batch matters.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.World.SetContBadgeDirty("c#colbook#unitopen#reward");
        }
    }
}
