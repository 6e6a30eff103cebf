/*
 * Builds the attendance window for one login event: a cell per reward row of that event, in day
 * order. It then claims at most one reward, the first cell whose reward the world reports as ready
 * now. The cell shows the checking state while the request runs, then the checked state and a
 * popup of the values gained.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;

namespace UI.AttendanceEventWindowComponents
{
    /// <summary>
    /// Attendance window: one cell per day of the login event; the reward that is ready now is
    /// taken when the window opens, and its cell plays the check.
    /// </summary>
    public class AttendanceEventWindow : MonoBehaviour
    {
        public AttendanceCell CellPrefab;
        public Transform CellRoot;

        private readonly List<AttendanceCell> _cells = new List<AttendanceCell>();

        public void Init(string eventID)
        {
            // Rows are matched by exact event ID and sorted by day, so cell order follows the day
            // values, not the table order.
            var rewards = Contexts.GameData.GetList<LoginEventReward>()
                .Where(item => item.eventID.Equals(eventID)).OrderBy(item => item.day);
            foreach (var reward in rewards)
            {
                var cell = Instantiate(CellPrefab, CellRoot);
                cell.Init(reward);
                _cells.Add(cell);
            }

            // Searching in day order means that when several rewards are ready, only the earliest
            // day is claimed on this open.
            var ready = _cells.FirstOrDefault(cell => Contexts.World.IsLoginEventRewardReadyNow(cell.GetLoginEventRewardData()));
            if (ready == null)
                return;

            ready.SetState(AttendanceCellState.CheckingAttendance);
            // The loading overlay is keyed by the API name, and the callback closes it with the
            // same key.
            UIOpener.OpenLoadingUI("event/takeLoginEventReward");
            Contexts.World.CallTakeLoginEventReward(ready.GetLoginEventRewardData(), (EventTakeLoginEventReward res) =>
            {
                UIOpener.CloseLoadingUI("event/takeLoginEventReward");
                // The callback never reads success or failure; it always marks the cell checked
                // and shows the returned value results.
                ready.SetState(AttendanceCellState.AfterAttendanceChecked);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            });
        }
    }
}
