namespace Battle
{
    /// <summary>
    /// Tag component; adding or removing it is the whole signal.
    /// </summary>
    [Battle]
    public class HealComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
