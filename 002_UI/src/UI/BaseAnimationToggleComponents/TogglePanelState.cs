namespace UI.BaseAnimationToggleComponents
{
    /// <summary>
    /// Two enums share this file. Deselected and Normal are each the default 0.
    /// </summary>
    public enum ToggleState
    {
        Deselected,
        Selected,
    }
    public enum TogglePanelState
    {
        Normal,
        Pressed,
    }
}
