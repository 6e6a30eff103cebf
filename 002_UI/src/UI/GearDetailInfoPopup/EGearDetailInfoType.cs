/*
 * Gear detail popup kinds: NONE (0), GEAR, COLD_GEAR and VALU_OBJ (3).
 */
namespace UI.GearDetailInfoPopup
{
    public enum EGearDetailInfoType
    {
        NONE,
        GEAR,
        COLD_GEAR,	//차가운 장비
        VALU_OBJ,
    }
}
