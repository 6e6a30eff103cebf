/*
 * Builds and caches Entitas matchers for BattleEntity, each of which selects entities carrying one
 * specific component identified by its index in BattleComponentsLookup. Every property follows the
 * same lazy path. On first read it builds an AllOf matcher over a single index, attaches the
 * lookup's componentNames so the matcher prints names rather than bare numbers, and stores it in
 * its private static field. From then on it returns that same instance. No field is ever reset, so
 * each matcher is built once in single-threaded use. The hard-coded indices must agree with the
 * component positions in BattleComponentsLookup, because matching tests entities by index alone.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class BattleMatcher
{    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIncidentDpsBoss;

    /// <summary>
    /// Matches entities that hold the component at index 367. With a single-index AllOf, any other
    /// components on the entity do not affect the result.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitIncidentDpsBoss
    {
        get
        {
            // This null check is the only guard. The first read builds the matcher and every later
            // read skips this block, so the static field works as a lazily filled cache.
            if (_matcherBattleUnitIncidentDpsBoss == null)
            {
                // AllOf is declared to return an interface, and the cast to the concrete
                // Matcher<BattleEntity> is what exposes the componentNames field set below.
                // Example: an entity holding components 367 and 500 matches, while one holding
                // only 368 does not.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(367);
                // componentNames only supplies readable names for the matcher's text form.
                // Matching still uses index 367, so a mismatched names array changes printed
                // output, not which entities match.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The matcher is stored only after its names are attached, so every later read
                // gets an instance that is already fully configured.
                _matcherBattleUnitIncidentDpsBoss = matcher;
            }
            // Returns the cached object, so repeated reads hand out the same matcher instance
            // rather than fresh equal copies.
            return _matcherBattleUnitIncidentDpsBoss;
        }
    }

    /// <summary>
    /// Cache for the index-368 matcher. It stays null until BattleUnitIncidentSlime is first read
    /// and is never cleared afterwards.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIncidentSlime;

    /// <summary>
    /// Selects entities holding component 368. An entity holding both 367 and 368 matches this
    /// matcher and BattleUnitIncidentDpsBoss independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitIncidentSlime
    {
        get
        {
            if (_matcherBattleUnitIncidentSlime == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(368);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitIncidentSlime = matcher;
            }
            return _matcherBattleUnitIncidentSlime;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitInitialMoveSpeedBoost;

    /// <summary>
    /// Selects entities holding component 369, built and cached the same way as the matchers above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitInitialMoveSpeedBoost
    {
        get
        {
            if (_matcherBattleUnitInitialMoveSpeedBoost == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(369);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitInitialMoveSpeedBoost = matcher;
            }
            return _matcherBattleUnitInitialMoveSpeedBoost;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitJumpSpeed;

    /// <summary>
    /// Uses index 371, while BattleUnitJumped, declared after it, uses 370. Members here are
    /// ordered by name, not by index, so a matcher's position in the class says nothing about the
    /// index it checks.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitJumpSpeed
    {
        get
        {
            if (_matcherBattleUnitJumpSpeed == null)
            {
                // If component 371 moves in BattleComponentsLookup, this literal must move with
                // it. Otherwise the matcher silently selects whatever component now sits at 371.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(371);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitJumpSpeed = matcher;
            }
            return _matcherBattleUnitJumpSpeed;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitJumped;

    /// <summary>
    /// Selects entities holding component 370, which is one lower than the JumpSpeed matcher
    /// declared just above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitJumped
    {
        get
        {
            if (_matcherBattleUnitJumped == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(370);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitJumped = matcher;
            }
            return _matcherBattleUnitJumped;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKATEStackCount;

    /// <summary>
    /// Selects entities holding component 372. The matching listener matcher below uses a different
    /// index, so the two never select each other's entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKATEStackCount
    {
        get
        {
            if (_matcherBattleUnitKATEStackCount == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(372);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKATEStackCount = matcher;
            }
            return _matcherBattleUnitKATEStackCount;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKATEStackCountListener;

    /// <summary>
    /// Checks index 646, which lies far from 372. An entity carrying only the index-372 component
    /// does not match here, and an entity carrying only 646 does not match
    /// BattleUnitKATEStackCount.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKATEStackCountListener
    {
        get
        {
            if (_matcherBattleUnitKATEStackCountListener == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(646);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKATEStackCountListener = matcher;
            }
            return _matcherBattleUnitKATEStackCountListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGNormalAtkAggro;

    /// <summary>
    /// Selects entities holding component 373, the first of a run of consecutive indices whose
    /// names share the KING_LANG prefix.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGNormalAtkAggro
    {
        get
        {
            if (_matcherBattleUnitKING_LANGNormalAtkAggro == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(373);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGNormalAtkAggro = matcher;
            }
            return _matcherBattleUnitKING_LANGNormalAtkAggro;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerReturnPos;

    /// <summary>
    /// Index 374. This and the next four KING_LANG matchers each check exactly one index and none
    /// of them combines indices, so an entity needing several of these components must be tested
    /// against each matcher in turn.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGTimerReturnPos
    {
        get
        {
            if (_matcherBattleUnitKING_LANGTimerReturnPos == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(374);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGTimerReturnPos = matcher;
            }
            return _matcherBattleUnitKING_LANGTimerReturnPos;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillFinished;

    /// <summary>
    /// Index 375. It is cached separately from its neighbours, so reading one KING_LANG property
    /// never builds the others.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGTimerSkillFinished
    {
        get
        {
            if (_matcherBattleUnitKING_LANGTimerSkillFinished == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(375);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGTimerSkillFinished = matcher;
            }
            return _matcherBattleUnitKING_LANGTimerSkillFinished;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillHit;

    /// <summary>
    /// Index 376, built lazily on first read like every other property here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGTimerSkillHit
    {
        get
        {
            if (_matcherBattleUnitKING_LANGTimerSkillHit == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(376);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGTimerSkillHit = matcher;
            }
            return _matcherBattleUnitKING_LANGTimerSkillHit;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillReturn;

    /// <summary>
    /// Index 377. Swapping this literal with a neighbouring one would make two properties select
    /// each other's entities without any error.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGTimerSkillReturn
    {
        get
        {
            if (_matcherBattleUnitKING_LANGTimerSkillReturn == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(377);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGTimerSkillReturn = matcher;
            }
            return _matcherBattleUnitKING_LANGTimerSkillReturn;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillStart;

    /// <summary>
    /// Index 378 closes the KING_LANG run that started at 373. The next index, 379, belongs to
    /// BattleUnitLanded further down rather than to the LEONIDAS matchers that follow.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitKING_LANGTimerSkillStart
    {
        get
        {
            if (_matcherBattleUnitKING_LANGTimerSkillStart == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(378);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitKING_LANGTimerSkillStart = matcher;
            }
            return _matcherBattleUnitKING_LANGTimerSkillStart;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLEONIDASTimerSkillHealDebuffDelay;

    /// <summary>
    /// Selects entities holding component 380. Name ordering places it before BattleUnitLanded even
    /// though Landed's index, 379, is lower.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitLEONIDASTimerSkillHealDebuffDelay
    {
        get
        {
            if (_matcherBattleUnitLEONIDASTimerSkillHealDebuffDelay == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(380);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitLEONIDASTimerSkillHealDebuffDelay = matcher;
            }
            return _matcherBattleUnitLEONIDASTimerSkillHealDebuffDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLEONIDASTimerStatueDuration;

    /// <summary>
    /// Selects entities holding component 381, the second matcher with the LEONIDAS prefix.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitLEONIDASTimerStatueDuration
    {
        get
        {
            if (_matcherBattleUnitLEONIDASTimerStatueDuration == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(381);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitLEONIDASTimerStatueDuration = matcher;
            }
            return _matcherBattleUnitLEONIDASTimerStatueDuration;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLanded;

    /// <summary>
    /// Checks index 379, which falls between the last KING_LANG matcher (378) and the first
    /// LEONIDAS one (380) in index order, although it is declared after both.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitLanded
    {
        get
        {
            if (_matcherBattleUnitLanded == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(379);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitLanded = matcher;
            }
            return _matcherBattleUnitLanded;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWADishIndex;

    /// <summary>
    /// Selects entities holding component 382. The first read builds it, and later reads reuse the
    /// cached field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMORIHWADishIndex
    {
        get
        {
            if (_matcherBattleUnitMORIHWADishIndex == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(382);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMORIHWADishIndex = matcher;
            }
            return _matcherBattleUnitMORIHWADishIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWAEventWardPlaced;

    /// <summary>
    /// Selects entities holding component 383. Its listener counterpart below checks 647 instead,
    /// so holding one component does not satisfy the other matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMORIHWAEventWardPlaced
    {
        get
        {
            if (_matcherBattleUnitMORIHWAEventWardPlaced == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(383);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMORIHWAEventWardPlaced = matcher;
            }
            return _matcherBattleUnitMORIHWAEventWardPlaced;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWAEventWardPlacedListener;

    /// <summary>
    /// Checks index 647, continuing the listener range after 646. Example: an entity with
    /// components 383 and 647 matches both this and BattleUnitMORIHWAEventWardPlaced, while one
    /// with only 383 matches only the latter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMORIHWAEventWardPlacedListener
    {
        get
        {
            if (_matcherBattleUnitMORIHWAEventWardPlacedListener == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(647);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMORIHWAEventWardPlacedListener = matcher;
            }
            return _matcherBattleUnitMORIHWAEventWardPlacedListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWATimerWardBounce;

    /// <summary>
    /// Selects entities holding component 384, the last index used by the MORIHWA-prefixed matchers
    /// here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMORIHWATimerWardBounce
    {
        get
        {
            if (_matcherBattleUnitMORIHWATimerWardBounce == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(384);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMORIHWATimerWardBounce = matcher;
            }
            return _matcherBattleUnitMORIHWATimerWardBounce;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveForbidden;

    /// <summary>
    /// Selects entities holding component 385.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMoveForbidden
    {
        get
        {
            if (_matcherBattleUnitMoveForbidden == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(385);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMoveForbidden = matcher;
            }
            return _matcherBattleUnitMoveForbidden;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveSpeedRate;

    /// <summary>
    /// Checks index 522, well outside the 385–394 range of the surrounding matchers. As everywhere
    /// here, the literal must agree with BattleComponentsLookup rather than with the neighbouring
    /// properties.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMoveSpeedRate
    {
        get
        {
            if (_matcherBattleUnitMoveSpeedRate == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(522);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMoveSpeedRate = matcher;
            }
            return _matcherBattleUnitMoveSpeedRate;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveSpeedRateListener;

    /// <summary>
    /// Checks index 648, the next listener index after 647. It is independent of the index-522
    /// matcher declared just above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMoveSpeedRateListener
    {
        get
        {
            if (_matcherBattleUnitMoveSpeedRateListener == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(648);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMoveSpeedRateListener = matcher;
            }
            return _matcherBattleUnitMoveSpeedRateListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveTargetEid;

    /// <summary>
    /// Selects entities holding component 386. The matcher tests only for the component's presence,
    /// never its stored value.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitMoveTargetEid
    {
        get
        {
            if (_matcherBattleUnitMoveTargetEid == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(386);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitMoveTargetEid = matcher;
            }
            return _matcherBattleUnitMoveTargetEid;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOFireSkillMissileIndex;

    /// <summary>
    /// Selects entities holding component 387, the first of the NKAHO-prefixed matchers, which run
    /// through 390.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNKAHOFireSkillMissileIndex
    {
        get
        {
            if (_matcherBattleUnitNKAHOFireSkillMissileIndex == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(387);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNKAHOFireSkillMissileIndex = matcher;
            }
            return _matcherBattleUnitNKAHOFireSkillMissileIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOPlantAttacked;

    /// <summary>
    /// Selects entities holding component 388, cached in its own static field like the rest.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNKAHOPlantAttacked
    {
        get
        {
            if (_matcherBattleUnitNKAHOPlantAttacked == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(388);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNKAHOPlantAttacked = matcher;
            }
            return _matcherBattleUnitNKAHOPlantAttacked;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOSkillIndex;

    /// <summary>
    /// Selects entities holding component 389.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNKAHOSkillIndex
    {
        get
        {
            if (_matcherBattleUnitNKAHOSkillIndex == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(389);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNKAHOSkillIndex = matcher;
            }
            return _matcherBattleUnitNKAHOSkillIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOTimerSkillStart;

    /// <summary>
    /// Selects entities holding component 390, the last index of the NKAHO run.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNKAHOTimerSkillStart
    {
        get
        {
            if (_matcherBattleUnitNKAHOTimerSkillStart == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(390);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNKAHOTimerSkillStart = matcher;
            }
            return _matcherBattleUnitNKAHOTimerSkillStart;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNonPausable;

    /// <summary>
    /// Selects entities holding component 391. Presence of other components, whatever their names
    /// suggest, does not change the result.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNonPausable
    {
        get
        {
            if (_matcherBattleUnitNonPausable == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(391);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNonPausable = matcher;
            }
            return _matcherBattleUnitNonPausable;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNormalAttackForbidden;

    /// <summary>
    /// Selects entities holding component 392.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitNormalAttackForbidden
    {
        get
        {
            if (_matcherBattleUnitNormalAttackForbidden == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(392);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitNormalAttackForbidden = matcher;
            }
            return _matcherBattleUnitNormalAttackForbidden;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitOJUsingSkillToEnemy;

    /// <summary>
    /// Selects entities holding component 393.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitOJUsingSkillToEnemy
    {
        get
        {
            if (_matcherBattleUnitOJUsingSkillToEnemy == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(393);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitOJUsingSkillToEnemy = matcher;
            }
            return _matcherBattleUnitOJUsingSkillToEnemy;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectActiveType;

    /// <summary>
    /// Selects entities holding component 394. The PassiveEffect-prefixed matchers from here on use
    /// consecutive indices up to 416, apart from the listener below.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectActiveType
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectActiveType == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(394);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectActiveType = matcher;
            }
            return _matcherBattleUnitPassiveEffectActiveType;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAnyActiveTypeListener;

    /// <summary>
    /// Checks index 649, the last listener index in this file. Despite the "Any" in its name, it
    /// matches exactly one component like every other property here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAnyActiveTypeListener
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAnyActiveTypeListener == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(649);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAnyActiveTypeListener = matcher;
            }
            return _matcherBattleUnitPassiveEffectAnyActiveTypeListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkActiveEffect;

    /// <summary>
    /// Selects entities holding component 395, the first of the PassiveEffectAtk run, which
    /// continues one index per property through 410.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkActiveEffect
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkActiveEffect == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(395);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkActiveEffect = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkActiveEffect;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAddAD;

    /// <summary>
    /// Selects entities holding component 396.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkAddAD
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkAddAD == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(396);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkAddAD = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkAddAD;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAddAP;

    /// <summary>
    /// Selects entities holding component 397. It is paired by name with the 396 matcher, but the
    /// two are built and cached independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkAddAP
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkAddAP == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(397);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkAddAP = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkAddAP;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAllRemoveBuff;

    /// <summary>
    /// Selects entities holding component 398.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkAllRemoveBuff
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkAllRemoveBuff == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(398);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkAllRemoveBuff = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkAllRemoveBuff;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkCC;

    /// <summary>
    /// Selects entities holding component 399.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkCC
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkCC == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(399);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkCC = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkCC;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkCooltimeReset;

    /// <summary>
    /// Selects entities holding component 400.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkCooltimeReset
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkCooltimeReset == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(400);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkCooltimeReset = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkCooltimeReset;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkHPBelow;

    /// <summary>
    /// Selects entities holding component 401.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkHPBelow
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkHPBelow == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(401);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkHPBelow = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkHPBelow;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkHPTrueDmg;

    /// <summary>
    /// Selects entities holding component 402.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkHPTrueDmg
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkHPTrueDmg == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(402);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkHPTrueDmg = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkHPTrueDmg;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreADDef;

    /// <summary>
    /// Selects entities holding component 403. The next two matchers follow at 404 and 405, each
    /// checking only its own index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkIgnoreADDef
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkIgnoreADDef == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(403);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkIgnoreADDef = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkIgnoreADDef;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreAPDef;

    /// <summary>
    /// Selects entities holding component 404. An entity holding 403 and 404 but not 405 matches
    /// this matcher and the one above, but not the one below.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkIgnoreAPDef
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkIgnoreAPDef == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(404);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkIgnoreAPDef = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkIgnoreAPDef;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreTotalDef;

    /// <summary>
    /// Selects entities holding component 405.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkIgnoreTotalDef
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkIgnoreTotalDef == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(405);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkIgnoreTotalDef = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkIgnoreTotalDef;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkPush;

    /// <summary>
    /// Selects entities holding component 406.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkPush
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkPush == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(406);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkPush = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkPush;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkRcvyDsp;

    /// <summary>
    /// Selects entities holding component 407.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkRcvyDsp
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkRcvyDsp == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(407);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkRcvyDsp = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkRcvyDsp;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkStun;

    /// <summary>
    /// Selects entities holding component 408.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkStun
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkStun == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(408);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkStun = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkStun;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkTwice;

    /// <summary>
    /// Selects entities holding component 409.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkTwice
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkTwice == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(409);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkTwice = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkTwice;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkVamp;

    /// <summary>
    /// Selects entities holding component 410, the last of the PassiveEffectAtk run that began at
    /// 395.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAtkVamp
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAtkVamp == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(410);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAtkVamp = matcher;
            }
            return _matcherBattleUnitPassiveEffectAtkVamp;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAura;

    /// <summary>
    /// Selects entities holding component 411.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectAura
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectAura == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(411);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectAura = matcher;
            }
            return _matcherBattleUnitPassiveEffectAura;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectBuffTime;

    /// <summary>
    /// Selects entities holding component 412.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectBuffTime
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectBuffTime == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(412);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectBuffTime = matcher;
            }
            return _matcherBattleUnitPassiveEffectBuffTime;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCCTime;

    /// <summary>
    /// Selects entities holding component 413.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectCCTime
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectCCTime == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(413);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectCCTime = matcher;
            }
            return _matcherBattleUnitPassiveEffectCCTime;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCridDecrease;

    /// <summary>
    /// Selects entities holding component 414. Its name differs from the next property by a single
    /// letter, so check the index, not the name, when choosing between them.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectCridDecrease
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectCridDecrease == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(414);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectCridDecrease = matcher;
            }
            return _matcherBattleUnitPassiveEffectCridDecrease;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCrirDecrease;

    /// <summary>
    /// Selects entities holding component 415, one above the similarly named matcher just before
    /// it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectCrirDecrease
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectCrirDecrease == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(415);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectCrirDecrease = matcher;
            }
            return _matcherBattleUnitPassiveEffectCrirDecrease;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectData;

    /// <summary>
    /// Selects entities holding component 416, the highest non-listener index in this file. It is
    /// built and cached on first read like every other matcher here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectData
    {
        get
        {
            if (_matcherBattleUnitPassiveEffectData == null)
            {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(416);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectData = matcher;
            }
            return _matcherBattleUnitPassiveEffectData;
        }
    }
}
