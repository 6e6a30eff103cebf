/*
 * Keeps the current day number of each event-board entity in step with the game clock. A countdown
 * throttle makes Execute do real work on its first call and then on every 31st call. When it runs,
 * it reads every entity in the event-board ID group. It stores the day count since the board's
 * start day, replacing it only when it differs.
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
    public class EventBoardUpdateSystem : IExecuteSystem
    {
        private readonly IGroup<WorldEntity> _eventBoardGroup;

        const int EXECUTES_PER_UPDATE = 30;
        int _executeCountLeftForNextUpdate;

        public EventBoardUpdateSystem()
        {
            _eventBoardGroup = Contexts.World.GetGroup(WorldMatcher.WorldEventMgrEventBoardEventID);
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

            var entities = _eventBoardGroup.GetEntities();
            foreach (var item in entities)
            {
                string eventID = item.worldEventMgrEventBoardEventID.Value;
                EventBoard eventInfo = item.worldEventMgrEventBoard.Value;
                // Treats the difference as seconds, 86400 per day, and counts from 1. For example,
                // 86400 s after the start gives exactly 1.0, so 1 + 1 = day 2. Truncation toward
                // zero maps a gap of less than a day before the start to day 1.
                int dayNow = (int)((Contexts.Start.startGameTime.Value - eventInfo.startDayTime) / 86400d) + 1;
                // Replaces only on change, so watchers of this component fire only when the day
                // actually advances.
                if (item.worldEventMgrEventBoardToday.Value != dayNow)
                {
                    item.ReplaceWorldEventMgrEventBoardToday(dayNow);
                }
            }
        }
    }
}
