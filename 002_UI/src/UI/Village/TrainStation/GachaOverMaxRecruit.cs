using System.Collections.Generic;
using FF;

namespace UI.Village.TrainStation
{
    /// <summary>
    /// Tells the player that recruits over the unit slot limit were sent to the mailbox.
    /// </summary>
    public class GachaOverMaxRecruit
    {
        public static readonly GachaOverMaxRecruit Instance = new GachaOverMaxRecruit();

        public void Execute(List<string> recvIDs)
        {
            if (recvIDs.Count > 0)
                UIOpener.OpenToastMessage("TOASTMSG_UNIT_SLOT_FULL", recvIDs.Count);
        }
    }
}
