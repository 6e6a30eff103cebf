/*
 * Marks every unlock-dependent badge key when the hero growth level, village openings or the main
 * dungeon zone are added. These are one key per village building, four dungeon-open keys, the
 * ascend keys, the gacha availability keys and a few gallery and embassy keys. Many keys are built
 * from enum names or descriptions, so adding an enum member adds a key without any change here.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using System;
    using Entitas;
    using Utilities;

    public class ContDirtyVillageOpenSystem : DirtySystemReactiveBase
    {
        public ContDirtyVillageOpenSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldHeroGrowthLevel),
                    context.GetGroup(WorldMatcher.WorldHeroVillageOpens),
                    context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldHeroGrowthLevel || entity.hasWorldHeroVillageOpens || entity.hasWorldMainDungeonZone;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Uses member names. For example, a building member named X yields c#village#open#X.
            foreach(var name in Enum.GetNames(typeof(GameEnums.VillageBuildings)))
            {
                Contexts.World.SetContBadgeDirty($"c#village#open#{name}");
            }

            // These keys embed the value returned by ToDescription, not the enum name used in the
            // village loop above.
            Contexts.World.SetContBadgeDirty($"c#dgn#open#{UnlockContentsType.TreasureTower.ToDescription()}");
            Contexts.World.SetContBadgeDirty($"c#dgn#open#{UnlockContentsType.Raid.ToDescription()}");
            Contexts.World.SetContBadgeDirty($"c#dgn#open#{UnlockContentsType.Assault.ToDescription()}");
            Contexts.World.SetContBadgeDirty($"c#dgn#open#{UnlockContentsType.Clash.ToDescription()}");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail");//유닛 승급기 오픈 시
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#early");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#fix");
            Contexts.World.SetContBadgeDirty("c#unit#list#ascend_avail#not_fix");
            // Every train type except ProductArtifact gets its own availability key. The aggregate
            // item_avail_any key is marked after the loop.
            foreach (GameEnums.ETrainType trainType in Enum.GetValues(typeof(GameEnums.ETrainType)))
            {
                if( trainType != GameEnums.ETrainType.ProductArtifact)
                {
                    Contexts.World.SetContBadgeDirty($"c#gacha#item_avail#{trainType}");
                }                                
            }
            Contexts.World.SetContBadgeDirty("c#gacha#item_avail_any");
            // The relic system marks this key too, together with the per-region variants; only the
            // overall key is marked here.
            Contexts.World.SetContBadgeDirty("c#gallery#better_relic");
            Contexts.World.SetContBadgeDirty("c#embassy#reg_lvup#avail");
        }
    }
}
