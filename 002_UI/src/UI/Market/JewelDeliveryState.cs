/*
 * Jewel delivery states from None (0) to Complete (3).
 */
namespace UI.Market
{
    public enum JewelDeliveryState
    {
        None, 
        Shoppable, 
        Accessible,
        Complete,
    }
}
