/*
 * Keeps the current day number of each connection-time event entity in step with the game clock. A
 * countdown throttle makes Execute do real work on its first call and then on every 31st call, for
 * example calls 1, 32 and 63. A day's work rereads all entities in the event-ID group. It writes a
 * new day value only when the value has changed.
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
    public class ConnTimeEventUpdateSystem : IExecuteSystem
    {
        private readonly IGroup<WorldEntity> _connTimeEventGroup;

        const int EXECUTES_PER_UPDATE = 30;
        int _executeCountLeftForNextUpdate;

        public ConnTimeEventUpdateSystem()
        {
            _connTimeEventGroup = Contexts.World.GetGroup(WorldMatcher.WorldEventMgrConnTimeEventEventID);
            _executeCountLeftForNextUpdate = 0;
        }

        public void Execute()
        {
            // The counter starts at 0, so the first call goes through. Resetting it to 30 below
            // then skips the next 30 calls.
            if (_executeCountLeftForNextUpdate > 0)
            {
                --_executeCountLeftForNextUpdate;
                return;
            }
            _executeCountLeftForNextUpdate = EXECUTES_PER_UPDATE;

            var entities = _connTimeEventGroup.GetEntities();
            foreach (var item in entities)
            {
                string eventID = item.worldEventMgrConnTimeEventEventID.Value;
                ConnTimeEvent eventInfo = item.worldEventMgrConnTimeEvent.Value;
                // Treats the time difference as seconds, 86400 per day, and counts from 1. For
                // example, 90000 s after the start gives 1.04, truncated to 1, plus 1 = day 2. The
                // int cast truncates toward zero, so up to a day before the start also yields day
                // 1.
                int dayNow = (int)((Contexts.Start.startGameTime.Value - eventInfo.startDayTime) / 86400d) + 1;
                // Replacing only on change keeps reactive systems that watch the day component
                // from firing every update.
                if (item.worldEventMgrConnTimeEventToday.Value != dayNow)
                {
                    item.ReplaceWorldEventMgrConnTimeEventToday(dayNow);
                }
            }
        }
    }
}
