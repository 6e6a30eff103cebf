namespace ButtonComponents.DarkableButtonComponents
{
    /// <summary>
    /// Normal is 0, so an unset field of this type reads as Normal.
    /// </summary>
    public enum ButtonState
    {
        Normal,
        Dark,
    }
}
