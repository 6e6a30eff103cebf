using System.Collections.Generic;
using FF.Types;

namespace UI.Icons
{
    /// <summary>
    /// IDs of icons whose "new" badge was shown, collected by IIconHaving.AddIDToBadgeList so a
    /// grid can clear them all in one call. Sets, so an icon updated twice is sent once.
    /// </summary>
    public class BadgeIDsToTurnOff
    {
        public readonly HashSet<string> itemIDs = new HashSet<string>();
        public readonly HashSet<ColdGearID> cgIDs = new HashSet<ColdGearID>();
        public readonly HashSet<ColdRelicID> crIDs = new HashSet<ColdRelicID>();
    }
}
