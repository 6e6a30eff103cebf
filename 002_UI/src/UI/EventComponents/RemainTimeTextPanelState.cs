/*
 * Remaining-time panel states: UnderDay aliases LessThanDay (0), and MoreThanDay is 1.
 */
namespace UI.EventComponents
{
    public enum RemainTimeTextPanelState
    {
        LessThanDay = 0,
        MoreThanDay = 1,
        UnderDay = LessThanDay,
    }
}
