/*
 * Keeps the current day number of each IAR event entity in step with the game clock. A countdown
 * throttle makes Execute do real work on its first call and then on every 31st call. When it runs,
 * it reads every entity in the IAR event ID group. It stores the day count since the event's start
 * day, replacing it only when it differs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.Param;
using FF.Res;
using FENVOLIA.Backend;
using FF.Backend;
using UnityEngine;
using static FF.Res.EventMgr;

namespace World.Event
{
    public class IAREventUpdateSystem : IExecuteSystem
    {
        private readonly IGroup<WorldEntity> _iarEventGroup;

        const int EXECUTES_PER_UPDATE = 30;
        int _executeCountLeftForNextUpdate;

        public IAREventUpdateSystem()
        {
            _iarEventGroup = Contexts.World.GetGroup(WorldMatcher.WorldEventMgrIAREventEventID);
            _executeCountLeftForNextUpdate = 0;
        }

        public void Execute()
        {
            // Starts at 0 so the first call runs. Each run then reloads 30, which skips the
            // following 30 calls.
            if (_executeCountLeftForNextUpdate > 0)
            {
                --_executeCountLeftForNextUpdate;
                return;
            }
            _executeCountLeftForNextUpdate = EXECUTES_PER_UPDATE;

            var entities = _iarEventGroup.GetEntities();
            foreach (var item in entities)
            {
                string eventID = item.worldEventMgrIAREventEventID.Value;
                IAREvent eventInfo = item.worldEventMgrIAREvent.Value;
                // Treats the difference as seconds, 86400 per day, and counts from 1. For example,
                // 43200 s after the start gives 0.5, truncated to 0, plus 1 = day 1. Truncation
                // toward zero maps a gap of less than a day before the start to day 1 as well.
                int dayNow = (int)((Contexts.Start.startGameTime.Value - eventInfo.startDayTime) / 86400d) + 1;
                // Replaces only on change, so watchers of this component fire only when the day
                // actually advances.
                if (item.worldEventMgrIAREventToday.Value != dayNow)
                {
                    item.ReplaceWorldEventMgrIAREventToday(dayNow);
                }
            }
        }
    }
}
