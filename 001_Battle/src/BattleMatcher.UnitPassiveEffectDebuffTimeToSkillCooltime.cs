public sealed partial class BattleMatcher {

    /// <summary>
    /// Lazily builds and caches the matcher for entities that carry the
    /// BattleUnitPassiveEffectDebuffTime component. The first read creates it and every later read
    /// returns that same instance from the static field, so group lookups keyed on this matcher
    /// keep getting the same object.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectDebuffTime {
        get {
            // The null check is the only thing deciding whether to build. Once the field is set,
            // it is never cleared here, so the matcher lives for the rest of the process.
            if (_matcherBattleUnitPassiveEffectDebuffTime == null) {
                // AllOf with a single component index matches any entity that has that component,
                // whatever other components it also holds. The cast to the concrete Matcher type
                // is needed because componentNames is not part of IMatcher.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectDebuffTime);
                // Gives the matcher the lookup's name table, so its ToString output shows
                // component names instead of bare index numbers. Composed matchers built from this
                // one can pick up the same names.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Stores the matcher only after its names are set, so the cached field never holds
                // a matcher without names on the normal single-threaded path.
                _matcherBattleUnitPassiveEffectDebuffTime = matcher;
            }

            // On the first call this returns the matcher just built. On the second and later calls
            // the null check is false, so this returns the same cached object.
            return _matcherBattleUnitPassiveEffectDebuffTime;
        }
    }

    /// <summary>
    /// Same lazy pattern for BattleUnitPassiveEffectDeckCooltime: the single-index AllOf matcher is
    /// built on first read, named, cached, and reused afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectDeckCooltime {
        get {
            if (_matcherBattleUnitPassiveEffectDeckCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectDeckCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectDeckCooltime = matcher;
            }

            return _matcherBattleUnitPassiveEffectDeckCooltime;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitPassiveEffectGlobalApplyType. Because it has exactly one
    /// index, it can be merged into a larger AllOf, AnyOf or NoneOf matcher to combine it with
    /// other conditions.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectGlobalApplyType {
        get {
            if (_matcherBattleUnitPassiveEffectGlobalApplyType == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectGlobalApplyType);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectGlobalApplyType = matcher;
            }

            return _matcherBattleUnitPassiveEffectGlobalApplyType;
        }
    }

    /// <summary>
    /// Cached single-component matcher for BattleUnitPassiveEffectHitActiveEffect. An entity that
    /// has this component plus any others still matches, and an entity without it never does.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectHitActiveEffect {
        get {
            if (_matcherBattleUnitPassiveEffectHitActiveEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectHitActiveEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectHitActiveEffect = matcher;
            }

            return _matcherBattleUnitPassiveEffectHitActiveEffect;
        }
    }

    /// <summary>
    /// Built once for BattleUnitPassiveEffectHitCC. Since the instance is reused, asking a context
    /// for a group with it repeatedly resolves to the same matcher object each time.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectHitCC {
        get {
            if (_matcherBattleUnitPassiveEffectHitCC == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectHitCC);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectHitCC = matcher;
            }

            return _matcherBattleUnitPassiveEffectHitCC;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectHitHeal, created on demand rather than at type load, so
    /// the cost is only paid if some code reads this property.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectHitHeal {
        get {
            if (_matcherBattleUnitPassiveEffectHitHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectHitHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectHitHeal = matcher;
            }

            return _matcherBattleUnitPassiveEffectHitHeal;
        }
    }

    /// <summary>
    /// Lazily created AllOf matcher over the single index
    /// BattleComponentsLookup.BattleUnitPassiveEffectHitStun, with the lookup's names attached for
    /// readable output.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectHitStun {
        get {
            if (_matcherBattleUnitPassiveEffectHitStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectHitStun);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectHitStun = matcher;
            }

            return _matcherBattleUnitPassiveEffectHitStun;
        }
    }

    /// <summary>
    /// Single-index matcher for BattleUnitPassiveEffectHitThorn. To require this component together
    /// with another one, callers combine it with a second matcher rather than widening this one.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectHitThorn {
        get {
            if (_matcherBattleUnitPassiveEffectHitThorn == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectHitThorn);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectHitThorn = matcher;
            }

            return _matcherBattleUnitPassiveEffectHitThorn;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitPassiveEffectImmuneTo. It only tests whether the component is
    /// present and does not look at any value stored inside it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectImmuneTo {
        get {
            if (_matcherBattleUnitPassiveEffectImmuneTo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectImmuneTo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectImmuneTo = matcher;
            }

            return _matcherBattleUnitPassiveEffectImmuneTo;
        }
    }

    /// <summary>
    /// Built once and reused for BattleUnitPassiveEffectLastingHeal. Every read after the first
    /// skips construction and returns the stored instance.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectLastingHeal {
        get {
            if (_matcherBattleUnitPassiveEffectLastingHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectLastingHeal = matcher;
            }

            return _matcherBattleUnitPassiveEffectLastingHeal;
        }
    }

    /// <summary>
    /// Matches entities that carry BattleUnitPassiveEffectLoseHP. It is separate from the
    /// LoseHPCurStep matcher below, so an entity holding only one of the two components matches
    /// only that one matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectLoseHP {
        get {
            if (_matcherBattleUnitPassiveEffectLoseHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectLoseHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectLoseHP = matcher;
            }

            return _matcherBattleUnitPassiveEffectLoseHP;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectLoseHPCurStep. An entity with both LoseHP and
    /// LoseHPCurStep matches each of the two matchers on its own; requiring both at once needs them
    /// merged with AllOf.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectLoseHPCurStep {
        get {
            if (_matcherBattleUnitPassiveEffectLoseHPCurStep == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectLoseHPCurStep = matcher;
            }

            return _matcherBattleUnitPassiveEffectLoseHPCurStep;
        }
    }

    /// <summary>
    /// Lazily cached single-component matcher for BattleUnitPassiveEffectNKAHOToken, named through
    /// the shared component name table.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectNKAHOToken {
        get {
            if (_matcherBattleUnitPassiveEffectNKAHOToken == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectNKAHOToken = matcher;
            }

            return _matcherBattleUnitPassiveEffectNKAHOToken;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectOwnerEid. This property and the OwnerWorldEid matcher
    /// below test different component indices, so each matches independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectOwnerEid {
        get {
            if (_matcherBattleUnitPassiveEffectOwnerEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectOwnerEid = matcher;
            }

            return _matcherBattleUnitPassiveEffectOwnerEid;
        }
    }

    /// <summary>
    /// Cached AllOf matcher for BattleUnitPassiveEffectOwnerPartyTeam. It checks presence only, so
    /// filtering on the team value stored in the component is left to whoever consumes the matched
    /// entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectOwnerPartyTeam {
        get {
            if (_matcherBattleUnitPassiveEffectOwnerPartyTeam == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectOwnerPartyTeam = matcher;
            }

            return _matcherBattleUnitPassiveEffectOwnerPartyTeam;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectOwnerWorldEid, built on first access and returned
    /// unchanged on later accesses.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectOwnerWorldEid {
        get {
            if (_matcherBattleUnitPassiveEffectOwnerWorldEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectOwnerWorldEid = matcher;
            }

            return _matcherBattleUnitPassiveEffectOwnerWorldEid;
        }
    }

    /// <summary>
    /// Matches entities with BattleUnitPassiveEffectPersevere. This is a different component index
    /// from BattleUnitPersevere further down, so the two matchers select different entity sets.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectPersevere {
        get {
            if (_matcherBattleUnitPassiveEffectPersevere == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectPersevere);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectPersevere = matcher;
            }

            return _matcherBattleUnitPassiveEffectPersevere;
        }
    }

    /// <summary>
    /// Single-index cached matcher for BattleUnitPassiveEffectPushDecrease. Its one index makes it
    /// valid input when merging matchers into a compound condition.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectPushDecrease {
        get {
            if (_matcherBattleUnitPassiveEffectPushDecrease == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectPushDecrease = matcher;
            }

            return _matcherBattleUnitPassiveEffectPushDecrease;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectStunDecrease, created once with component names attached
    /// so debugging output names the component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectStunDecrease {
        get {
            if (_matcherBattleUnitPassiveEffectStunDecrease == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectStunDecrease = matcher;
            }

            return _matcherBattleUnitPassiveEffectStunDecrease;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitPassiveEffectTargetType. An entity matches as long as the
    /// component is present, regardless of which target type it holds.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTargetType {
        get {
            if (_matcherBattleUnitPassiveEffectTargetType == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTargetType);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTargetType = matcher;
            }

            return _matcherBattleUnitPassiveEffectTargetType;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectTrigger. It is independent of the TriggerCount,
    /// TriggerTimer and TriggerUnitWorldEid matchers that follow, each of which tests only its own
    /// component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTrigger {
        get {
            if (_matcherBattleUnitPassiveEffectTrigger == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTrigger);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTrigger = matcher;
            }

            return _matcherBattleUnitPassiveEffectTrigger;
        }
    }

    /// <summary>
    /// Matches entities with BattleUnitPassiveEffectTriggerCount. Its paired Stash matcher below
    /// uses a different index, so one component can be present on an entity while the other is
    /// absent.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerCount {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerCount == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerCount = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerCount;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectTriggerCountStash, lazily built like the rest. Combining
    /// it with the TriggerCount matcher through AllOf would select only entities holding both
    /// components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerCountStash {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerCountStash == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerCountStash = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerCountStash;
        }
    }

    /// <summary>
    /// Cached single-component matcher for BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid,
    /// reused on every read after the first.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid;
        }
    }

    /// <summary>
    /// Matcher for the Stash variant of the HPBelowUnitWorldEid trigger component. It has its own
    /// cached field, so reading it never builds or returns the non-Stash matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash;
        }
    }

    /// <summary>
    /// Matches entities carrying BattleUnitPassiveEffectTriggerRelicSetData. The matcher tests only
    /// whether the component is present and not the data inside it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerRelicSetData {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerRelicSetData == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerRelicSetData = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerRelicSetData;
        }
    }

    /// <summary>
    /// Lazily created matcher for BattleUnitPassiveEffectTriggerTimer. A collector or group built
    /// from it follows entities that gain or lose this one component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerTimer {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerTimer == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerTimer = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerTimer;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPassiveEffectTriggerTimerStash, separate from the TriggerTimer
    /// matcher, so each pairs with its own cached instance.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerTimerStash {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerTimerStash == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerTimerStash = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerTimerStash;
        }
    }

    /// <summary>
    /// Cached AllOf matcher over BattleUnitPassiveEffectTriggerUnitWorldEid, named through
    /// BattleComponentsLookup.componentNames.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerUnitWorldEid {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerUnitWorldEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerUnitWorldEid = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerUnitWorldEid;
        }
    }

    /// <summary>
    /// Matcher for the Stash counterpart of TriggerUnitWorldEid. The last of the passive-effect
    /// trigger matchers, it follows the same build-once, reuse-after pattern.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPassiveEffectTriggerUnitWorldEidStash {
        get {
            if (_matcherBattleUnitPassiveEffectTriggerUnitWorldEidStash == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPassiveEffectTriggerUnitWorldEidStash = matcher;
            }

            return _matcherBattleUnitPassiveEffectTriggerUnitWorldEidStash;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitPersevere, an index distinct from the passive-effect
    /// Persevere component above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPersevere {
        get {
            if (_matcherBattleUnitPersevere == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPersevere);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPersevere = matcher;
            }

            return _matcherBattleUnitPersevere;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitPortalHP. It selects entities by the presence of the component,
    /// so entities holding it match even when the stored HP value is zero.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPortalHP {
        get {
            if (_matcherBattleUnitPortalHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPortalHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPortalHP = matcher;
            }

            return _matcherBattleUnitPortalHP;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPortalMaxHP. It is independent of PortalHP, so requiring both needs
    /// the two merged into one AllOf matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPortalMaxHP {
        get {
            if (_matcherBattleUnitPortalMaxHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPortalMaxHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPortalMaxHP = matcher;
            }

            return _matcherBattleUnitPortalMaxHP;
        }
    }

    /// <summary>
    /// Single-index cached matcher for BattleUnitPrevNormalAggroEid, built on first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPrevNormalAggroEid {
        get {
            if (_matcherBattleUnitPrevNormalAggroEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPrevNormalAggroEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPrevNormalAggroEid = matcher;
            }

            return _matcherBattleUnitPrevNormalAggroEid;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPropertyBoxArea, created lazily and returned as the same instance from
    /// then on.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertyBoxArea {
        get {
            if (_matcherBattleUnitPropertyBoxArea == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertyBoxArea);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertyBoxArea = matcher;
            }

            return _matcherBattleUnitPropertyBoxArea;
        }
    }

    /// <summary>
    /// Matches entities with BattleUnitPropertyPreAtkDelay. Like every property here, the concrete
    /// cast is done only once, when the cache is empty.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertyPreAtkDelay {
        get {
            if (_matcherBattleUnitPropertyPreAtkDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertyPreAtkDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertyPreAtkDelay = matcher;
            }

            return _matcherBattleUnitPropertyPreAtkDelay;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitPropertyPreSkillDelay, separate from the PropertySkillDelays
    /// matcher below.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertyPreSkillDelay {
        get {
            if (_matcherBattleUnitPropertyPreSkillDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertyPreSkillDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertyPreSkillDelay = matcher;
            }

            return _matcherBattleUnitPropertyPreSkillDelay;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPropertyRadius. It tests presence only, so an entity matches whatever
    /// radius value its component holds.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertyRadius {
        get {
            if (_matcherBattleUnitPropertyRadius == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertyRadius);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertyRadius = matcher;
            }

            return _matcherBattleUnitPropertyRadius;
        }
    }

    /// <summary>
    /// Lazily built single-component matcher for BattleUnitPropertySkillDelays, with readable
    /// component names attached.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertySkillDelays {
        get {
            if (_matcherBattleUnitPropertySkillDelays == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertySkillDelays);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertySkillDelays = matcher;
            }

            return _matcherBattleUnitPropertySkillDelays;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitPropertySpineInfo, cached in its own static field and reused after the
    /// first access.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPropertySpineInfo {
        get {
            if (_matcherBattleUnitPropertySpineInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPropertySpineInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPropertySpineInfo = matcher;
            }

            return _matcherBattleUnitPropertySpineInfo;
        }
    }

    /// <summary>
    /// Matches entities that have BattleUnitPuppetAccumAtkCount. A count of zero still counts as
    /// present, since only the component's existence is tested.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitPuppetAccumAtkCount {
        get {
            if (_matcherBattleUnitPuppetAccumAtkCount == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitPuppetAccumAtkCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitPuppetAccumAtkCount = matcher;
            }

            return _matcherBattleUnitPuppetAccumAtkCount;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitRetreat, built on demand with a single AllOf index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitRetreat {
        get {
            if (_matcherBattleUnitRetreat == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitRetreat);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitRetreat = matcher;
            }

            return _matcherBattleUnitRetreat;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitReturnJumpPosition, following the same lazy null-check-then-store
    /// sequence.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitReturnJumpPosition {
        get {
            if (_matcherBattleUnitReturnJumpPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitReturnJumpPosition);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitReturnJumpPosition = matcher;
            }

            return _matcherBattleUnitReturnJumpPosition;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitSHI_YANNormalAttackDeliver. The RemovedListener matcher
    /// below uses another index, so each selects its own set of entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSHI_YANNormalAttackDeliver {
        get {
            if (_matcherBattleUnitSHI_YANNormalAttackDeliver == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSHI_YANNormalAttackDeliver = matcher;
            }

            return _matcherBattleUnitSHI_YANNormalAttackDeliver;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitSHI_YANNormalAttackDeliverRemovedListener. An entity matches
    /// only if it has this listener component, independently of the deliver component itself.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSHI_YANNormalAttackDeliverRemovedListener {
        get {
            if (_matcherBattleUnitSHI_YANNormalAttackDeliverRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSHI_YANNormalAttackDeliverRemovedListener = matcher;
            }

            return _matcherBattleUnitSHI_YANNormalAttackDeliverRemovedListener;
        }
    }

    /// <summary>
    /// Single-index matcher for BattleUnitScarecrowType. It does not distinguish between type
    /// values and only tests that the component is present.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitScarecrowType {
        get {
            if (_matcherBattleUnitScarecrowType == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitScarecrowType);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitScarecrowType = matcher;
            }

            return _matcherBattleUnitScarecrowType;
        }
    }

    /// <summary>
    /// Lazily created matcher for BattleUnitSelectedGDAI, reused after its first construction.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSelectedGDAI {
        get {
            if (_matcherBattleUnitSelectedGDAI == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSelectedGDAI);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSelectedGDAI = matcher;
            }

            return _matcherBattleUnitSelectedGDAI;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitShieldEIDs. It is separate from its Listener matcher that follows, and
    /// combining the two through AllOf would select entities that hold both.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldEIDs {
        get {
            if (_matcherBattleUnitShieldEIDs == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldEIDs);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldEIDs = matcher;
            }

            return _matcherBattleUnitShieldEIDs;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitShieldEIDsListener, matching on the listener component alone.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldEIDsListener {
        get {
            if (_matcherBattleUnitShieldEIDsListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldEIDsListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldEIDsListener = matcher;
            }

            return _matcherBattleUnitShieldEIDsListener;
        }
    }

    /// <summary>
    /// Matches entities with BattleUnitShieldTotalCurHP. A stored value of zero still matches,
    /// because the matcher tests component presence and not the value.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldTotalCurHP {
        get {
            if (_matcherBattleUnitShieldTotalCurHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldTotalCurHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldTotalCurHP = matcher;
            }

            return _matcherBattleUnitShieldTotalCurHP;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitShieldTotalCurHPListener, built once and returned unchanged
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldTotalCurHPListener {
        get {
            if (_matcherBattleUnitShieldTotalCurHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldTotalCurHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldTotalCurHPListener = matcher;
            }

            return _matcherBattleUnitShieldTotalCurHPListener;
        }
    }

    /// <summary>
    /// Cached single-component matcher for BattleUnitShieldTotalMaxHP, independent of the CurHP
    /// matchers above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldTotalMaxHP {
        get {
            if (_matcherBattleUnitShieldTotalMaxHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldTotalMaxHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldTotalMaxHP = matcher;
            }

            return _matcherBattleUnitShieldTotalMaxHP;
        }
    }

    /// <summary>
    /// Matcher for BattleUnitShieldTotalMaxHPListener, following the same build, name, store and
    /// return steps.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitShieldTotalMaxHPListener {
        get {
            if (_matcherBattleUnitShieldTotalMaxHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitShieldTotalMaxHPListener = matcher;
            }

            return _matcherBattleUnitShieldTotalMaxHPListener;
        }
    }

    /// <summary>
    /// Matches entities that hold BattleUnitSkillAttackForbidden. Since the matcher tests presence
    /// only, adding or removing the component is what changes whether an entity is selected.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSkillAttackForbidden {
        get {
            if (_matcherBattleUnitSkillAttackForbidden == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSkillAttackForbidden);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSkillAttackForbidden = matcher;
            }

            return _matcherBattleUnitSkillAttackForbidden;
        }
    }

    /// <summary>
    /// Lazily built, cached matcher for BattleUnitSkillCooltimeBonus, returned as the same instance
    /// on every read after the first.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSkillCooltimeBonus {
        get {
            if (_matcherBattleUnitSkillCooltimeBonus == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSkillCooltimeBonus);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSkillCooltimeBonus = matcher;
            }

            return _matcherBattleUnitSkillCooltimeBonus;
        }
    }
}
