/// <summary>
/// Slider button states: pressed down, released or non-interactable, plus NONE.
/// </summary>
public enum EInventorySliderButtonState
{
    NONE,
    BUTTON_PRESS_DOWN,
    BUTTON_PRESS_UP,
    BUTTON_INTERACTABLE_DISABLED,
}
