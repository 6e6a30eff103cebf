/*
 * Watches activity components on world entities and, when an activity count or receive component
 * is added, walks every activity stored on the world context and marks the matching continuation
 * badges dirty so they get recounted. The collector listens to four groups, the filter lets
 * through any entity carrying one of those four components, and Execute runs the badge scan. Only
 * activity keys 1001 and 1002 produce badges; entries with other keys are passed over.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using World;
using World.Badge;
using Unit = GameData.JsonObject.Unit;

namespace World.Badge
{
    public class ActivitySystem : DirtySystemReactiveBase
    {
        public ActivitySystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // Each group is paired with the GroupEvent at the same index, so every group here
            // reports its Added events.
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldActivity), 
                context.GetGroup(WorldMatcher.WorldActivityReceive),
                context.GetGroup(WorldMatcher.WorldActivityKey), 
                context.GetGroup(WorldMatcher.WorldActivityCount)
            }, new GroupEvent[]
            {
		        GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldActivityCount ||
                   entity.hasWorldActivityKey ||
                   entity.hasWorldActivity ||
                   entity.hasWorldActivityReceive;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Entities that carry only the activity or activity key component pass the filter but
            // start no scan here; an entity with both count and receive runs the full scan twice.
            foreach (var worldEntity in entities)
            {
                if (worldEntity.hasWorldActivityCount)
                {
                    DetectionActivity();
                }

                if (worldEntity.hasWorldActivityReceive)
                {
                    DetectionActivity();
                }
            }
        }

        void DetectionActivity()
        {
            if(Contexts.World.hasWorldActivity == false)
                return;
            foreach (var Activity in Contexts.World.worldActivity.Values)
            {
                // Key 1002 always marks its #2 badge, then marks the numbered badges up to 5 - dd:
                // with dd = 2 the difference is 3, so one, two and three are marked and four and
                // five are not, while dd = 5 marks none of them.
                if (Activity.Key == 1001)
                {
                    //    c#act#act1001#done
                    Contexts.World.SetContBadgeDirty("c#act#act1001#done");
                } 
                else if (Activity.Key == 1002)
                {
                    // c#act#act1002#2#done
                    Contexts.World.SetContBadgeDirty("c#act#act1002#2#done");
                    // c#act#act1002#one#done
                    if (5 - Activity.Value.dd >= 1)
                        Contexts.World.SetContBadgeDirty("c#act#act1002#one#done");
                    // c#act#act1002#two#done
                    if (5 - Activity.Value.dd >= 2)
                        Contexts.World.SetContBadgeDirty("c#act#act1002#two#done");
                    // c#act#act1002#three#done
                    if (5 - Activity.Value.dd >= 3)
                        Contexts.World.SetContBadgeDirty("c#act#act1002#three#done");
                    // c#act#act1002#four#done
                    if (5 - Activity.Value.dd >= 4)
                        Contexts.World.SetContBadgeDirty("c#act#act1002#four#done");
                    // c#act#act1002#five#done
                    if (5 - Activity.Value.dd >= 5)
                        Contexts.World.SetContBadgeDirty("c#act#act1002#five#done");
                }
            }
        }
    }
}
