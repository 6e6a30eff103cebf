/*
 * Hands out one cached matcher per battle-context component index, and wraps the Entitas helpers
 * that combine such matchers into compound queries and collector triggers. Each property reads its
 * own static field. On the first read it builds an AllOf matcher over one fixed index, attaches
 * BattleComponentsLookup.componentNames, stores the matcher and returns it, and later reads return
 * that stored object. The single-index matchers are the building blocks that AllOf, AnyOf and
 * Added take as arguments. Nothing here verifies a hard-coded index against
 * BattleComponentsLookup.
 */
using Entitas;

public sealed partial class BattleMatcher {

    /// <summary>
    /// Combines component indices into one matcher that requires every listed index. The work is
    /// passed straight to Entitas. Duplicates, ordering and an empty list are handled there, not
    /// here.
    /// </summary>
    public static IAllOfMatcher<BattleEntity> AllOf(params int[] indices) {
        // The index overload attaches no componentNames. AllOf(36, 38) therefore selects entities
        // that have both BattleAttackCharm and BattleAttackCurse, but it describes itself with the
        // bare numbers 36 and 38 rather than names.
        return Matcher<BattleEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the cached properties below, into one that requires all
    /// of their indices. Each cached matcher is reused as an argument rather than rebuilt.
    /// </summary>
    public static IAllOfMatcher<BattleEntity> AllOf(params IMatcher<BattleEntity>[] matchers) {
        // Entitas takes exactly one index from each argument and throws a MatcherException if an
        // argument holds any other count, so a compound matcher cannot be passed back in here. It
        // also copies componentNames from the arguments, which is why every cached property below
        // sets them. AllOf(Acceleration, AirborneAccel) merges indices 0 and 1 and prints with
        // their names.
        return Matcher<BattleEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a matcher that requires at least one of the given component indices. It returns the
    /// any-of interface so callers can chain further conditions onto it.
    /// </summary>
    public static IAnyOfMatcher<BattleEntity> AnyOf(params int[] indices) {
        // Like the index overload of AllOf, this attaches no componentNames. AnyOf(0, 1) matches
        // entities with index 0, index 1 or both, and it prints numbers.
        return Matcher<BattleEntity>.AnyOf(indices);
    }

    /// <summary>
    /// The any-of form over existing matchers. Passing the cached single-component properties
    /// gives, for example, entities that have either BattleAttackCharm (36) or BattleAttackCurse
    /// (38).
    /// </summary>
    public static IAnyOfMatcher<BattleEntity> AnyOf(params IMatcher<BattleEntity>[] matchers) {
        // Each argument must hold exactly one index, as in the matcher form of AllOf. A matcher
        // already built by AllOf over two indices makes Entitas throw here.
        return Matcher<BattleEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// The collector trigger for entities that get the matcher's components (Added only).
    /// </summary>
    public static TriggerOnEvent<BattleEntity> Added(IMatcher<BattleEntity> matcher) {
        // The trigger pairs the matcher with the Added group event only, so an entity leaving the
        // group is not collected through it. Added(BattleAttackCurse), for example, gives a
        // trigger on index 38.
        return matcher.Added();
    }

    /// <summary>
    /// Holds the Acceleration matcher once built. It stays null until the first read, and every
    /// later read returns the same instance. Code that compares matchers or uses them as keys can
    /// rely on getting that one object back.
    /// </summary>
    static IMatcher<BattleEntity> _matcherAcceleration;

    /// <summary>
    /// Selects entities that have component index 0. Because it is built with AllOf on a single
    /// index, it matches exactly the entities carrying that one component, and extra components on
    /// an entity do not stop the match.
    /// </summary>
    public static IMatcher<BattleEntity> Acceleration {
        get {
            // The null check is the only guard on construction. Nothing here resets the field, so
            // once built the matcher lives for the rest of the program. Changes to componentNames
            // made after that point are not picked up again.
            if (_matcherAcceleration == null) {
                // The cast to the concrete Matcher type is needed because componentNames is set on
                // the class, not through IMatcher. Setting it only changes how the matcher prints
                // and describes itself, not which entities it selects.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(0);
                // componentNames is assigned before the matcher is stored in the cache field. Any
                // caller that reads the cached matcher therefore already sees the names. If the
                // order were swapped, a caller could briefly get a matcher whose descriptions show
                // bare indices.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherAcceleration = matcher;
            }

            // After the first read the block above is skipped, so each later call costs one null
            // check. The reference is handed out as IMatcher, so callers cannot reach
            // componentNames without casting back to the concrete type.
            return _matcherAcceleration;
        }
    }

    /// <summary>
    /// Like every cache field here it is static. One matcher object therefore serves every battle
    /// context in the process rather than belonging to any one of them.
    /// </summary>
    static IMatcher<BattleEntity> _matcherAirborneAccel;

    /// <summary>
    /// Index 1 directly follows Acceleration's 0. AnyOf(Acceleration, AirborneAccel) selects
    /// entities holding either of the two.
    /// </summary>
    public static IMatcher<BattleEntity> AirborneAccel {
        get {
            if (_matcherAirborneAccel == null) {
                // The cast always succeeds, because Entitas's AllOf creates a
                // Matcher<BattleEntity> and only returns it under the interface type.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(1);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherAirborneAccel = matcher;
            }

            // Besides being reference-equal across reads, the returned matcher also equals any
            // other matcher built as AllOf(1), because Entitas compares matchers by their index
            // arrays. componentNames plays no part in that equality.
            return _matcherAirborneAccel;
        }
    }

    /// <summary>
    /// Backs the index-2 matcher. It starts null and is set once, inside the getter below.
    /// </summary>
    static IMatcher<BattleEntity> _matcherBattleActiveSkillAccumHP;

    public static IMatcher<BattleEntity> BattleActiveSkillAccumHP {
        get {
            if (_matcherBattleActiveSkillAccumHP == null) {
                // Example: AllOf(BattleActiveSkillAccumHP, BattleActiveSkillAnyAccumHPListener)
                // merges indices 2 and 551, so an entity must carry both components to match.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(2);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAccumHP = matcher;
            }

            // Once the getter has run, this never yields null, because the field is only ever
            // assigned a freshly built matcher.
            return _matcherBattleActiveSkillAccumHP;
        }
    }

    /// <summary>
    /// Caches the matcher for the first listener index. Listener caches follow the same one-time,
    /// static pattern as the data ones.
    /// </summary>
    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyAccumHPListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyAccumHPListener {
        get {
            if (_matcherBattleActiveSkillAnyAccumHPListener == null) {
                // Listener matchers use indices from 551 upward, not the low range used by the
                // components they listen to. This one is 551 while the BattleActiveSkillAccumHP
                // component itself is 2. A listener matcher and its data matcher therefore never
                // share an index, and neither can be derived from the other by an offset.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(551);
                // When this matcher is printed, the name shown for it is taken from position 551
                // of componentNames, so that array has to reach that far.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyAccumHPListener = matcher;
            }

            return _matcherBattleActiveSkillAnyAccumHPListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyAuraListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyAuraListener {
        get {
            if (_matcherBattleActiveSkillAnyAuraListener == null) {
                // Against the same-named data component, the gap here is 552 − 3 = 549, matching
                // the AccumHP pair at 551 − 2.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(552);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyAuraListener = matcher;
            }

            return _matcherBattleActiveSkillAnyAuraListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyBuffDebuffInstListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyBuffDebuffInstListener {
        get {
            if (_matcherBattleActiveSkillAnyBuffDebuffInstListener == null) {
                // Against BattleActiveSkillBuffDebuffInst at 5 the gap is 553 − 5 = 548, one less
                // than before. The listener numbers run on without a break, while the data side
                // passes over Bonus at 4.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(553);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyBuffDebuffInstListener = matcher;
            }

            return _matcherBattleActiveSkillAnyBuffDebuffInstListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgAccListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDmgAccListener {
        get {
            if (_matcherBattleActiveSkillAnyDmgAccListener == null) {
                // Against BattleActiveSkillDmgAcc at 9 the gap becomes 554 − 9 = 545, since the
                // data side passes over CarawayAura, Cooltime and CurrentID at 6 to 8.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(554);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDmgAccListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDmgAccListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgImmuneListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDmgImmuneListener {
        get {
            if (_matcherBattleActiveSkillAnyDmgImmuneListener == null) {
                // 555 − 10 = 545, the same gap as for DmgAcc. Data indices 9 to 12 and listener
                // indices 554 to 557 both advance by one per name.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(555);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDmgImmuneListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDmgImmuneListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgRestoreListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDmgRestoreListener {
        get {
            if (_matcherBattleActiveSkillAnyDmgRestoreListener == null) {
                // Pairs by name with BattleActiveSkillDmgRestore at 11, and the gap stays 545.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(556);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDmgRestoreListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDmgRestoreListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotDamageListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotDamageListener {
        get {
            if (_matcherBattleActiveSkillAnyDotDamageListener == null) {
                // 557 is the last listener with gap 545, against BattleActiveSkillDotDamage at 12.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(557);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotDamageListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotDamageListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotHealListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotHealListener {
        get {
            if (_matcherBattleActiveSkillAnyDotHealListener == null) {
                // 558 − 14 = 544 against BattleActiveSkillDotHeal.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(558);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotHealListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotHealListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBleedListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotRemoveBleedListener {
        get {
            if (_matcherBattleActiveSkillAnyDotRemoveBleedListener == null) {
                // Against BattleActiveSkillDotRemoveBleed at 15 the gap remains 544.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(559);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotRemoveBleedListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotRemoveBleedListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBuffListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotRemoveBuffListener {
        get {
            if (_matcherBattleActiveSkillAnyDotRemoveBuffListener == null) {
                // Against BattleActiveSkillDotRemoveBuff at 16 the gap stays 560 − 16 = 544.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(560);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotRemoveBuffListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotRemoveBuffListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBurnListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotRemoveBurnListener {
        get {
            if (_matcherBattleActiveSkillAnyDotRemoveBurnListener == null) {
                // 561 − 17 = 544 against BattleActiveSkillDotRemoveBurn.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(561);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotRemoveBurnListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotRemoveBurnListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveDebuffListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotRemoveDebuffListener {
        get {
            if (_matcherBattleActiveSkillAnyDotRemoveDebuffListener == null) {
                // Against BattleActiveSkillDotRemoveDebuff at 18 the gap is still 544.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(562);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotRemoveDebuffListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotRemoveDebuffListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemovePoisonListener;

    public static IMatcher<BattleEntity> BattleActiveSkillAnyDotRemovePoisonListener {
        get {
            if (_matcherBattleActiveSkillAnyDotRemovePoisonListener == null) {
                // 563 closes the active-skill listeners. The next listener index, 564, starts the
                // BattleAny names.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(563);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAnyDotRemovePoisonListener = matcher;
            }

            return _matcherBattleActiveSkillAnyDotRemovePoisonListener;
        }
    }

    /// <summary>
    /// Backs the index-3 matcher, the second of the active-skill data components.
    /// </summary>
    static IMatcher<BattleEntity> _matcherBattleActiveSkillAura;

    public static IMatcher<BattleEntity> BattleActiveSkillAura {
        get {
            if (_matcherBattleActiveSkillAura == null) {
                // Continues the low data range at 3. The active-skill data components occupy 2 to
                // 24 in the order they are listed, except where they are split by the listeners at
                // 551 and above.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(3);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillAura = matcher;
            }

            return _matcherBattleActiveSkillAura;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillBonus;

    public static IMatcher<BattleEntity> BattleActiveSkillBonus {
        get {
            if (_matcherBattleActiveSkillBonus == null) {
                // Index 4 sits between Aura at 3 and BuffDebuffInst at 5, so here name order and
                // index order agree.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(4);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillBonus = matcher;
            }

            return _matcherBattleActiveSkillBonus;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillBuffDebuffInst;

    public static IMatcher<BattleEntity> BattleActiveSkillBuffDebuffInst {
        get {
            if (_matcherBattleActiveSkillBuffDebuffInst == null) {
                // An entity carrying BattleActiveSkillBuffDebuffInst alone does not match
                // BattleActiveSkillAnyBuffDebuffInstListener, because the two are distinct
                // components at 5 and 553.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(5);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillBuffDebuffInst = matcher;
            }

            return _matcherBattleActiveSkillBuffDebuffInst;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillCarawayAura;

    public static IMatcher<BattleEntity> BattleActiveSkillCarawayAura {
        get {
            if (_matcherBattleActiveSkillCarawayAura == null) {
                // CarawayAura at 6 is a separate component from Aura at 3. A query that wants
                // either must combine them, for example AnyOf(BattleActiveSkillAura,
                // BattleActiveSkillCarawayAura) over indices 3 and 6.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(6);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillCarawayAura = matcher;
            }

            return _matcherBattleActiveSkillCarawayAura;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillCooltime;

    public static IMatcher<BattleEntity> BattleActiveSkillCooltime {
        get {
            if (_matcherBattleActiveSkillCooltime == null) {
                // Index 7. AllOf(BattleActiveSkillCooltime, BattleActiveSkillCurrentID) requires
                // both 7 and 8 on one entity.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(7);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillCooltime = matcher;
            }

            return _matcherBattleActiveSkillCooltime;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillCurrentID;

    public static IMatcher<BattleEntity> BattleActiveSkillCurrentID {
        get {
            if (_matcherBattleActiveSkillCurrentID == null) {
                // Index 8, the last of the three data components between BuffDebuffInst and
                // DmgAcc.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(8);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillCurrentID = matcher;
            }

            return _matcherBattleActiveSkillCurrentID;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDmgAcc;

    public static IMatcher<BattleEntity> BattleActiveSkillDmgAcc {
        get {
            if (_matcherBattleActiveSkillDmgAcc == null) {
                // Index 9. AllOf(BattleActiveSkillDmgAcc, BattleActiveSkillDmgImmune) would
                // require both 9 and 10 on the same entity.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(9);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDmgAcc = matcher;
            }

            return _matcherBattleActiveSkillDmgAcc;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDmgImmune;

    public static IMatcher<BattleEntity> BattleActiveSkillDmgImmune {
        get {
            if (_matcherBattleActiveSkillDmgImmune == null) {
                // Example chain:
                // BattleMatcher.AllOf(BattleActiveSkillDmgImmune).NoneOf(BattleActiveSkillPermanent)
                // selects entities with index 10 but without 23. NoneOf, like AllOf, takes
                // single-index matchers.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(10);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDmgImmune = matcher;
            }

            return _matcherBattleActiveSkillDmgImmune;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDmgRestore;

    public static IMatcher<BattleEntity> BattleActiveSkillDmgRestore {
        get {
            if (_matcherBattleActiveSkillDmgRestore == null) {
                // Index 11, paired by name with listener 556.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(11);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDmgRestore = matcher;
            }

            return _matcherBattleActiveSkillDmgRestore;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotDamage;

    public static IMatcher<BattleEntity> BattleActiveSkillDotDamage {
        get {
            if (_matcherBattleActiveSkillDotDamage == null) {
                // DotDamage at 12 and DotHeal at 14 are not adjacent, because DotDuration takes 13
                // between them.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(12);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotDamage = matcher;
            }

            return _matcherBattleActiveSkillDotDamage;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotDuration;

    public static IMatcher<BattleEntity> BattleActiveSkillDotDuration {
        get {
            if (_matcherBattleActiveSkillDotDuration == null) {
                // Index 13 is the only index from 12 to 19 whose name appears in none of the
                // listener properties 557 to 563. That is why the listener gap drops from 545 to
                // 544 after it.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(13);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotDuration = matcher;
            }

            return _matcherBattleActiveSkillDotDuration;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotHeal;

    public static IMatcher<BattleEntity> BattleActiveSkillDotHeal {
        get {
            if (_matcherBattleActiveSkillDotHeal == null) {
                // AnyOf(BattleActiveSkillDotDamage, BattleActiveSkillDotHeal) covers 12 and 14 but
                // not 13. DotDuration must be listed on its own if it is wanted.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(14);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotHeal = matcher;
            }

            return _matcherBattleActiveSkillDotHeal;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBleed;

    public static IMatcher<BattleEntity> BattleActiveSkillDotRemoveBleed {
        get {
            if (_matcherBattleActiveSkillDotRemoveBleed == null) {
                // Indices 15 to 19 hold the five DotRemove components in name order, matching
                // listeners 559 to 563 one for one.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(15);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotRemoveBleed = matcher;
            }

            return _matcherBattleActiveSkillDotRemoveBleed;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBuff;

    public static IMatcher<BattleEntity> BattleActiveSkillDotRemoveBuff {
        get {
            if (_matcherBattleActiveSkillDotRemoveBuff == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(16);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotRemoveBuff = matcher;
            }

            return _matcherBattleActiveSkillDotRemoveBuff;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBurn;

    public static IMatcher<BattleEntity> BattleActiveSkillDotRemoveBurn {
        get {
            if (_matcherBattleActiveSkillDotRemoveBurn == null) {
                // Index 17, the middle of the five DotRemove indices.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(17);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotRemoveBurn = matcher;
            }

            return _matcherBattleActiveSkillDotRemoveBurn;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveDebuff;

    public static IMatcher<BattleEntity> BattleActiveSkillDotRemoveDebuff {
        get {
            if (_matcherBattleActiveSkillDotRemoveDebuff == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(18);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotRemoveDebuff = matcher;
            }

            return _matcherBattleActiveSkillDotRemoveDebuff;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemovePoison;

    public static IMatcher<BattleEntity> BattleActiveSkillDotRemovePoison {
        get {
            if (_matcherBattleActiveSkillDotRemovePoison == null) {
                // Index 19 ends the DotRemove run, and the effect components continue at 20.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(19);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillDotRemovePoison = matcher;
            }

            return _matcherBattleActiveSkillDotRemovePoison;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillEffectInst;

    public static IMatcher<BattleEntity> BattleActiveSkillEffectInst {
        get {
            if (_matcherBattleActiveSkillEffectInst == null) {
                // EffectInst at 20 and EffectOverride at 21 are separate indices, so an AllOf over
                // one does not imply the other.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(20);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillEffectInst = matcher;
            }

            return _matcherBattleActiveSkillEffectInst;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillEffectOverride;

    public static IMatcher<BattleEntity> BattleActiveSkillEffectOverride {
        get {
            if (_matcherBattleActiveSkillEffectOverride == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(21);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillEffectOverride = matcher;
            }

            return _matcherBattleActiveSkillEffectOverride;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillIsGoodEffect;

    public static IMatcher<BattleEntity> BattleActiveSkillIsGoodEffect {
        get {
            if (_matcherBattleActiveSkillIsGoodEffect == null) {
                // IsGoodEffect at 22 is a component like the rest. As a matcher it only tests
                // presence, so any value the component carries plays no part in selection.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(22);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillIsGoodEffect = matcher;
            }

            return _matcherBattleActiveSkillIsGoodEffect;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillPermanent;

    public static IMatcher<BattleEntity> BattleActiveSkillPermanent {
        get {
            if (_matcherBattleActiveSkillPermanent == null) {
                // Index 23, between IsGoodEffect at 22 and Triggered at 24.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(23);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillPermanent = matcher;
            }

            return _matcherBattleActiveSkillPermanent;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleActiveSkillTriggered;

    public static IMatcher<BattleEntity> BattleActiveSkillTriggered {
        get {
            if (_matcherBattleActiveSkillTriggered == null) {
                // Index 24 ends the active-skill data components. The next data index, 25, belongs
                // to BattleArealEffect.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(24);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleActiveSkillTriggered = matcher;
            }

            return _matcherBattleActiveSkillTriggered;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAnyAssetListener;

    public static IMatcher<BattleEntity> BattleAnyAssetListener {
        get {
            if (_matcherBattleAnyAssetListener == null) {
                // Index 564 continues the listener block after 563. Listener indices run 551 to
                // 568 in this file, and the data components below stay under 551.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(564);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAnyAssetListener = matcher;
            }

            return _matcherBattleAnyAssetListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAnyPenetrationAttackListener;

    public static IMatcher<BattleEntity> BattleAnyPenetrationAttackListener {
        get {
            if (_matcherBattleAnyPenetrationAttackListener == null) {
                // 565 belongs to BattleAnyPenetrationAttackListener. The BattleAny listeners 564
                // to 568 follow name order, just as the active-skill listeners do.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(565);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAnyPenetrationAttackListener = matcher;
            }

            return _matcherBattleAnyPenetrationAttackListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAnyProtectorInstListener;

    public static IMatcher<BattleEntity> BattleAnyProtectorInstListener {
        get {
            if (_matcherBattleAnyProtectorInstListener == null) {
                // Index 566. AllOf(BattleAnyProtectorInstListener, BattleAsset) would merge 566
                // and 27 into one all-of query across the two ranges.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(566);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAnyProtectorInstListener = matcher;
            }

            return _matcherBattleAnyProtectorInstListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAnySplashAttackListener;

    public static IMatcher<BattleEntity> BattleAnySplashAttackListener {
        get {
            if (_matcherBattleAnySplashAttackListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(567);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAnySplashAttackListener = matcher;
            }

            return _matcherBattleAnySplashAttackListener;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAnyTimerInciEsncEnemySpawnListGenListener;

    public static IMatcher<BattleEntity> BattleAnyTimerInciEsncEnemySpawnListGenListener {
        get {
            if (_matcherBattleAnyTimerInciEsncEnemySpawnListGenListener == null) {
                // The last listener index used here is 568. Any further listener matcher must take
                // the index its component was given in BattleComponentsLookup, not just the next
                // free number.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(568);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAnyTimerInciEsncEnemySpawnListGenListener = matcher;
            }

            return _matcherBattleAnyTimerInciEsncEnemySpawnListGenListener;
        }
    }

    /// <summary>
    /// Backs the first data index after the active-skill block. From here the data indices climb
    /// again from 25.
    /// </summary>
    static IMatcher<BattleEntity> _matcherBattleArealEffect;

    public static IMatcher<BattleEntity> BattleArealEffect {
        get {
            if (_matcherBattleArealEffect == null) {
                // 25 resumes the data range below 551, while the listener properties listed above
                // it all use 551 and higher. Property position therefore says nothing about index
                // size.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(25);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleArealEffect = matcher;
            }

            return _matcherBattleArealEffect;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleArenaBazaar;

    public static IMatcher<BattleEntity> BattleArenaBazaar {
        get {
            if (_matcherBattleArenaBazaar == null) {
                // ArenaBazaar at 26 sits between ArealEffect at 25 and BattleAsset at 27, again in
                // name order.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(26);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleArenaBazaar = matcher;
            }

            return _matcherBattleArenaBazaar;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAsset;

    public static IMatcher<BattleEntity> BattleAsset {
        get {
            if (_matcherBattleAsset == null) {
                // BattleAsset at 27 pairs by name with BattleAnyAssetListener at 564. The gap, 564
                // − 27 = 537, differs from every active-skill pair.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(27);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAsset = matcher;
            }

            return _matcherBattleAsset;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackActionID;

    public static IMatcher<BattleEntity> BattleAttackActionID {
        get {
            if (_matcherBattleAttackActionID == null) {
                // BattleAttackActionID is 29, one above BattleAttackAttenuation at 28, even though
                // it is listed before it. The order of properties in this file does not define the
                // indices.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(29);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackActionID = matcher;
            }

            return _matcherBattleAttackActionID;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackAirborne;

    public static IMatcher<BattleEntity> BattleAttackAirborne {
        get {
            if (_matcherBattleAttackAirborne == null) {
                // From 30 to 38 the indices again follow name order, one per property.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(30);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackAirborne = matcher;
            }

            return _matcherBattleAttackAirborne;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackAlwaysCritical;

    public static IMatcher<BattleEntity> BattleAttackAlwaysCritical {
        get {
            if (_matcherBattleAttackAlwaysCritical == null) {
                // Index 31. Added(BattleAttackAlwaysCritical) gives a collector trigger that fires
                // when an entity enters the group for index 31.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(31);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackAlwaysCritical = matcher;
            }

            return _matcherBattleAttackAlwaysCritical;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackAttenuation;

    public static IMatcher<BattleEntity> BattleAttackAttenuation {
        get {
            if (_matcherBattleAttackAttenuation == null) {
                // The index here is 28 while the neighbouring attack matchers use 29 to 38, so
                // properties appear in name order but indices do not. Each property must keep the
                // exact index its component holds in BattleComponentsLookup. Copying a nearby
                // number when adding or renaming a matcher makes it silently select a different
                // component.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(28);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackAttenuation = matcher;
            }

            return _matcherBattleAttackAttenuation;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackBanish;

    public static IMatcher<BattleEntity> BattleAttackBanish {
        get {
            if (_matcherBattleAttackBanish == null) {
                // Banish at 32 follows AlwaysCritical at 31. The 28 given to Attenuation is the
                // only break in this run.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(32);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackBanish = matcher;
            }

            return _matcherBattleAttackBanish;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackBuffData;

    public static IMatcher<BattleEntity> BattleAttackBuffData {
        get {
            if (_matcherBattleAttackBuffData == null) {
                // BuffData at 33 and BuffDataLink at 34 are distinct components.
                // AllOf(BattleAttackBuffData) does not require the link, and an AllOf over both
                // would merge 33 and 34.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(33);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackBuffData = matcher;
            }

            return _matcherBattleAttackBuffData;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackBuffDataLink;

    public static IMatcher<BattleEntity> BattleAttackBuffDataLink {
        get {
            if (_matcherBattleAttackBuffDataLink == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(34);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackBuffDataLink = matcher;
            }

            return _matcherBattleAttackBuffDataLink;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackCancellable;

    public static IMatcher<BattleEntity> BattleAttackCancellable {
        get {
            if (_matcherBattleAttackCancellable == null) {
                // Index 35, between BuffDataLink at 34 and Charm at 36.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(35);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCancellable = matcher;
            }

            return _matcherBattleAttackCancellable;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackCharm;

    public static IMatcher<BattleEntity> BattleAttackCharm {
        get {
            if (_matcherBattleAttackCharm == null) {
                // Index 36. AllOf(BattleAttackCharm).NoneOf(BattleAttackCurse) selects entities
                // carrying 36 and lacking 38.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(36);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCharm = matcher;
            }

            return _matcherBattleAttackCharm;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackCooltimeReset;

    public static IMatcher<BattleEntity> BattleAttackCooltimeReset {
        get {
            if (_matcherBattleAttackCooltimeReset == null) {
                // CooltimeReset at 37 sits between Charm at 36 and Curse at 38.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(37);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCooltimeReset = matcher;
            }

            return _matcherBattleAttackCooltimeReset;
        }
    }

    static IMatcher<BattleEntity> _matcherBattleAttackCurse;

    public static IMatcher<BattleEntity> BattleAttackCurse {
        get {
            if (_matcherBattleAttackCurse == null) {
                // Every property follows the same pattern: a lazy single-index AllOf, its
                // componentNames attached, and the result cached. A new matcher should copy that
                // pattern so it behaves the same way in combined queries and in printed output.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(38);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCurse = matcher;
            }

            // Index 38 is the highest data index given to any property here. A combined matcher
            // may freely mix it with listener indices, since Entitas treats all indices alike.
            return _matcherBattleAttackCurse;
        }
    }
}
