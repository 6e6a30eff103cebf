namespace Battle
{
    /// <summary>
    /// Asset bundle category an asset is loaded from.
    /// </summary>
    public enum AssetType
    {
        Unit,            // 유닛 AB
        SubUnit,         // 서브 유닛 AB
        Projectile,      // 투사체 AB
        Background,      // 배경 AB
        Other,            // 기타 에셋 AB
        Effect,
        Sound,
        UnitProjectile,
        EFFECT_RES = Effect,
    }

    /// <summary>
    /// Stages of the anchor attack, listed in the order they occur.
    /// </summary>
    public enum BEATRICEAnchorAttackState {
        Created,
        MovingToTarget,
        TargetHit,
        Staying,
        Returning,
        Finished,
        LINKED,
        PREPARE = Created,
        FIRE = MovingToTarget,
        RETURN = Returning,
    }
}
