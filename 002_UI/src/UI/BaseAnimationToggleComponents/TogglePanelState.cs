/*
 * Two enums: a two-value ToggleState with aliases (Off, Normal and NO_ON are 0; On and ON are 1)
 * and a Normal/Pressed panel state.
 */
namespace UI.BaseAnimationToggleComponents
{
    public enum ToggleState
    {
        Deselected,
        Selected,
        Unselected = Deselected,
        Off = Deselected,
        NO_ON = Deselected,
        On = Selected,
        Normal = Deselected,
        ON = Selected,
    }
    public enum TogglePanelState
    {
        Normal,
        Pressed,
    }
}
