namespace Battle
{
    /// <summary>
    /// Tag marking a melee unit.
    /// </summary>
    [Battle]
    public sealed class MeleeUnitComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
