/*
 * Icon press states; Normal (0) is the default value.
 */
namespace UI.Icons
{
    public enum IconState
    {
        Normal,
        Pressed,
    }
}
