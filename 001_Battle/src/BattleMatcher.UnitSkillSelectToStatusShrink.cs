/*
 * Supplies cached Entitas matchers, each matching any BattleEntity that has one particular battle
 * component. Every getter follows the same path. On the first read it calls Matcher.AllOf with the
 * index from BattleComponentsLookup, casts the result to the concrete Matcher<BattleEntity>,
 * attaches the shared componentNames table and stores it in its static field. Later reads skip
 * construction and return that same stored instance. Each getter has its own field and reads no
 * other getter, so they can be read in any order.
 */
using Entitas;

public sealed partial class BattleMatcher {

    /// <summary>
    /// Matches every BattleEntity that holds the BattleUnitSkillSelectTypeIDs component, whatever
    /// other components it has. This getter builds the matcher once and never replaces it
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSkillSelectTypeIDs {
        get {
            // This null check is the only guard. The first read finds the field empty and builds
            // the matcher; every later read finds it set and goes straight to the return.
            if (_matcherBattleUnitSkillSelectTypeIDs == null) {
                // AllOf is declared to return an interface, so the cast to the concrete
                // Matcher<BattleEntity> is what exposes componentNames for the next line. With a
                // single index, the matcher accepts an entity exactly when that one component is
                // present.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSkillSelectTypeIDs);
                // Entitas uses componentNames when it prints a matcher. With it, logs and debugger
                // views show component names such as BattleUnitSkillSelectTypeIDs instead of bare
                // integer indices.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The field is written only after the name table is attached, so the instance
                // returned on later reads already carries the names.
                _matcherBattleUnitSkillSelectTypeIDs = matcher;
            }

            // Returns the same reference on every read after the first: two reads of
            // BattleUnitSkillSelectTypeIDs give objects that compare equal by reference. Holding
            // on to the result is therefore the same as reading the property again.
            return _matcherBattleUnitSkillSelectTypeIDs;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitSkillSpeedRate. The matcher keeps the index that
    /// BattleComponentsLookup.BattleUnitSkillSpeedRate had at first access and does not look it up
    /// again.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSkillSpeedRate {
        get {
            if (_matcherBattleUnitSkillSpeedRate == null) {
                // The cast succeeds because Entitas's AllOf constructs a Matcher<BattleEntity> and
                // hands it back through the interface type.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSkillSpeedRate);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSkillSpeedRate = matcher;
            }

            return _matcherBattleUnitSkillSpeedRate;
        }
    }

    /// <summary>
    /// Matches on BattleUnitSkillSpeedRateListener alone. An entity that has
    /// BattleUnitSkillSpeedRate but not this component is not matched, since AllOf covers only the
    /// one index given.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSkillSpeedRateListener {
        get {
            if (_matcherBattleUnitSkillSpeedRateListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSkillSpeedRateListener);
                // Without this assignment the matcher would still select the same entities; only
                // its printed form would fall back to numeric indices.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSkillSpeedRateListener = matcher;
            }

            return _matcherBattleUnitSkillSpeedRateListener;
        }
    }

    /// <summary>
    /// Matches entities carrying BattleUnitSleepAccumAtkCount. Only the component's presence
    /// decides a match; any value stored in it plays no part.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSleepAccumAtkCount {
        get {
            if (_matcherBattleUnitSleepAccumAtkCount == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSleepAccumAtkCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSleepAccumAtkCount = matcher;
            }

            return _matcherBattleUnitSleepAccumAtkCount;
        }
    }

    /// <summary>
    /// Reading BattleUnitSoundInfo builds nothing for the neighbouring getters. Construction cost
    /// is paid per component, and only for components whose matcher is actually read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSoundInfo {
        get {
            // Worked case: the first read finds _matcherBattleUnitSoundInfo null, builds AllOf
            // with the BattleUnitSoundInfo index, stores it and returns it. A second read sees a
            // non-null field and returns at once.
            if (_matcherBattleUnitSoundInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSoundInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSoundInfo = matcher;
            }

            return _matcherBattleUnitSoundInfo;
        }
    }

    /// <summary>
    /// Selects entities that own BattleUnitSpawnGroupIndex. Whatever index value the component
    /// holds is ignored by the matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSpawnGroupIndex {
        get {
            if (_matcherBattleUnitSpawnGroupIndex == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSpawnGroupIndex);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // After this store, no shown code resets the field to null, so it is filled at
                // most once.
                _matcherBattleUnitSpawnGroupIndex = matcher;
            }

            return _matcherBattleUnitSpawnGroupIndex;
        }
    }

    /// <summary>
    /// Presence of BattleUnitSpawnList decides a match; what the component contains, including an
    /// empty list, does not.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSpawnList {
        get {
            if (_matcherBattleUnitSpawnList == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSpawnList);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSpawnList = matcher;
            }

            return _matcherBattleUnitSpawnList;
        }
    }

    /// <summary>
    /// Matches entities with BattleUnitSpawnedCount, whatever value it carries. Ordinal order
    /// places it after BattleUnitSpawnList and before BattleUnitSpawner, which is how these getters
    /// are arranged.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSpawnedCount {
        get {
            if (_matcherBattleUnitSpawnedCount == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSpawnedCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSpawnedCount = matcher;
            }

            return _matcherBattleUnitSpawnedCount;
        }
    }

    /// <summary>
    /// BattleUnitSpawner and BattleUnitSpawnerSpeedBoost are separate component indices. This
    /// matcher does not pick up entities that carry only the speed-boost component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSpawner {
        get {
            if (_matcherBattleUnitSpawner == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSpawner);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSpawner = matcher;
            }

            return _matcherBattleUnitSpawner;
        }
    }

    /// <summary>
    /// Matches only BattleUnitSpawnerSpeedBoost. To require both it and BattleUnitSpawner on one
    /// entity, a matcher built from both indices would be needed, since these single-component
    /// matchers are never combined here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSpawnerSpeedBoost {
        get {
            if (_matcherBattleUnitSpawnerSpeedBoost == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitSpawnerSpeedBoost);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSpawnerSpeedBoost = matcher;
            }

            return _matcherBattleUnitSpawnerSpeedBoost;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatStash. It is independent of every BattleUnitState
    /// matcher that follows, despite the shared prefix.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatStash {
        get {
            if (_matcherBattleUnitStatStash == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatStash);
                // All getters attach the same BattleComponentsLookup.componentNames table, so
                // names printed by any of these matchers come from one source.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatStash = matcher;
            }

            return _matcherBattleUnitStatStash;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStateAnyAppearListener only. It shares nothing with the
    /// BattleUnitStateAppear matcher further down beyond the naming pattern.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateAnyAppearListener {
        get {
            if (_matcherBattleUnitStateAnyAppearListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateAnyAppearListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateAnyAppearListener = matcher;
            }

            return _matcherBattleUnitStateAnyAppearListener;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitStateAnyDeadListener, built on first read from the lookup index
    /// in the same way as its neighbours.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateAnyDeadListener {
        get {
            if (_matcherBattleUnitStateAnyDeadListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateAnyDeadListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateAnyDeadListener = matcher;
            }

            return _matcherBattleUnitStateAnyDeadListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStateAnyRetreatListener, independently of
    /// BattleUnitStateRetreat.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateAnyRetreatListener {
        get {
            if (_matcherBattleUnitStateAnyRetreatListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateAnyRetreatListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateAnyRetreatListener = matcher;
            }

            return _matcherBattleUnitStateAnyRetreatListener;
        }
    }

    /// <summary>
    /// The state components (Appear, Combat, Dead, Init, Retreat, Transition, Victory) each get an
    /// independent matcher. An entity holding several of these components matches each
    /// corresponding getter; nothing here makes them exclusive.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateAppear {
        get {
            if (_matcherBattleUnitStateAppear == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateAppear);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateAppear = matcher;
            }

            return _matcherBattleUnitStateAppear;
        }
    }

    /// <summary>
    /// Matches entities that have BattleUnitStateCombat, with the same lazy build and cached
    /// return.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateCombat {
        get {
            if (_matcherBattleUnitStateCombat == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateCombat);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateCombat = matcher;
            }

            return _matcherBattleUnitStateCombat;
        }
    }

    /// <summary>
    /// Matches entities that have BattleUnitStateDead. As with the other state matchers, the entity
    /// may also hold other state components and still match.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateDead {
        get {
            if (_matcherBattleUnitStateDead == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateDead);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateDead = matcher;
            }

            return _matcherBattleUnitStateDead;
        }
    }

    /// <summary>
    /// Cached matcher for BattleUnitStateInit. BattleUnitStateInitListener below is a different
    /// index and is not included.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateInit {
        get {
            if (_matcherBattleUnitStateInit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateInit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateInit = matcher;
            }

            return _matcherBattleUnitStateInit;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStateInitListener alone, built the first time this property is read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateInitListener {
        get {
            if (_matcherBattleUnitStateInitListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateInitListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateInitListener = matcher;
            }

            return _matcherBattleUnitStateInitListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStateRetreat.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateRetreat {
        get {
            if (_matcherBattleUnitStateRetreat == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateRetreat);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateRetreat = matcher;
            }

            return _matcherBattleUnitStateRetreat;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStateTransition; the listener variant follows as its own
    /// getter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateTransition {
        get {
            if (_matcherBattleUnitStateTransition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateTransition);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateTransition = matcher;
            }

            return _matcherBattleUnitStateTransition;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStateTransitionListener. The matcher is created on first access and
    /// reused afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateTransitionListener {
        get {
            if (_matcherBattleUnitStateTransitionListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateTransitionListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateTransitionListener = matcher;
            }

            return _matcherBattleUnitStateTransitionListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStateVictory, the last of the state-component matchers in
    /// this part.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStateVictory {
        get {
            if (_matcherBattleUnitStateVictory == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStateVictory);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStateVictory = matcher;
            }

            return _matcherBattleUnitStateVictory;
        }
    }

    /// <summary>
    /// The status matchers from here down follow the same shape. Where a RemovedListener variant
    /// exists, it has its own field and its own index, and the two are never merged.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusAirborne {
        get {
            if (_matcherBattleUnitStatusAirborne == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusAirborne);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusAirborne = matcher;
            }

            return _matcherBattleUnitStatusAirborne;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusAirborneRemovedListener only, not on BattleUnitStatusAirborne
    /// itself.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusAirborneRemovedListener {
        get {
            if (_matcherBattleUnitStatusAirborneRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusAirborneRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusAirborneRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusBanish.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusBanish {
        get {
            if (_matcherBattleUnitStatusBanish == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusBanish);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusBanish = matcher;
            }

            return _matcherBattleUnitStatusBanish;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusBanishRemovedListener, built lazily like the rest.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusBanishRemovedListener {
        get {
            if (_matcherBattleUnitStatusBanishRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusBanishRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusBanishRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusBanishRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities that own BattleUnitStatusBanishSubStatusInstEids. An entity holding that
    /// component matches even if the collection it stores is empty.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusBanishSubStatusInstEids {
        get {
            if (_matcherBattleUnitStatusBanishSubStatusInstEids == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusBanishSubStatusInstEids = matcher;
            }

            return _matcherBattleUnitStatusBanishSubStatusInstEids;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusBreakaway. It has no RemovedListener getter
    /// alongside it in this part.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusBreakaway {
        get {
            if (_matcherBattleUnitStatusBreakaway == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusBreakaway);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusBreakaway = matcher;
            }

            return _matcherBattleUnitStatusBreakaway;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusCharm; the two Charm getters that follow use
    /// separate indices.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusCharm {
        get {
            if (_matcherBattleUnitStatusCharm == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusCharm);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusCharm = matcher;
            }

            return _matcherBattleUnitStatusCharm;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusCharmRemovedListener only.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusCharmRemovedListener {
        get {
            if (_matcherBattleUnitStatusCharmRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusCharmRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusCharmRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusCharmRemovedListener;
        }
    }

    /// <summary>
    /// Matches on presence of BattleUnitStatusCharmSubStatusInstEids, regardless of what it stores.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusCharmSubStatusInstEids {
        get {
            if (_matcherBattleUnitStatusCharmSubStatusInstEids == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusCharmSubStatusInstEids = matcher;
            }

            return _matcherBattleUnitStatusCharmSubStatusInstEids;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusCurse.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusCurse {
        get {
            if (_matcherBattleUnitStatusCurse == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusCurse);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusCurse = matcher;
            }

            return _matcherBattleUnitStatusCurse;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusCurseRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusCurseRemovedListener {
        get {
            if (_matcherBattleUnitStatusCurseRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusCurseRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusCurseRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusCurseRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusDisarm.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusDisarm {
        get {
            if (_matcherBattleUnitStatusDisarm == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusDisarm);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusDisarm = matcher;
            }

            return _matcherBattleUnitStatusDisarm;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusDisarmRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusDisarmRemovedListener {
        get {
            if (_matcherBattleUnitStatusDisarmRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusDisarmRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusDisarmRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusEnlarge. It is unrelated to BattleUnitStatusShrink
    /// at the end of this part; each has its own index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusEnlarge {
        get {
            if (_matcherBattleUnitStatusEnlarge == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusEnlarge);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusEnlarge = matcher;
            }

            return _matcherBattleUnitStatusEnlarge;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusEnlargeRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusEnlargeRemovedListener {
        get {
            if (_matcherBattleUnitStatusEnlargeRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusEnlargeRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusEnlargeRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusFear.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusFear {
        get {
            if (_matcherBattleUnitStatusFear == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusFear);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusFear = matcher;
            }

            return _matcherBattleUnitStatusFear;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusFearRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusFearRemovedListener {
        get {
            if (_matcherBattleUnitStatusFearRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusFearRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusFearRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusFearRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusGrabbed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusGrabbed {
        get {
            if (_matcherBattleUnitStatusGrabbed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusGrabbed);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusGrabbed = matcher;
            }

            return _matcherBattleUnitStatusGrabbed;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusGrabbedRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusGrabbedRemovedListener {
        get {
            if (_matcherBattleUnitStatusGrabbedRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusGrabbedRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusGrabbedRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusHILLStun, using the name exactly as it appears in
    /// BattleComponentsLookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusHILLStun {
        get {
            if (_matcherBattleUnitStatusHILLStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusHILLStun);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusHILLStun = matcher;
            }

            return _matcherBattleUnitStatusHILLStun;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusHILLStunRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusHILLStunRemovedListener {
        get {
            if (_matcherBattleUnitStatusHILLStunRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusHILLStunRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusHILLStunRemovedListener;
        }
    }

    /// <summary>
    /// Each of the immunity matchers from here on tests one component. An entity holding several
    /// immunity components matches each of the corresponding getters separately.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToAllCC {
        get {
            if (_matcherBattleUnitStatusImmuneToAllCC == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToAllCC);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToAllCC = matcher;
            }

            return _matcherBattleUnitStatusImmuneToAllCC;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusImmuneToBadEffect.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToBadEffect {
        get {
            if (_matcherBattleUnitStatusImmuneToBadEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToBadEffect = matcher;
            }

            return _matcherBattleUnitStatusImmuneToBadEffect;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusImmuneToDamage.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToDamage {
        get {
            if (_matcherBattleUnitStatusImmuneToDamage == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToDamage);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToDamage = matcher;
            }

            return _matcherBattleUnitStatusImmuneToDamage;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusImmuneToGoodEffect. It is independent of the
    /// BadEffect matcher above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToGoodEffect {
        get {
            if (_matcherBattleUnitStatusImmuneToGoodEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToGoodEffect = matcher;
            }

            return _matcherBattleUnitStatusImmuneToGoodEffect;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusImmuneToHeal.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToHeal {
        get {
            if (_matcherBattleUnitStatusImmuneToHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToHeal = matcher;
            }

            return _matcherBattleUnitStatusImmuneToHeal;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusImmuneToRcvyDsp; the name is used as it stands in
    /// the lookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusImmuneToRcvyDsp {
        get {
            if (_matcherBattleUnitStatusImmuneToRcvyDsp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusImmuneToRcvyDsp = matcher;
            }

            return _matcherBattleUnitStatusImmuneToRcvyDsp;
        }
    }

    /// <summary>
    /// BattleUnitStatusNontargetableToAlly and the Opponent variant below are separate indices. An
    /// entity holding both matches both getters.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusNontargetableToAlly {
        get {
            if (_matcherBattleUnitStatusNontargetableToAlly == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusNontargetableToAlly);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusNontargetableToAlly = matcher;
            }

            return _matcherBattleUnitStatusNontargetableToAlly;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusNontargetableToOpponent.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusNontargetableToOpponent {
        get {
            if (_matcherBattleUnitStatusNontargetableToOpponent == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusNontargetableToOpponent = matcher;
            }

            return _matcherBattleUnitStatusNontargetableToOpponent;
        }
    }

    /// <summary>
    /// Matches entities that own BattleUnitStatusOwnerEid. Any stored id is ignored for matching.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusOwnerEid {
        get {
            if (_matcherBattleUnitStatusOwnerEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusOwnerEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusOwnerEid = matcher;
            }

            return _matcherBattleUnitStatusOwnerEid;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusPuppet.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusPuppet {
        get {
            if (_matcherBattleUnitStatusPuppet == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusPuppet);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusPuppet = matcher;
            }

            return _matcherBattleUnitStatusPuppet;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusPuppetRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusPuppetRemovedListener {
        get {
            if (_matcherBattleUnitStatusPuppetRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusPuppetRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusPuppetRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusPuppetRemovedListener;
        }
    }

    /// <summary>
    /// Matches entities holding BattleUnitStatusShackle.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusShackle {
        get {
            if (_matcherBattleUnitStatusShackle == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusShackle);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusShackle = matcher;
            }

            return _matcherBattleUnitStatusShackle;
        }
    }

    /// <summary>
    /// Matches on BattleUnitStatusShackleRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusShackleRemovedListener {
        get {
            if (_matcherBattleUnitStatusShackleRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusShackleRemovedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusShackleRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusShackleRemovedListener;
        }
    }

    /// <summary>
    /// Last matcher in this part. Like every getter above, it builds on first read, attaches the
    /// shared name table and returns the cached instance thereafter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusShrink {
        get {
            if (_matcherBattleUnitStatusShrink == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitStatusShrink);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusShrink = matcher;
            }

            // From the second read on, this returns the instance stored on the first read, with no
            // further allocation.
            return _matcherBattleUnitStatusShrink;
        }
    }
}
