/*
 * Icon contract: initialise from an IconInfo, test whether it matches one, update its badge, and
 * add IDs to a badge list.
 */
using UI.IconGrids;
using UI.IconInfos;

namespace UI.Icons
{
    public interface IIconHaving
    {
        void InitWithIconInfo(IconInfo iconInfo);
        bool IsIconFor(IconInfo iconInfo);
        void UpdateBadgeForHaving(IconInfo iconInfo);
        void AddIDToBadgeList(BadgeIDsToTurnOff badgeIDsToTurnOff);
    }
}
