namespace Battle
{
    /// <summary>
    /// Tag marking an entity as a battle unit.
    /// </summary>
    [Battle]
    public class UnitComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
