/*
 * Glow colours for battle events; Red and COLOR_NONE are aliases that reuse the values 1 and 0.
 */
namespace Battle.Event
{
    public enum GlowColor
    {
        Default,
        FireRed,
        Red = FireRed,
        COLOR_NONE = Default,
    }
}
