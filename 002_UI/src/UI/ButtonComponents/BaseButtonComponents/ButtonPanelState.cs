/*
 * Normal or pressed visual state for a base button panel; Normal is 0.
 */
namespace UI.ButtonComponents.BaseButtonComponents
{
    public enum ButtonPanelState
    {
        Normal,
        Pressed,
    }
}
