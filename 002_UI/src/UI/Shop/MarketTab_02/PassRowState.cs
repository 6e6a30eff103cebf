/*
 * Pass row states from None (0) to NeedSetCustom (5).
 */
namespace UI.Shop.MarketTab_02
{
    public enum PassRowState
    {
        None,
        Unusable,
        Available,
        AvailableNext,
        Complete,
        NeedSetCustom,
    }
}
