/*
 * Icon slot panel states: Normal (0) and Pressed (1).
 */
namespace UI.IconSlots
{
    public enum IconSlotPanelState
    {
        Normal,
        Pressed,
    }
}
