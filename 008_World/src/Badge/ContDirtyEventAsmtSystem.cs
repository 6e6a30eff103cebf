/*
 * Marks the daily event badges dirty for every daily event type in game data when a dungeon zone,
 * finished event achievement or daily event component is added. Each event gets its ANY badge, one
 * badge per day and a reward badge.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameData.JsonObject;
using World;
using World.Badge;
using Unit = GameData.JsonObject.Unit;

namespace World.Badge
{
    public class ContDirtyEventAsmtSystem : DirtySystemReactiveBase
    {
        public ContDirtyEventAsmtSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                context.GetGroup(WorldMatcher.WorldAchieveAsmtState),
                context.GetGroup(WorldMatcher.WorldEventMgrEventAchieveAsmtFinished),
                context.GetGroup(WorldMatcher.WorldEventMgrDailyEventToday),
                context.GetGroup(WorldMatcher.WorldEventMgrDailyEvent),
            }, new GroupEvent[]
            {
		        GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Achievement state alone is not enough: the entity must also carry the finished event
            // achievement component.
            return entity.hasWorldMainDungeonZone ||
                   (entity.hasWorldAchieveAsmtState && entity.hasWorldEventMgrEventAchieveAsmtFinished) ||
                   entity.hasWorldEventMgrDailyEventToday ||
                   entity.hasWorldEventMgrDailyEvent;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // An empty batch returns before game data is read.
            if(entities.Any() == false)
                return;
            var dailyEvents = Contexts.GameData.GetList<DailyEventType>();

            // For an event with id 7 and dayCount 3 this marks c#dailyevent#done#7#ANY, then #7#1,
            // #7#2 and #7#3, then c#dailyevent#reward#7; a dayCount of 0 marks no day badges.
            foreach (var currDailyEvent in dailyEvents)
            {
                // c#dailyevent#done#eventid#ANY
                Contexts.World.SetContBadgeDirty(string.Format("{0}{1}#ANY", "c#dailyevent#done#", currDailyEvent.id));
                // c#dailyevent#done#eventid#dayIdx
                for (int i = 1; i <= currDailyEvent.dayCount; i++)
                {
                    Contexts.World.SetContBadgeDirty(string.Format("{0}{1}#{2}", "c#dailyevent#done#", currDailyEvent.id, i));
                }
                // c#dailyevent#reward#eventid
                Contexts.World.SetContBadgeDirty(string.Format("{0}{1}", "c#dailyevent#reward#", currDailyEvent.id));
            }
        }
    }
}
