/*
 * Derives each user-owned unit's follow level from body levels and region level-sync data. Execute
 * gathers the region IDs touched by changed units and by changed region sync entries. It then
 * revisits every owned unit in those regions, not just the collected ones. A unit listed as a
 * follower in its region's sync info takes the lead unit's body level; any other unit keeps its
 * own. The follow level is replaced only when it differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using static FF.Res.Embassy;
using UnityEngine;
namespace World.Unit.Systems
{
    public class UnitLevelUpdateSystem : ReactiveSystem<WorldEntity>
    {
        public UnitLevelUpdateSystem(Contexts contexts) : base(contexts.world) { }
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[]{
                    context.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUnitGuid, WorldMatcher.WorldUnitBodyLevel)),
                    context.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldEmbassyRegionRegionID, WorldMatcher.WorldEmbassyRegionLvSync))
                },
                new GroupEvent[]{ GroupEvent.Added, GroupEvent.Added }
            );
        }
        protected override bool Filter(WorldEntity entity)
        {
            // && binds tighter than ||, so this accepts either an owned unit with a body level, or
            // a region entity that has both a region ID and level-sync data.
            return entity.hasWorldUnitGuid && entity.isWorldUserOwned && entity.hasWorldUnitBodyLevel ||
                entity.hasWorldEmbassyRegionRegionID && entity.hasWorldEmbassyRegionLvSync;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // A set, so several changed entities in one region cause only one pass over that
            // region.
            HashSet<string> regionIDsUpdated = new HashSet<string>();
            foreach (WorldEntity e in entities)
            {
                if (e.hasWorldEmbassyRegionRegionID)
                {
                    regionIDsUpdated.Add(e.worldEmbassyRegionRegionID.Value);
                }
                if(e.hasWorldUnitGuid)
                {
                    // A changed unit marks its whole region, since a lead's new body level must
                    // reach its followers.
                    regionIDsUpdated.Add(e.worldGDUnit.GDUnit.region_s);
                }
            }
            foreach (WorldEntity unitE in Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldGDUnit, WorldMatcher.WorldUnitGuid)))
            {
                if(regionIDsUpdated.Contains(unitE.worldGDUnit.GDUnit.region_s))
                {
                    WorldEntity regionE = Contexts.World.GetEmbassyRegionEntity(unitE.worldGDUnit.GDUnit.region_s);
                    // Starts from the unit's own body level. This is the result unless the sync
                    // checks below all pass.
                    ObscuredInt newLevel = unitE.worldUnitBodyLevel.Value;
                    RegionGrowth.LvSync lvSeyncInfo = regionE.worldEmbassyRegionLvSync.LvSync;
                    // Needs a sync record with a follows list and a non-empty lead guid. Otherwise
                    // the unit keeps its own level.
                    if (lvSeyncInfo != null && lvSeyncInfo.follows != null && !String.IsNullOrEmpty(lvSeyncInfo.lead))
                    {
                        WorldEntity leadEntity = Contexts.World.GetEntityWithWorldUnitGuid(lvSeyncInfo.lead);
                        // For example, with a lead at body level 40 and a follower at 25, the
                        // follower gets 40. A unit not listed in follows keeps 25.
                        if (leadEntity != null && lvSeyncInfo.follows.Any(follow => follow.guid == unitE.worldUnitGuid.Value))
                        {
                            newLevel = leadEntity.worldUnitBodyLevel.Value;
                        }
                    }
                    // Compares as plain ints and replaces only on change. Each replacement
                    // triggers UnitActiveSkillUpdateByUnitLevelSystem for that unit.
                    if((int)unitE.worldUnitFollowLevel.Value != (int)newLevel)
                    {
                        unitE.ReplaceWorldUnitFollowLevel(newLevel);
                    }
                }
            }
        }
    }
}
