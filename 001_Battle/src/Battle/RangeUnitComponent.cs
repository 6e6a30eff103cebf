namespace Battle
{
    /// <summary>
    /// Tag marking a ranged unit.
    /// </summary>
    [Battle]
    public sealed class RangeUnitComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
