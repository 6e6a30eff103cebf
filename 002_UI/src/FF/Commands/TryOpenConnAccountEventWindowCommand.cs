/*
 * For one event id, checks in turn that the noticeboard is unlocked, that the event board is
 * unlocked, that its reward is not yet received and that the board is not closed now, returning at
 * the first check that fails.
 */
using UnityEngine;

namespace FF.Commands
{
    public class TryOpenConnAccountEventWindowCommand : Command
    {
        public TryOpenConnAccountEventWindowCommand(string eventID)
        {
            _eventID = eventID;
        }

        public override void Execute()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open")) return;

            if (!Contexts.World.IsEventBoardUnlocked(_eventID)) return;

            if (Contexts.World.IsEventBoardRewardReceived(_eventID)) return;

            if (Contexts.World.IsEventBoardClosedNow(_eventID)) return;
        }

        private string _eventID;
    }
}
