public sealed partial class BattleMatcher {
    /// <summary>
    /// Returns the matcher for component index 327, created on first read and cached in a static
    /// field. Later reads return that same instance, so any code holding an earlier result sees the
    /// same object. Every property below repeats this pattern with its own field and a single
    /// component index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAtkCooltimeResetOn {
        get {
            // The field starts out null, so the first read takes this branch and builds the
            // matcher. Each later read skips it and returns the stored instance.
            if (_matcherBattleUnitAtkCooltimeResetOn == null) {
                // AllOf with one index matches any entity that has component 327, whatever other
                // components it has. The cast to the concrete Matcher type is needed because
                // componentNames is assigned through it on the next line.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(327);
                // Gives the matcher the context's component name table so its string form can show
                // names instead of bare indices. It is set before the matcher is stored, so no
                // caller receives one without the names.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Storing the fully configured matcher is what makes later reads skip creation. If
                // this assignment were removed, every read would allocate a new matcher.
                _matcherBattleUnitAtkCooltimeResetOn = matcher;
            }

            // On the first read this returns the instance that was just built. On every later read
            // it returns the cached one.
            return _matcherBattleUnitAtkCooltimeResetOn;
        }
    }

    /// <summary>
    /// Uses component index 511, from a higher range than its neighbours. Its place in the file
    /// follows the property name, not the index, so the index cannot be inferred from position.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAtkSpeedRate {
        get {
            if (_matcherBattleUnitAtkSpeedRate == null) {
                // Index 511 sits next to the 512–521 run used by the combat-state entries further
                // down, not next to the 327–366 run around it.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(511);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAtkSpeedRate = matcher;
            }

            return _matcherBattleUnitAtkSpeedRate;
        }
    }

    /// <summary>
    /// Matches entities that have component index 640. This and the other properties whose names
    /// end in Listener draw on the 640–645 range.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAtkSpeedRateListener {
        get {
            if (_matcherBattleUnitAtkSpeedRateListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(640);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAtkSpeedRateListener = matcher;
            }

            return _matcherBattleUnitAtkSpeedRateListener;
        }
    }

    /// <summary>
    /// Uses index 328, directly after 327 above. Entries in the low range mostly rise by one as the
    /// names advance alphabetically.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAttackSequence {
        get {
            if (_matcherBattleUnitAttackSequence == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(328);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAttackSequence = matcher;
            }

            return _matcherBattleUnitAttackSequence;
        }
    }

    /// <summary>
    /// Matches index 329. It shares only a name prefix with BattleUnitAttackSequence; the two match
    /// different components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAttackSequenceD9TargetUnit {
        get {
            if (_matcherBattleUnitAttackSequenceD9TargetUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(329);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAttackSequenceD9TargetUnit = matcher;
            }

            return _matcherBattleUnitAttackSequenceD9TargetUnit;
        }
    }

    /// <summary>
    /// Uses index 330. Index 331 is skipped here and appears further down under
    /// BattleUnitCameraPosition.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAttenuationAttackHitInfo {
        get {
            if (_matcherBattleUnitAttenuationAttackHitInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(330);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAttenuationAttackHitInfo = matcher;
            }

            return _matcherBattleUnitAttenuationAttackHitInfo;
        }
    }

    /// <summary>
    /// Uses index 332, which continues the low-range run after the 331 gap.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARAWAYSkillHitDispel1 {
        get {
            if (_matcherBattleUnitCARAWAYSkillHitDispel1 == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(332);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARAWAYSkillHitDispel1 = matcher;
            }

            return _matcherBattleUnitCARAWAYSkillHitDispel1;
        }
    }

    /// <summary>
    /// Matches index 333. Like every property here, it requires only this one component and
    /// excludes nothing.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARAWAYSkillInvincible {
        get {
            if (_matcherBattleUnitCARAWAYSkillInvincible == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(333);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARAWAYSkillInvincible = matcher;
            }

            return _matcherBattleUnitCARAWAYSkillInvincible;
        }
    }

    /// <summary>
    /// Uses index 334. Caching works per property: reading this one does not create any other
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARMELITAGangEffect {
        get {
            if (_matcherBattleUnitCARMELITAGangEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(334);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARMELITAGangEffect = matcher;
            }

            return _matcherBattleUnitCARMELITAGangEffect;
        }
    }

    /// <summary>
    /// Matches index 335. Its backing field is set once and never reset in the shown code.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARMELITAJumpDelay {
        get {
            if (_matcherBattleUnitCARMELITAJumpDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(335);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARMELITAJumpDelay = matcher;
            }

            return _matcherBattleUnitCARMELITAJumpDelay;
        }
    }

    /// <summary>
    /// Uses index 336. This name appears again with a different prefix further down, under index
    /// 355, and the two are separate matchers.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARMELITANormalAttackTarget {
        get {
            if (_matcherBattleUnitCARMELITANormalAttackTarget == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(336);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARMELITANormalAttackTarget = matcher;
            }

            return _matcherBattleUnitCARMELITANormalAttackTarget;
        }
    }

    /// <summary>
    /// Matches index 337. It follows the same null-check, create, name and store sequence as the
    /// first property.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARMELITAPrevYPos {
        get {
            if (_matcherBattleUnitCARMELITAPrevYPos == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(337);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARMELITAPrevYPos = matcher;
            }

            return _matcherBattleUnitCARMELITAPrevYPos;
        }
    }

    /// <summary>
    /// Uses index 338, the last entry in this name group before the sequence moves on to 339.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARMELITAReturnDist {
        get {
            if (_matcherBattleUnitCARMELITAReturnDist == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(338);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARMELITAReturnDist = matcher;
            }

            return _matcherBattleUnitCARMELITAReturnDist;
        }
    }

    /// <summary>
    /// Matches index 339. Alphabetically it comes before the camera entry, although that entry uses
    /// the lower index 331.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCARTERTimerSkillHealEffectDuration {
        get {
            if (_matcherBattleUnitCARTERTimerSkillHealEffectDuration == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(339);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCARTERTimerSkillHealEffectDuration = matcher;
            }

            return _matcherBattleUnitCARTERTimerSkillHealEffectDuration;
        }
    }

    /// <summary>
    /// Uses index 331, lower than both neighbours (339 above, 512 below). This is the clearest case
    /// of file order following names rather than indices.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCameraPosition {
        get {
            if (_matcherBattleUnitCameraPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(331);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCameraPosition = matcher;
            }

            return _matcherBattleUnitCameraPosition;
        }
    }

    /// <summary>
    /// Starts the combat-state entries, which use the 512–519 range. This one matches entities that
    /// have component 512.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateAttack {
        get {
            if (_matcherBattleUnitCombatStateAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(512);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateAttack = matcher;
            }

            return _matcherBattleUnitCombatStateAttack;
        }
    }

    /// <summary>
    /// Matches index 513. Its listener counterpart, the next property, uses 641, so each
    /// state/listener pair spans two different ranges.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateD9Digging {
        get {
            if (_matcherBattleUnitCombatStateD9Digging == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(513);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateD9Digging = matcher;
            }

            return _matcherBattleUnitCombatStateD9Digging;
        }
    }

    /// <summary>
    /// Uses listener index 641. It is paired by name with the 513 entry above, but any entity it
    /// matches needs only component 641.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateD9DiggingListener {
        get {
            if (_matcherBattleUnitCombatStateD9DiggingListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(641);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateD9DiggingListener = matcher;
            }

            return _matcherBattleUnitCombatStateD9DiggingListener;
        }
    }

    /// <summary>
    /// Matches index 514. This combat-state entry has no Listener companion in this file.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateDisabled {
        get {
            if (_matcherBattleUnitCombatStateDisabled == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(514);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateDisabled = matcher;
            }

            return _matcherBattleUnitCombatStateDisabled;
        }
    }

    /// <summary>
    /// Uses index 515. Its Listener companion follows with 642.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateJump {
        get {
            if (_matcherBattleUnitCombatStateJump == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(515);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateJump = matcher;
            }

            return _matcherBattleUnitCombatStateJump;
        }
    }

    /// <summary>
    /// Matches listener index 642. The listener indices rise in the same order as their base
    /// entries: 513→641, 515→642, 517→643, 519→644.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateJumpListener {
        get {
            if (_matcherBattleUnitCombatStateJumpListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(642);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateJumpListener = matcher;
            }

            return _matcherBattleUnitCombatStateJumpListener;
        }
    }

    /// <summary>
    /// Uses index 516. Like the disabled-state entry, it has no Listener counterpart here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateMove {
        get {
            if (_matcherBattleUnitCombatStateMove == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(516);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateMove = matcher;
            }

            return _matcherBattleUnitCombatStateMove;
        }
    }

    /// <summary>
    /// Matches index 517. Its companion listener matcher uses 643.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateScarecrow {
        get {
            if (_matcherBattleUnitCombatStateScarecrow == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(517);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateScarecrow = matcher;
            }

            return _matcherBattleUnitCombatStateScarecrow;
        }
    }

    /// <summary>
    /// Uses index 643. It is created independently of the 517 matcher: reading one does not build
    /// the other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateScarecrowListener {
        get {
            if (_matcherBattleUnitCombatStateScarecrowListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(643);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateScarecrowListener = matcher;
            }

            return _matcherBattleUnitCombatStateScarecrowListener;
        }
    }

    /// <summary>
    /// Matches index 518, the only state between 517 and 519 here without a listener partner.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateSlotPointMove {
        get {
            if (_matcherBattleUnitCombatStateSlotPointMove == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(518);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateSlotPointMove = matcher;
            }

            return _matcherBattleUnitCombatStateSlotPointMove;
        }
    }

    /// <summary>
    /// Uses index 519, the last of the combat-state indices. Its listener partner follows with 644.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateTransition {
        get {
            if (_matcherBattleUnitCombatStateTransition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(519);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateTransition = matcher;
            }

            return _matcherBattleUnitCombatStateTransition;
        }
    }

    /// <summary>
    /// Matches listener index 644. Only one listener index, 645, comes after it, and that one
    /// belongs to the return-position entry further down.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCombatStateTransitionListener {
        get {
            if (_matcherBattleUnitCombatStateTransitionListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(644);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCombatStateTransitionListener = matcher;
            }

            return _matcherBattleUnitCombatStateTransitionListener;
        }
    }

    /// <summary>
    /// The base unit matcher, using index 520. It matches on that single component alone, so it
    /// covers any entity holding it, whatever state components it also carries.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnit {
        get {
            if (_matcherBattleUnit == null) {
                // Index 520 falls right after the combat-state run ending at 519. Index 521
                // appears later under BattleUnitDropper.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(520);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnit = matcher;
            }

            return _matcherBattleUnit;
        }
    }

    /// <summary>
    /// Resumes the low range with index 340, picking up after 339 used by the CARTER entry.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCooltimeReset {
        get {
            if (_matcherBattleUnitCooltimeReset == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(340);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCooltimeReset = matcher;
            }

            return _matcherBattleUnitCooltimeReset;
        }
    }

    /// <summary>
    /// Matches index 341. The requirement is exact membership of that component, not any value
    /// stored in it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitCreatedFromOutField {
        get {
            if (_matcherBattleUnitCreatedFromOutField == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(341);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitCreatedFromOutField = matcher;
            }

            return _matcherBattleUnitCreatedFromOutField;
        }
    }

    /// <summary>
    /// Uses index 342. It begins the D9 group, which runs through 349 apart from the listener at
    /// 645.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9AttackProcessed {
        get {
            if (_matcherBattleUnitD9AttackProcessed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(342);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9AttackProcessed = matcher;
            }

            return _matcherBattleUnitD9AttackProcessed;
        }
    }

    /// <summary>
    /// Matches index 343. The next property uses 344, and the two are separate cached matchers.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9DiggedIn {
        get {
            if (_matcherBattleUnitD9DiggedIn == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(343);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9DiggedIn = matcher;
            }

            return _matcherBattleUnitD9DiggedIn;
        }
    }

    /// <summary>
    /// Uses index 344, one above the preceding entry.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9DiggedOut {
        get {
            if (_matcherBattleUnitD9DiggedOut == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(344);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9DiggedOut = matcher;
            }

            return _matcherBattleUnitD9DiggedOut;
        }
    }

    /// <summary>
    /// Matches index 345. Even a similarly named entry with a different suffix gets its own index
    /// and field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9DiggingIn {
        get {
            if (_matcherBattleUnitD9DiggingIn == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(345);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9DiggingIn = matcher;
            }

            return _matcherBattleUnitD9DiggingIn;
        }
    }

    /// <summary>
    /// Uses index 346, continuing the consecutive run.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9DiggingOut {
        get {
            if (_matcherBattleUnitD9DiggingOut == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(346);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9DiggingOut = matcher;
            }

            return _matcherBattleUnitD9DiggingOut;
        }
    }

    /// <summary>
    /// Matches index 347. An entity that lacks this component is never matched here, whatever else
    /// it has.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9OnSkill {
        get {
            if (_matcherBattleUnitD9OnSkill == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(347);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9OnSkill = matcher;
            }

            return _matcherBattleUnitD9OnSkill;
        }
    }

    /// <summary>
    /// Uses index 348. Its listener partner, the next property, uses 645, the highest index in the
    /// file.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9ReturnPosition {
        get {
            if (_matcherBattleUnitD9ReturnPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(348);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9ReturnPosition = matcher;
            }

            return _matcherBattleUnitD9ReturnPosition;
        }
    }

    /// <summary>
    /// Matches listener index 645. Returning the cached instance means repeated reads do not
    /// allocate.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9ReturnPositionListener {
        get {
            if (_matcherBattleUnitD9ReturnPositionListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(645);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9ReturnPositionListener = matcher;
            }

            return _matcherBattleUnitD9ReturnPositionListener;
        }
    }

    /// <summary>
    /// Uses index 349. The next alphabetical entry skips to 352, and 350 and 351 appear after it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitD9TimerDigDelay {
        get {
            if (_matcherBattleUnitD9TimerDigDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(349);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitD9TimerDigDelay = matcher;
            }

            return _matcherBattleUnitD9TimerDigDelay;
        }
    }

    /// <summary>
    /// Matches index 352, placed before the 350 and 351 entries because the ordering is by name.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitDOPESelectedSkillIndex {
        get {
            if (_matcherBattleUnitDOPESelectedSkillIndex == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(352);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitDOPESelectedSkillIndex = matcher;
            }

            return _matcherBattleUnitDOPESelectedSkillIndex;
        }
    }

    /// <summary>
    /// Uses index 350, which fills the gap left after 349.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitDeadTick {
        get {
            if (_matcherBattleUnitDeadTick == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(350);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitDeadTick = matcher;
            }

            return _matcherBattleUnitDeadTick;
        }
    }

    /// <summary>
    /// Matches index 351, completing the run from 349 to 352 in non-numeric file order.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitDeckSkillBonus {
        get {
            if (_matcherBattleUnitDeckSkillBonus == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(351);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitDeckSkillBonus = matcher;
            }

            return _matcherBattleUnitDeckSkillBonus;
        }
    }

    /// <summary>
    /// Uses index 353. The next property, with a similar name, uses 521 from the high range.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitDropped {
        get {
            if (_matcherBattleUnitDropped == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(353);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitDropped = matcher;
            }

            return _matcherBattleUnitDropped;
        }
    }

    /// <summary>
    /// Matches index 521, just above the 520 base unit matcher. It has no entry near its
    /// alphabetical neighbour's 353.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitDropper {
        get {
            if (_matcherBattleUnitDropper == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(521);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitDropper = matcher;
            }

            return _matcherBattleUnitDropper;
        }
    }

    /// <summary>
    /// Uses index 355. The 354 entry appears two properties later because names, not indices, set
    /// the order.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitERIKANormalAttackTarget {
        get {
            if (_matcherBattleUnitERIKANormalAttackTarget == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(355);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitERIKANormalAttackTarget = matcher;
            }

            return _matcherBattleUnitERIKANormalAttackTarget;
        }
    }

    /// <summary>
    /// Matches index 356, following 355 directly.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitERIKAReturnPosition {
        get {
            if (_matcherBattleUnitERIKAReturnPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(356);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitERIKAReturnPosition = matcher;
            }

            return _matcherBattleUnitERIKAReturnPosition;
        }
    }

    /// <summary>
    /// Uses index 354, which sits between 353 and 355 numerically but after 356 in the file.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitEnlargeWhenAppear {
        get {
            if (_matcherBattleUnitEnlargeWhenAppear == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(354);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitEnlargeWhenAppear = matcher;
            }

            return _matcherBattleUnitEnlargeWhenAppear;
        }
    }

    /// <summary>
    /// Matches index 357, picking up the consecutive run after the 354 detour.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitForceUnlockAggro {
        get {
            if (_matcherBattleUnitForceUnlockAggro == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(357);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitForceUnlockAggro = matcher;
            }

            return _matcherBattleUnitForceUnlockAggro;
        }
    }

    /// <summary>
    /// Uses index 358. The name is kept exactly as it appears in the code.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitGDAI {
        get {
            if (_matcherBattleUnitGDAI == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(358);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitGDAI = matcher;
            }

            return _matcherBattleUnitGDAI;
        }
    }

    /// <summary>
    /// Matches index 359. It is the first of three entries sharing a name prefix, indexed 359, 360
    /// and 361.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHANNAHTypeASkillAttack {
        get {
            if (_matcherBattleUnitHANNAHTypeASkillAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(359);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHANNAHTypeASkillAttack = matcher;
            }

            return _matcherBattleUnitHANNAHTypeASkillAttack;
        }
    }

    /// <summary>
    /// Uses index 360. Its matcher requires only this component, not the 359 component of its
    /// sibling.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHANNAHTypeASkillTargetList {
        get {
            if (_matcherBattleUnitHANNAHTypeASkillTargetList == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(360);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHANNAHTypeASkillTargetList = matcher;
            }

            return _matcherBattleUnitHANNAHTypeASkillTargetList;
        }
    }

    /// <summary>
    /// Matches index 361, the last entry of that prefix group.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHANNAHTypeCSkillAttackTriggered {
        get {
            if (_matcherBattleUnitHANNAHTypeCSkillAttackTriggered == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(361);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHANNAHTypeCSkillAttackTriggered = matcher;
            }

            return _matcherBattleUnitHANNAHTypeCSkillAttackTriggered;
        }
    }

    /// <summary>
    /// Uses index 362. The next two entries swap 363 and 364 relative to file order.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHELENATimerSkillHealDelay {
        get {
            if (_matcherBattleUnitHELENATimerSkillHealDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(362);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHELENATimerSkillHealDelay = matcher;
            }

            return _matcherBattleUnitHELENATimerSkillHealDelay;
        }
    }

    /// <summary>
    /// Matches index 364, although it comes before the 363 entry: name sorting places the uppercase
    /// P before the lowercase i in the next name.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHPRestore {
        get {
            if (_matcherBattleUnitHPRestore == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(364);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHPRestore = matcher;
            }

            return _matcherBattleUnitHPRestore;
        }
    }

    /// <summary>
    /// Uses index 363. Its field is filled independently of the 364 matcher above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitHighlightWhenPaused {
        get {
            if (_matcherBattleUnitHighlightWhenPaused == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(363);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitHighlightWhenPaused = matcher;
            }

            return _matcherBattleUnitHighlightWhenPaused;
        }
    }

    /// <summary>
    /// Matches index 365, back in numeric step with the file order.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitIgnoreSpearheadUnitPick {
        get {
            if (_matcherBattleUnitIgnoreSpearheadUnitPick == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(365);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitIgnoreSpearheadUnitPick = matcher;
            }

            return _matcherBattleUnitIgnoreSpearheadUnitPick;
        }
    }

    /// <summary>
    /// Uses index 366, the highest low-range index in the file. As with every property above, the
    /// first read builds and stores the matcher and later reads return it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitIncidentDefGroupIndex {
        get {
            if (_matcherBattleUnitIncidentDefGroupIndex == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(366);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitIncidentDefGroupIndex = matcher;
            }

            return _matcherBattleUnitIncidentDefGroupIndex;
        }
    }
}
