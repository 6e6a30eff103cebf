using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using UI.AttendanceEventWindowComponents;

namespace UI
{
    /// <summary>
    /// The attendance (login event) window: one AttendanceCell per reward day of the event, in day
    /// order. A reward that is ready now is taken ("event/takeLoginEventReward") as the window
    /// opens, its cell showing the check until the server has answered.
    /// </summary>
    public class AttendanceEventWindow : T1MenuUI
    {
        public List<AttendanceCell> Cells;

        public void Init(string eventID)
        {
            var rewards = Contexts.GameData.GetList<LoginEventReward>()
                .Where(item => item.eventID.Equals(eventID))
                .OrderBy(item => item.day)
                .ToList();
            for (int i = 0; i < rewards.Count && i < Cells.Count; i++)
            {
                var cell = Cells[i];
                var reward = rewards[i];
                cell.Init(reward);
                if (Contexts.World.IsLoginEventRewardReadyNow(reward))
                {
                    cell.SetState(AttendanceCellState.CheckingAttendance);
                    Contexts.World.CallTakeLoginEventReward(reward, res => cell.SetState(AttendanceCellState.AfterAttendanceChecked));
                }
            }
        }
    }
}
