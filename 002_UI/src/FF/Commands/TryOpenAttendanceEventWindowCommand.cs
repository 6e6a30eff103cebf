/*
 * Opens the attendance event window only when the noticeboard is unlocked and the given event's
 * board is not closed now; if either check fails, it returns silently.
 */
using UnityEngine;

namespace FF.Commands
{
    public class TryOpenAttendanceEventWindowCommand : Command
    {
        public TryOpenAttendanceEventWindowCommand(string eventID)
        {
            _eventID = eventID;
        }

        public override void Execute()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open")) return;

            if (Contexts.World.IsEventBoardClosedNow(_eventID)) return;

            UIOpener.OpenAttendanceEventWindow();
        }

        private string _eventID;
    }
}
