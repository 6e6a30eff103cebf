namespace Battle
{
    /// <summary>
    /// Tag marking a boss unit.
    /// </summary>
    [Battle]
    public class BossComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
