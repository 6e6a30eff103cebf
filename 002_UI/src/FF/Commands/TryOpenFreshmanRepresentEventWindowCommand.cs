/*
 * Opens the freshman-represent event window when the noticeboard is unlocked, the event is not
 * closed now and the cash shop is unlocked.
 */
using UnityEngine;

namespace FF.Commands
{
    public class TryOpenFreshmanRepresentEventWindowCommand : Command
    {
        public TryOpenFreshmanRepresentEventWindowCommand(string eventID)
        {
            _eventID = eventID;
        }

        public override void Execute()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open")) return;

            if (Contexts.World.IsEventBoardClosedNow(_eventID)) return;

            if (!Contexts.World.IsUnlocked("cashshop_open")) return;

            // The window also needs a received-activity component whose Values contain key 1002;
            // without that component, nothing opens.
            if (Contexts.World.hasWorldActivityReceive &&
                Contexts.World.worldActivityReceive.Values.ContainsKey(1002))
            {
                UIOpener.OpenFreshmanRepresentEventWindow();
            }
        }

        public string _eventID;
    }
}
