public sealed partial class WorldMatcher {

    /// <summary>
    /// Lazily builds and caches a matcher for world entities that hold the component at index 32.
    /// On the first get the backing field is null, so the matcher is created, stored and returned.
    /// Every later get skips the branch and returns that same stored instance without allocating
    /// again.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenAsmtMisCnt {
        get {
            // The null test is the only guard on creation. Once the field is assigned below, this
            // branch never runs again for this property.
            if (_matcherWorldContOpenAsmtMisCnt == null) {
                // AllOf is typed to return an interface, so the result is cast to the concrete
                // Matcher to reach its writable componentNames. With a single index, an entity
                // matches exactly when it has component 32, whatever other components it also
                // carries.
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(32);
                // Attaching the shared name table lets the matcher print its indices as component
                // names, for example in debug output, instead of bare numbers. It has no effect on
                // which entities match.
                matcher.componentNames = WorldComponentsLookup.componentNames;
                // This assignment ends the lazy path: from now on the null check fails and the
                // getter returns this object.
                _matcherWorldContOpenAsmtMisCnt = matcher;
            }
            // Callers get the same object on each call, so code that stores or compares this
            // matcher sees one stable instance rather than a fresh one per access.
            return _matcherWorldContOpenAsmtMisCnt;
        }
    }

    /// <summary>
    /// Follows the same lazy pattern with index 33, the slot after WorldContOpenAsmtMisCnt's 32.
    /// Each property caches in its own field, so building one matcher never builds or touches
    /// another.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenAsmtState {
        get {
            if (_matcherWorldContOpenAsmtState == null) {
                // The number is positional. It has to equal this component's position in
                // WorldComponentsLookup, or the matcher will silently select a different
                // component.
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(33);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAsmtState = matcher;
            }
            return _matcherWorldContOpenAsmtState;
        }
    }

    /// <summary>
    /// Uses index 360, which lies outside the 32–62 run used by the non-Listener matchers in this
    /// class. Every Listener-suffixed property here draws its index from the block 360–386.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenAsmtStateListener {
        get {
            if (_matcherWorldContOpenAsmtStateListener == null) {
                // If entries are added to or removed from WorldComponentsLookup ahead of this
                // slot, 360 must shift with them. The value is a raw index and is not looked up by
                // name.
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(360);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAsmtStateListener = matcher;
            }
            return _matcherWorldContOpenAsmtStateListener;
        }
    }

    /// <summary>
    /// Index 34. Matchers built on one index are independent. Example: an entity with components 34
    /// and 35 matches both WorldContOpenOpenID and WorldContOpenPlayCount, while an entity with
    /// only 35 matches just WorldContOpenPlayCount.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenOpenID {
        get {
            if (_matcherWorldContOpenOpenID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(34);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenOpenID = matcher;
            }
            return _matcherWorldContOpenOpenID;
        }
    }

    /// <summary>
    /// Index 35, next in the run that began at 32. As with the other getters, the matcher exists
    /// only after the first read of this property.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenPlayCount {
        get {
            if (_matcherWorldContOpenPlayCount == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(35);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenPlayCount = matcher;
            }
            return _matcherWorldContOpenPlayCount;
        }
    }

    /// <summary>
    /// Index 36. Like the properties before it, it uses AllOf with a single index, so there is no
    /// any-of or none-of condition to satisfy.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenQuestPoint {
        get {
            if (_matcherWorldContOpenQuestPoint == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(36);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenQuestPoint = matcher;
            }
            return _matcherWorldContOpenQuestPoint;
        }
    }

    /// <summary>
    /// Index 37 ends the run of consecutive ContOpen data indices, 32 through 37. The listener for
    /// the ContOpen group sits far away at 360.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldContOpenQuestTab {
        get {
            if (_matcherWorldContOpenQuestTab == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(37);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenQuestTab = matcher;
            }
            return _matcherWorldContOpenQuestTab;
        }
    }

    /// <summary>
    /// Index 38. The same cast-then-name steps apply: the cast must come first, because
    /// componentNames is not reachable through the interface returned by AllOf.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldCreateDate {
        get {
            if (_matcherWorldCreateDate == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(38);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldCreateDate = matcher;
            }
            return _matcherWorldCreateDate;
        }
    }

    /// <summary>
    /// Listener block, index 361. It directly follows WorldContOpenAsmtStateListener's 360, so
    /// Listener indices here climb in the same order as the properties appear.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotAnyColdRelicCountListener {
        get {
            if (_matcherWorldDepotAnyColdRelicCountListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(361);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotAnyColdRelicCountListener = matcher;
            }
            return _matcherWorldDepotAnyColdRelicCountListener;
        }
    }

    /// <summary>
    /// Index 362, which pairs by name with WorldDepotColdRelicID at 40. The two are separate
    /// components, so an entity must carry 362 itself to match this matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotAnyColdRelicIDListener {
        get {
            if (_matcherWorldDepotAnyColdRelicIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(362);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotAnyColdRelicIDListener = matcher;
            }
            return _matcherWorldDepotAnyColdRelicIDListener;
        }
    }

    /// <summary>
    /// Index 39. WorldDepotColdRelicCount and WorldDepotColdRelicCountListener at 363 are distinct
    /// matchers. Having component 39 alone does not satisfy the listener matcher, and having 363
    /// alone does not satisfy this one.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotColdRelicCount {
        get {
            if (_matcherWorldDepotColdRelicCount == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(39);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotColdRelicCount = matcher;
            }
            return _matcherWorldDepotColdRelicCount;
        }
    }

    /// <summary>
    /// Index 363, the third Depot Listener slot after 361 and 362. The caching and naming steps are
    /// identical to those for the data matchers.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotColdRelicCountListener {
        get {
            if (_matcherWorldDepotColdRelicCountListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(363);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotColdRelicCountListener = matcher;
            }
            return _matcherWorldDepotColdRelicCountListener;
        }
    }

    /// <summary>
    /// Index 40. Reading this property first, or only this one, still builds only this matcher,
    /// because each getter creates just its own instance.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotColdRelicID {
        get {
            if (_matcherWorldDepotColdRelicID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(40);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotColdRelicID = matcher;
            }
            return _matcherWorldDepotColdRelicID;
        }
    }

    /// <summary>
    /// Index 41, the last of the Depot data run 39–41. Its name differs from WorldDepotColdRelicID
    /// only by a suffix, but the index, and so the component matched, is different.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDepotColdRelicIDObj {
        get {
            if (_matcherWorldDepotColdRelicIDObj == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(41);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDepotColdRelicIDObj = matcher;
            }
            return _matcherWorldDepotColdRelicIDObj;
        }
    }

    /// <summary>
    /// Index 42. An entity matches as soon as it has this component, whatever value that component
    /// holds, because matching checks only the component's presence.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDestroyed {
        get {
            if (_matcherWorldDestroyed == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(42);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDestroyed = matcher;
            }
            return _matcherWorldDestroyed;
        }
    }

    /// <summary>
    /// Index 364 in the Listener block. It is distinct from index 42, so entities carrying only the
    /// data component at 42 are not returned by this matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldDestroyedListener {
        get {
            if (_matcherWorldDestroyedListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(364);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldDestroyedListener = matcher;
            }
            return _matcherWorldDestroyedListener;
        }
    }

    /// <summary>
    /// Index 43. Like every matcher in this class, the one-element AllOf makes it a plain presence
    /// test on a single component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassyRegionGrowth {
        get {
            if (_matcherWorldEmbassyRegionGrowth == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(43);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassyRegionGrowth = matcher;
            }
            return _matcherWorldEmbassyRegionGrowth;
        }
    }

    /// <summary>
    /// Index 365. Adding a new Listener matcher in this block means choosing an unused index in
    /// WorldComponentsLookup and matching it exactly here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassyRegionGrowthListener {
        get {
            if (_matcherWorldEmbassyRegionGrowthListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(365);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassyRegionGrowthListener = matcher;
            }
            return _matcherWorldEmbassyRegionGrowthListener;
        }
    }

    /// <summary>
    /// Index 44, directly after WorldEmbassyRegionGrowth's 43.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassyRegionLvSync {
        get {
            if (_matcherWorldEmbassyRegionLvSync == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(44);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassyRegionLvSync = matcher;
            }
            return _matcherWorldEmbassyRegionLvSync;
        }
    }

    /// <summary>
    /// Index 366, the Listener counterpart by name of index 44. The two matchers select disjoint
    /// requirements, not one from the other.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassyRegionLvSyncListener {
        get {
            if (_matcherWorldEmbassyRegionLvSyncListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(366);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassyRegionLvSyncListener = matcher;
            }
            return _matcherWorldEmbassyRegionLvSyncListener;
        }
    }

    /// <summary>
    /// Index 45. It completes the EmbassyRegion data run 43–45.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassyRegionRegionID {
        get {
            if (_matcherWorldEmbassyRegionRegionID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(45);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassyRegionRegionID = matcher;
            }
            return _matcherWorldEmbassyRegionRegionID;
        }
    }

    /// <summary>
    /// Index 46. The cached instance is created at most when this getter first finds its own field
    /// null. Reading other Embassy properties does not create it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassySkillKey {
        get {
            if (_matcherWorldEmbassySkillKey == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(46);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassySkillKey = matcher;
            }
            return _matcherWorldEmbassySkillKey;
        }
    }

    /// <summary>
    /// Index 47, which is one past WorldEmbassySkillKey. An entity holding both 46 and 47 matches
    /// both properties, and one holding only 46 matches just WorldEmbassySkillKey.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassySkillLevel {
        get {
            if (_matcherWorldEmbassySkillLevel == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(47);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassySkillLevel = matcher;
            }
            return _matcherWorldEmbassySkillLevel;
        }
    }

    /// <summary>
    /// Index 367, the last Embassy Listener slot, directly before the EntryBattle Listener at 368.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEmbassySkillLevelListener {
        get {
            if (_matcherWorldEmbassySkillLevelListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(367);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEmbassySkillLevelListener = matcher;
            }
            return _matcherWorldEmbassySkillLevelListener;
        }
    }

    /// <summary>
    /// Index 368. This Listener property is declared before its data counterpart
    /// WorldEntryBattleStatus at 48, because the properties are ordered by name, not by index.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEntryBattleAnyStatusListener {
        get {
            if (_matcherWorldEntryBattleAnyStatusListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(368);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEntryBattleAnyStatusListener = matcher;
            }
            return _matcherWorldEntryBattleAnyStatusListener;
        }
    }

    /// <summary>
    /// Index 48. The declaration order in this class follows names, so index order and reading
    /// order differ; always check the number rather than the position.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEntryBattleStatus {
        get {
            if (_matcherWorldEntryBattleStatus == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(48);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEntryBattleStatus = matcher;
            }
            return _matcherWorldEntryBattleStatus;
        }
    }

    /// <summary>
    /// Index 369, which opens a run of three Event Listener indices, 369–371, for close loading,
    /// fade and open loading.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventAnyCloseLoadingWindowListener {
        get {
            if (_matcherWorldEventAnyCloseLoadingWindowListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(369);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventAnyCloseLoadingWindowListener = matcher;
            }
            return _matcherWorldEventAnyCloseLoadingWindowListener;
        }
    }

    /// <summary>
    /// Index 370. The same presence-only test applies; there is no check on data held by the
    /// component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventAnyFadeListener {
        get {
            if (_matcherWorldEventAnyFadeListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(370);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventAnyFadeListener = matcher;
            }
            return _matcherWorldEventAnyFadeListener;
        }
    }

    /// <summary>
    /// Index 371. It is the Listener match for opening the loading window and is separate from both
    /// 369 and 370.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventAnyOpenLoadingWindowListener {
        get {
            if (_matcherWorldEventAnyOpenLoadingWindowListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(371);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventAnyOpenLoadingWindowListener = matcher;
            }
            return _matcherWorldEventAnyOpenLoadingWindowListener;
        }
    }

    /// <summary>
    /// Index 49. WorldEventCloseLoadingWindow and WorldEventAnyCloseLoadingWindowListener at 369
    /// share a stem in their names, but they build on different components.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventCloseLoadingWindow {
        get {
            if (_matcherWorldEventCloseLoadingWindow == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(49);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventCloseLoadingWindow = matcher;
            }
            return _matcherWorldEventCloseLoadingWindow;
        }
    }

    /// <summary>
    /// Index 50. After this comes WorldEventMgrConnTimeEvent at 52; these properties do not form
    /// one unbroken sequence.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventFade {
        get {
            if (_matcherWorldEventFade == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(50);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventFade = matcher;
            }
            return _matcherWorldEventFade;
        }
    }

    /// <summary>
    /// Index 372, which starts the EventMgr Listener run. That run continues through 386 in the
    /// same order as the properties below.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyConnTimeEventListener {
        get {
            if (_matcherWorldEventMgrAnyConnTimeEventListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(372);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyConnTimeEventListener = matcher;
            }
            return _matcherWorldEventMgrAnyConnTimeEventListener;
        }
    }

    /// <summary>
    /// Index 373. Today-suffixed Listener matchers are distinct from their plain siblings, so 372
    /// and 373 never substitute for each other.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyConnTimeEventTodayListener {
        get {
            if (_matcherWorldEventMgrAnyConnTimeEventTodayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(373);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyConnTimeEventTodayListener = matcher;
            }
            return _matcherWorldEventMgrAnyConnTimeEventTodayListener;
        }
    }

    /// <summary>
    /// Index 374. It is the EventID-suffixed Listener for DailyEvent, one below
    /// WorldEventMgrAnyDailyEventListener at 375.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyDailyEventEventIDListener {
        get {
            if (_matcherWorldEventMgrAnyDailyEventEventIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(374);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyDailyEventEventIDListener = matcher;
            }
            return _matcherWorldEventMgrAnyDailyEventEventIDListener;
        }
    }

    /// <summary>
    /// Index 375. Matching requires only this component, not the EventID or Today listener
    /// components next to it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyDailyEventListener {
        get {
            if (_matcherWorldEventMgrAnyDailyEventListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(375);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyDailyEventListener = matcher;
            }
            return _matcherWorldEventMgrAnyDailyEventListener;
        }
    }

    /// <summary>
    /// Index 376. It closes the three DailyEvent Listener slots, 374–376.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyDailyEventTodayListener {
        get {
            if (_matcherWorldEventMgrAnyDailyEventTodayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(376);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyDailyEventTodayListener = matcher;
            }
            return _matcherWorldEventMgrAnyDailyEventTodayListener;
        }
    }

    /// <summary>
    /// Index 377, the Listener slot whose name matches WorldEventMgrEventAchieveAsmtFinished at 58.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyEventAchieveAsmtFinishedListener {
        get {
            if (_matcherWorldEventMgrAnyEventAchieveAsmtFinishedListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(377);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyEventAchieveAsmtFinishedListener = matcher;
            }
            return _matcherWorldEventMgrAnyEventAchieveAsmtFinishedListener;
        }
    }

    /// <summary>
    /// Index 378, which follows 377. The AchieveAsmt Listener pair mirrors the data pair at 58 and
    /// 59.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyEventAchieveAsmtIDListener {
        get {
            if (_matcherWorldEventMgrAnyEventAchieveAsmtIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(378);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyEventAchieveAsmtIDListener = matcher;
            }
            return _matcherWorldEventMgrAnyEventAchieveAsmtIDListener;
        }
    }

    /// <summary>
    /// Index 379. The EventBoard Listener trio runs 379–381 in EventID, plain, Today order.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyEventBoardEventIDListener {
        get {
            if (_matcherWorldEventMgrAnyEventBoardEventIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(379);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyEventBoardEventIDListener = matcher;
            }
            return _matcherWorldEventMgrAnyEventBoardEventIDListener;
        }
    }

    /// <summary>
    /// Index 380. Like every getter here, it returns the cached object once it has been built.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyEventBoardListener {
        get {
            if (_matcherWorldEventMgrAnyEventBoardListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(380);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyEventBoardListener = matcher;
            }
            return _matcherWorldEventMgrAnyEventBoardListener;
        }
    }

    /// <summary>
    /// Index 381, the last EventBoard Listener index. The data counterpart by name is
    /// WorldEventMgrEventBoardToday at 62.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyEventBoardTodayListener {
        get {
            if (_matcherWorldEventMgrAnyEventBoardTodayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(381);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyEventBoardTodayListener = matcher;
            }
            return _matcherWorldEventMgrAnyEventBoardTodayListener;
        }
    }

    /// <summary>
    /// Index 382. The IAREvent Listener trio runs 382–384, with the same EventID, plain, Today
    /// pattern.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyIAREventEventIDListener {
        get {
            if (_matcherWorldEventMgrAnyIAREventEventIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(382);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyIAREventEventIDListener = matcher;
            }
            return _matcherWorldEventMgrAnyIAREventEventIDListener;
        }
    }

    /// <summary>
    /// Index 383. The matcher selects entities carrying this Listener component, independent of
    /// whether they hold any IAREvent data component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyIAREventListener {
        get {
            if (_matcherWorldEventMgrAnyIAREventListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(383);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyIAREventListener = matcher;
            }
            return _matcherWorldEventMgrAnyIAREventListener;
        }
    }

    /// <summary>
    /// Index 384, the last of the IAREvent Listener trio.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyIAREventTodayListener {
        get {
            if (_matcherWorldEventMgrAnyIAREventTodayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(384);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyIAREventTodayListener = matcher;
            }
            return _matcherWorldEventMgrAnyIAREventTodayListener;
        }
    }

    /// <summary>
    /// Index 385. The LoginEvent Listener pair has no EventID variant, so only 385 and 386 belong
    /// to it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyLoginEventListener {
        get {
            if (_matcherWorldEventMgrAnyLoginEventListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(385);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyLoginEventListener = matcher;
            }
            return _matcherWorldEventMgrAnyLoginEventListener;
        }
    }

    /// <summary>
    /// Index 386, the highest index used by any matcher in this class.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrAnyLoginEventTodayListener {
        get {
            if (_matcherWorldEventMgrAnyLoginEventTodayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(386);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrAnyLoginEventTodayListener = matcher;
            }
            return _matcherWorldEventMgrAnyLoginEventTodayListener;
        }
    }

    /// <summary>
    /// Index 52. It starts the EventMgr data matchers, which run 52–62 in the same name order as
    /// their Listener counterparts at 372 onward.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrConnTimeEvent {
        get {
            if (_matcherWorldEventMgrConnTimeEvent == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(52);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrConnTimeEvent = matcher;
            }
            return _matcherWorldEventMgrConnTimeEvent;
        }
    }

    /// <summary>
    /// Index 53. An entity with 52 and 53 matches this matcher and WorldEventMgrConnTimeEvent,
    /// while one with only 53 matches just this one.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrConnTimeEventEventID {
        get {
            if (_matcherWorldEventMgrConnTimeEventEventID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(53);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrConnTimeEventEventID = matcher;
            }
            return _matcherWorldEventMgrConnTimeEventEventID;
        }
    }

    /// <summary>
    /// Index 54, the Today variant for ConnTimeEvent.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrConnTimeEventToday {
        get {
            if (_matcherWorldEventMgrConnTimeEventToday == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(54);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrConnTimeEventToday = matcher;
            }
            return _matcherWorldEventMgrConnTimeEventToday;
        }
    }

    /// <summary>
    /// Index 55. It opens the DailyEvent data trio at 55–57.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrDailyEvent {
        get {
            if (_matcherWorldEventMgrDailyEvent == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(55);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrDailyEvent = matcher;
            }
            return _matcherWorldEventMgrDailyEvent;
        }
    }

    /// <summary>
    /// Index 56. The same lazy, name-table-attached construction applies.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrDailyEventEventID {
        get {
            if (_matcherWorldEventMgrDailyEventEventID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(56);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrDailyEventEventID = matcher;
            }
            return _matcherWorldEventMgrDailyEventEventID;
        }
    }

    /// <summary>
    /// Index 57, the last of the DailyEvent data trio.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrDailyEventToday {
        get {
            if (_matcherWorldEventMgrDailyEventToday == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(57);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrDailyEventToday = matcher;
            }
            return _matcherWorldEventMgrDailyEventToday;
        }
    }

    /// <summary>
    /// Index 58. It is the data component whose name matches the Listener at 377.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrEventAchieveAsmtFinished {
        get {
            if (_matcherWorldEventMgrEventAchieveAsmtFinished == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(58);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrEventAchieveAsmtFinished = matcher;
            }
            return _matcherWorldEventMgrEventAchieveAsmtFinished;
        }
    }

    /// <summary>
    /// Index 59, which follows 58. The two AchieveAsmt matchers are independent presence tests.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrEventAchieveAsmtID {
        get {
            if (_matcherWorldEventMgrEventAchieveAsmtID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(59);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrEventAchieveAsmtID = matcher;
            }
            return _matcherWorldEventMgrEventAchieveAsmtID;
        }
    }

    /// <summary>
    /// Index 60. It opens the EventBoard data trio, 60–62.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrEventBoard {
        get {
            if (_matcherWorldEventMgrEventBoard == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(60);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrEventBoard = matcher;
            }
            return _matcherWorldEventMgrEventBoard;
        }
    }

    /// <summary>
    /// Index 61, the EventID variant, which sits between the plain EventBoard at 60 and Today at
    /// 62.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrEventBoardEventID {
        get {
            if (_matcherWorldEventMgrEventBoardEventID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(61);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrEventBoardEventID = matcher;
            }
            return _matcherWorldEventMgrEventBoardEventID;
        }
    }

    /// <summary>
    /// Index 62, the last and highest data index in this class. Like the others, it is built on
    /// first access and then reused from its field.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrEventBoardToday {
        get {
            if (_matcherWorldEventMgrEventBoardToday == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(62);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrEventBoardToday = matcher;
            }
            return _matcherWorldEventMgrEventBoardToday;
        }
    }
}
