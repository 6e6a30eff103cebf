/*
 * Four toggle states, OFF through LOCK, numbered 0 to 3 in order.
 */
namespace UI.Activity
{
    public enum ToggleState
    {
        OFF,
        ON,
        ON_OVER,
        LOCK,
    }
}
