/*
 * Marks the embassy badges dirty whenever region growth, embassy skill level, the regioncoin
 * inventory count or VaultUnitForERPs change on world entities. Execute marks the overall region
 * level-up and skill level-up badges, one per-region badge of each kind for every GameEnums.Region
 * value, and the region point badge.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF.Res;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using World;
using World.Badge;

namespace World.Badge
{
    public class ContDirtyByEmbassySystem : DirtySystemReactiveBase
    {
        /// <summary>
        /// c#embassy#reg_lvup#avail
        /// c#embassy#reg_lvup#avail#region#regionID
        /// c#embassy#get_region_point#avail
        /// c#embassy#sk_lvup#avail
        /// c#embassy#sk_lvup#avail#region#regionID
        /// </summary>
        /// <param name="worldCtx"></param>
        public ContDirtyByEmbassySystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
                {
                    context.GetGroup(WorldMatcher.WorldEmbassyRegionGrowth),
                    context.GetGroup(WorldMatcher.WorldEmbassySkillLevel),
                    context.GetGroup(WorldMatcher.WorldInvenItemCount),
                    context.GetGroup(WorldMatcher.WorldVaultUnitForERPs),
                }, 
                new GroupEvent[]
                {
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added
                });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Inventory count changes pass only for the item whose ID is exactly regioncoin; other
            // items are filtered out.
            return entity.hasWorldEmbassyRegionGrowth ||
                   entity.hasWorldEmbassySkillLevel ||
                   (entity.hasWorldInvenItemCount && entity.worldInvenItemID.Value == "regioncoin") ||
                   entity.hasWorldVaultUnitForERPs;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // An empty batch marks nothing.
            if (entities.Count == 0)
                return;

            Contexts.World.SetContBadgeDirty("c#embassy#reg_lvup#avail");
            foreach(GameEnums.Region eRegion in Enum.GetValues(typeof(GameEnums.Region)))
            {
                // The enum value formats as its name, so a region value named A yields
                // c#embassy#reg_lvup#avail#region#A.
                Contexts.World.SetContBadgeDirty(string.Format("{0}{1}", "c#embassy#reg_lvup#avail#region#", eRegion));
            }

            Contexts.World.SetContBadgeDirty("c#embassy#sk_lvup#avail");
            foreach (GameEnums.Region eRegion in Enum.GetValues(typeof(GameEnums.Region)))
            {
                Contexts.World.SetContBadgeDirty(string.Format("{0}{1}", "c#embassy#sk_lvup#avail#region#", eRegion));
            }

            // Marked last, after both per-region loops; it has no per-region variant.
            Contexts.World.SetContBadgeDirty("c#embassy#get_region_point#avail");
        }
    }
}
