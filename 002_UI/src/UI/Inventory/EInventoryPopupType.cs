/*
 * Inventory popup kinds; the mixed-case names alias the upper-case ones, so Gear == GEAR_POPUP
 * (3).
 */
namespace UI.Inventory
{
    public enum EInventoryPopupType
    {
        NONE,
        CURRENCY_POPUP,
        INVEITEM_POPUP,
        GEAR_POPUP,
        RELIC_POPUP,
        None = NONE,
        InvenItem = INVEITEM_POPUP,
        Gear = GEAR_POPUP,
        Currency = CURRENCY_POPUP,
        Relic = RELIC_POPUP,
    }
}
