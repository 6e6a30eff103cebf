/*
 * Enter button states: Appearing is 0, so it is the default value.
 */
namespace UI.MainLobby.EnterButtonComponents
{
    public enum ButtonState
    {
        Appearing,
        Normal,
    }
}
