/*
 * Gear equip states: EQUIP_POSSIBLE (0, the default) or EQUIPPING (1).
 */
namespace UI.Unit
{
    public enum EGearEquipState
    {
        EQUIP_POSSIBLE,
        EQUIPPING,
    }
}
