/*
 * Opens the first-payment event window after four checks in order: noticeboard unlocked, event
 * board unlocked, reward not yet received, and board not closed now. The first check that fails
 * returns without opening anything.
 */
using UnityEngine;

namespace FF.Commands
{
    public class TryOpenFirstpaymentEventWindowCommand : Command
    {
        public TryOpenFirstpaymentEventWindowCommand(string eventID)
        {
            _eventID = eventID;
        }

        public override void Execute()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open")) return;

            if (!Contexts.World.IsEventBoardUnlocked(_eventID)) return;

            if (Contexts.World.IsEventBoardRewardReceived(_eventID)) return;

            if (Contexts.World.IsEventBoardClosedNow(_eventID)) return;

            UIOpener.OpenFirstPaymentEventWindow();
        }

        public string _eventID;
    }
}
