/*
 * Ways of placing a hit effect on a unit, numbered by position.
 */
namespace Battle
{
    public enum UnitHitEffectType
    {
        Front,
        BoundingBox,
        UnitPos,
        Circle,
        Single,
        VFXAmongTypes,
        Center,
        VFXOnlyOne,
        Melee,
        None,
        HereAndThere,
        Ranged,
        UNIT_HIT_MANUAL,
        EFFECT,
        Blow,
        /// <summary>
        /// These aliases reuse earlier values (BTL_ENTITY_POS 2, FrontFacingDir 0,
        /// BTL_ENTITY_CENTER 6), so they add names but no new cases.
        /// </summary>
        BTL_ENTITY_POS = UnitPos,
        FrontFacingDir = Front,
        BTL_ENTITY_CENTER = Center,
    }
}
