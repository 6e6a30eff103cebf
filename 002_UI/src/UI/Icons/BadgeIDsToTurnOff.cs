using System.Collections.Generic;
using FF.Types;

namespace UI.Icons
{
    /// <summary>
    /// IDs whose "new" badge the icons shown so far carry; the grid sends them to the server in
    /// one call (UnsetNewAddedForInvenItems) and clears the sets.
    /// </summary>
    public class BadgeIDsToTurnOff
    {
        public readonly HashSet<string> itemIDs = new HashSet<string>();
        public readonly HashSet<ColdGearID> cgIDs = new HashSet<ColdGearID>();
        public readonly HashSet<ColdRelicID> crIDs = new HashSet<ColdRelicID>();
    }
}
