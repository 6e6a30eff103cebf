namespace Battle
{
    /// <summary>
    /// Chooses the reference point on a unit where its hit effect is placed.
    /// </summary>
    public enum UnitHitEffectType
    {
        Front,
        BoundingBox,
        UnitPos,
    }
}
