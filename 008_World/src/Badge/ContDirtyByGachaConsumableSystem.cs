/*
 * Marks the gacha item-available badges dirty when a vault value or inventory item count is added
 * to any world entity. Execute builds one ID per ETrainType value except Unit and then marks the
 * combined any badge.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF.Res;
using World;
using GameEnums;

namespace World.Badge
{
    public class ContDirtyByGachaConsumableSystem : DirtySystemReactiveBase
    {
        /// <summary>
        /// "c#gacha#item_avail#" + ETrainType (all except Unit)
        /// "c#gacha#item_avail_any"
        /// </summary>
        /// <param name="worldCtx"></param>
        public ContDirtyByGachaConsumableSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldVaultValue),
                context.GetGroup(WorldMatcher.WorldInvenItemCount),
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldVaultValue || entity.hasWorldInvenItemCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Enum names become the ID suffix: for a value named A the badge is
            // c#gacha#item_avail#A. Unit is skipped, so it never gets an item_avail badge from
            // here.
            foreach (ETrainType eTrain in Enum.GetValues(typeof(ETrainType)))
            {
                if (eTrain == ETrainType.Unit)
                    continue;

                Contexts.World.SetContBadgeDirty(string.Format("{0}{1}", "c#gacha#item_avail#", eTrain));
            }
            Contexts.World.SetContBadgeDirty("c#gacha#item_avail_any");
        }
    }
}
