/*
 * Defines a two-value button state where every other name is an alias of Normal (0) or Dark (1).
 */
namespace ButtonComponents.DarkableButtonComponents
{
    public enum ButtonState
    {
        Normal,
        Dark,
        /// <summary>
        /// Aliases compare equal: Off == Disabled is true, and ToString on such a value may print
        /// either name.
        /// </summary>
        Disabled = Dark,
        Enabled = Normal,
        Disable = Dark,
        Deactivated = Dark,
        Lit = Normal,
        DARK = Dark,
        NORMAL = Normal,
        AVAILABLE = Normal,
        UNAVAILABLE = Dark,
        Activated = Normal,
        LIT = Normal,
        On = Normal,
        Off = Dark,
        Active = Normal,
        DISABLE = Dark,
        Enable = Normal,
        Highlight_0 = Normal,
        Deactive = Dark,
    }
}
