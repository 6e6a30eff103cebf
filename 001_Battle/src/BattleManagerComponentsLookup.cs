/*
 * Gives each battle-manager component a fixed integer index and keeps two arrays, componentNames
 * and componentTypes, that list the same components in that index order. A constant is a position:
 * it reads the display name from one array and the CLR type from the other, so all three must stay
 * aligned entry by entry. Positions 0–62 hold the BtlMgr data, flag and state components, 63–89
 * the listener components, 90–92 three components without the BtlMgr prefix, and 93 one later
 * addition. The class has no methods; every field is const or static readonly and is read directly
 * by callers.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Numerics;
using Sirenix.OdinInspector;

/// <summary>
/// A static holder with no instance members. Each constant below is used as a raw array index, so
/// changing one value without moving the matching name and type pairs that index with the wrong
/// component, and nothing here checks for it.
/// </summary>
public static class BattleManagerComponentsLookup {

    /// <summary>
    /// Indices start at 0 and rise by one with no gap up to 93, which is what lets an index double
    /// as an array position. Each name is the type's namespace path and class name run together,
    /// without dots and without the trailing Component. For example, BtlMgr.AI.TeamListComponent
    /// becomes BtlMgrAITeamList at 1, and BattleNameComponent, which has no namespace, becomes
    /// BattleName at 0.
    /// </summary>
    public const int BattleName = 0;
    public const int BtlMgrAITeamList = 1;
    public const int BtlMgrArenaInfo = 2;
    /// <summary>
    /// Positions 13 to 17 hold the five types under BtlMgr.Event, and 30 to 34 hold the five under
    /// BtlMgr.Proxy. Their constants keep the Event or Proxy segment in the name, so the names stay
    /// unique even where the class names alone might clash.
    /// </summary>
    public const int BtlMgrBackgroundID = 3;
    public const int BtlMgrDebugNoDieByDamage = 4;
    public const int BtlMgrDebugSuppressDamageLog = 5;
    public const int BtlMgrDeltaTime = 6;
    /// <summary>
    /// The type at this position is BtlMgr.Event.Tuto1Unit, which has no Component suffix to drop,
    /// so its name is just the namespace path and class name joined.
    /// </summary>
    public const int BtlMgrDestroyed = 7;
    public const int BtlMgrEclipseAutoClear = 8;
    public const int BtlMgrEntryBattleCompletelyFinishedAtUI = 9;
    public const int BtlMgrEntryBattleFinishedRes = 10;
    public const int BtlMgrEntryBattleID = 11;
    public const int BtlMgrEntryBattleOperaInfo = 12;
    public const int BtlMgrEventIdleBattleTeardowned = 13;
    public const int BtlMgrEventIncidentWaveExtraTimeAdded = 14;
    public const int BtlMgrEventMainBattleRestarted = 15;
    public const int BtlMgrEventStoryFinishPending = 16;
    public const int BtlMgrEventTuto1Unit = 17;
    public const int BtlMgrIncidentDefClearedGroupCount = 18;
    public const int BtlMgrIncidentDefCurrentGroupIndex = 19;
    public const int BtlMgrIncidentDefGroupExtraTimeStatus = 20;
    public const int BtlMgrIncidentDefGroupIndexUnitLeftCount = 21;
    public const int BtlMgrIncidentDefPortalDestroyed = 22;
    public const int BtlMgrIncidentDpsAccum = 23;
    public const int BtlMgrIncidentSlimeCount = 24;
    public const int BtlMgrListenerUI = 25;
    public const int BtlMgrMainBattleFirstReady = 26;
    public const int BtlMgrPartyType = 27;
    public const int BtlMgrPaused = 28;
    /// <summary>
    /// Positions 0–92 follow the ordinal order of the full type names, not of these constant names.
    /// BtlMgr.StateCombatComponent sorts before BtlMgr.StateComponent because 'b' precedes 'p', so
    /// BtlMgrStateCombat gets 39 and BtlMgrState 40. Likewise '.' sorts before letters, which puts
    /// every BtlMgr.* type ahead of the top-level BtlMgrAny* listener types.
    /// </summary>
    public const int BtlMgrPreloadUnitFinished = 29;
    public const int BtlMgrProxyBattleDefeated = 30;
    public const int BtlMgrProxyPauseByBattleTuto = 31;
    public const int BtlMgrProxyPauseBySkill = 32;
    public const int BtlMgrProxyRestart = 33;
    public const int BtlMgrProxySummonEnemies = 34;
    public const int BtlMgrReadyToCombatDelay = 35;
    public const int BtlMgrRoomInfo = 36;
    public const int BtlMgrSpecial = 37;
    public const int BtlMgrStageBossAppeared = 38;
    public const int BtlMgrStateCombat = 39;
    public const int BtlMgrState = 40;
    public const int BtlMgrStateContinue = 41;
    public const int BtlMgrStateDefeat = 42;
    public const int BtlMgrStatePrepare = 43;
    public const int BtlMgrStateReady = 44;
    /// <summary>
    /// A worked lookup: BtlMgrTimeLimit is 55, so componentNames[55] is "BtlMgrTimeLimit" and
    /// componentTypes[55] is BtlMgr.TimeLimitComponent. BtlMgrTimeLimitInitial at 56 is a separate
    /// component with its own slot, and the listener named after this one sits at 80.
    /// </summary>
    public const int BtlMgrStateRestart = 45;
    public const int BtlMgrStateStory = 46;
    public const int BtlMgrStateTeardown = 47;
    public const int BtlMgrStateTransition = 48;
    public const int BtlMgrStateVictory = 49;
    public const int BtlMgrStoryFinished = 50;
    public const int BtlMgrStorySkipped = 51;
    public const int BtlMgrStoryStarted = 52;
    /// <summary>
    /// From here to 89 are 27 listener components. Each is a top-level type named after another
    /// component plus Listener, such as BtlMgrAnyWaveListener at 82 for BtlMgrWave at 62. Twenty
    /// carry an Any prefix right after BtlMgr, one has no Any (BtlMgrDestroyedListener at 83), and
    /// six sit under Event or Proxy. Only these components have a listener entry.
    /// </summary>
    public const int BtlMgrTestBattleStarted = 53;
    public const int BtlMgrTick = 54;
    public const int BtlMgrTimeLimit = 55;
    public const int BtlMgrTimeLimitInitial = 56;
    public const int BtlMgrTransitToDefeat = 57;
    public const int BtlMgrTransitToRestart = 58;
    public const int BtlMgrUnitDeadCount = 59;
    public const int BtlMgrUnitEnteredCount = 60;
    public const int BtlMgrUnpaused = 61;
    public const int BtlMgrWave = 62;
    public const int BtlMgrAnyBackgroundIDListener = 63;
    public const int BtlMgrAnyIncidentDefClearedGroupCountListener = 64;
    public const int BtlMgrAnyIncidentDefCurrentGroupIndexListener = 65;
    public const int BtlMgrAnyIncidentSlimeCountListener = 66;
    public const int BtlMgrAnyPausedListener = 67;
    public const int BtlMgrAnyStageBossAppearedListener = 68;
    public const int BtlMgrAnyStateCombatListener = 69;
    public const int BtlMgrAnyStateContinueListener = 70;
    public const int BtlMgrAnyStateDefeatListener = 71;
    public const int BtlMgrAnyStatePrepareListener = 72;
    public const int BtlMgrAnyStateReadyListener = 73;
    /// <summary>
    /// For Event and Proxy components, Any comes after the sub-namespace segment. So
    /// BtlMgrEventTuto1Unit at 17 is matched by name to BtlMgrEventAnyTuto1UnitListener at 88, not
    /// to a name beginning BtlMgrAnyEvent.
    /// </summary>
    public const int BtlMgrAnyStateRestartListener = 74;
    public const int BtlMgrAnyStateStoryListener = 75;
    public const int BtlMgrAnyStateTeardownListener = 76;
    public const int BtlMgrAnyStateTransitionListener = 77;
    public const int BtlMgrAnyStateVictoryListener = 78;
    /// <summary>
    /// This is the last listener. The position after it, 90, is where the three non-BtlMgr entries
    /// begin.
    /// </summary>
    public const int BtlMgrAnyStoryStartedListener = 79;
    public const int BtlMgrAnyTimeLimitListener = 80;
    public const int BtlMgrAnyUnpausedListener = 81;
    public const int BtlMgrAnyWaveListener = 82;
    public const int BtlMgrDestroyedListener = 83;
    public const int BtlMgrEventAnyIdleBattleTeardownedListener = 84;
    public const int BtlMgrEventAnyIncidentWaveExtraTimeAddedListener = 85;
    public const int BtlMgrEventAnyMainBattleRestartedListener = 86;
    public const int BtlMgrEventAnyStoryFinishPendingListener = 87;
    public const int BtlMgrEventAnyTuto1UnitListener = 88;
    public const int BtlMgrProxyAnyBattleDefeatedListener = 89;

    /// <summary>
    /// These three, at 90 to 92, are the only entries whose names start with neither BattleName nor
    /// BtlMgr. Their types are top-level classes ending in Component, placed here because D, R and
    /// T sort after the B of every BtlMgr name.
    /// </summary>
    public const int DontDestroyOnReset = 90;
    public const int ReadyToDeactivate = 91;
    public const int Timer = 92;
    // Added after the generated table, so the indices above stay as generated.
    public const int BtlMgrOpenVillageBuilding = 93;

    /// <summary>
    /// One more than the highest index (BtlMgrOpenVillageBuilding is 93, so 94), and it must equal the length of
    /// componentNames and componentTypes. Adding a component means adding its constant, bumping
    /// this count, and inserting its name and type at the same position in both arrays.
    /// </summary>
    public const int TotalComponents = 94;

    /// <summary>
    /// Entry i is the name of the constant whose value is i, so componentNames[BtlMgrWave] is
    /// "BtlMgrWave". A missing or extra string shifts every later name by one, and any index-based
    /// lookup then reports the neighbouring component's name. The array holds 94 strings, matching
    /// TotalComponents. These strings are plain literals, so the compiler does not check them
    /// against the constants or types.
    /// </summary>
    public static readonly string[] componentNames = {
        "BattleName",
        "BtlMgrAITeamList",
        "BtlMgrArenaInfo",
        "BtlMgrBackgroundID",
        "BtlMgrDebugNoDieByDamage",
        "BtlMgrDebugSuppressDamageLog",
        "BtlMgrDeltaTime",
        "BtlMgrDestroyed",
        "BtlMgrEclipseAutoClear",
        "BtlMgrEntryBattleCompletelyFinishedAtUI",
        "BtlMgrEntryBattleFinishedRes",
        "BtlMgrEntryBattleID",
        "BtlMgrEntryBattleOperaInfo",
        "BtlMgrEventIdleBattleTeardowned",
        "BtlMgrEventIncidentWaveExtraTimeAdded",
        "BtlMgrEventMainBattleRestarted",
        "BtlMgrEventStoryFinishPending",
        "BtlMgrEventTuto1Unit",
        "BtlMgrIncidentDefClearedGroupCount",
        "BtlMgrIncidentDefCurrentGroupIndex",
        "BtlMgrIncidentDefGroupExtraTimeStatus",
        "BtlMgrIncidentDefGroupIndexUnitLeftCount",
        "BtlMgrIncidentDefPortalDestroyed",
        "BtlMgrIncidentDpsAccum",
        "BtlMgrIncidentSlimeCount",
        "BtlMgrListenerUI",
        "BtlMgrMainBattleFirstReady",
        "BtlMgrPartyType",
        "BtlMgrPaused",
        "BtlMgrPreloadUnitFinished",
        "BtlMgrProxyBattleDefeated",
        "BtlMgrProxyPauseByBattleTuto",
        "BtlMgrProxyPauseBySkill",
        "BtlMgrProxyRestart",
        "BtlMgrProxySummonEnemies",
        "BtlMgrReadyToCombatDelay",
        "BtlMgrRoomInfo",
        "BtlMgrSpecial",
        "BtlMgrStageBossAppeared",
        "BtlMgrStateCombat",
        "BtlMgrState",
        "BtlMgrStateContinue",
        "BtlMgrStateDefeat",
        "BtlMgrStatePrepare",
        "BtlMgrStateReady",
        "BtlMgrStateRestart",
        "BtlMgrStateStory",
        "BtlMgrStateTeardown",
        "BtlMgrStateTransition",
        "BtlMgrStateVictory",
        "BtlMgrStoryFinished",
        "BtlMgrStorySkipped",
        "BtlMgrStoryStarted",
        "BtlMgrTestBattleStarted",
        "BtlMgrTick",
        "BtlMgrTimeLimit",
        "BtlMgrTimeLimitInitial",
        "BtlMgrTransitToDefeat",
        "BtlMgrTransitToRestart",
        "BtlMgrUnitDeadCount",
        "BtlMgrUnitEnteredCount",
        "BtlMgrUnpaused",
        "BtlMgrWave",
        "BtlMgrAnyBackgroundIDListener",
        "BtlMgrAnyIncidentDefClearedGroupCountListener",
        "BtlMgrAnyIncidentDefCurrentGroupIndexListener",
        "BtlMgrAnyIncidentSlimeCountListener",
        "BtlMgrAnyPausedListener",
        "BtlMgrAnyStageBossAppearedListener",
        "BtlMgrAnyStateCombatListener",
        "BtlMgrAnyStateContinueListener",
        "BtlMgrAnyStateDefeatListener",
        "BtlMgrAnyStatePrepareListener",
        "BtlMgrAnyStateReadyListener",
        "BtlMgrAnyStateRestartListener",
        "BtlMgrAnyStateStoryListener",
        "BtlMgrAnyStateTeardownListener",
        "BtlMgrAnyStateTransitionListener",
        "BtlMgrAnyStateVictoryListener",
        "BtlMgrAnyStoryStartedListener",
        "BtlMgrAnyTimeLimitListener",
        "BtlMgrAnyUnpausedListener",
        "BtlMgrAnyWaveListener",
        "BtlMgrDestroyedListener",
        "BtlMgrEventAnyIdleBattleTeardownedListener",
        "BtlMgrEventAnyIncidentWaveExtraTimeAddedListener",
        "BtlMgrEventAnyMainBattleRestartedListener",
        "BtlMgrEventAnyStoryFinishPendingListener",
        "BtlMgrEventAnyTuto1UnitListener",
        "BtlMgrProxyAnyBattleDefeatedListener",
        "DontDestroyOnReset",
        "ReadyToDeactivate",
        "Timer",
        "BtlMgrOpenVillageBuilding"
    };

    /// <summary>
    /// Same order and length as componentNames, so componentTypes[i] is the type behind the name at
    /// componentNames[i]. Each typeof entry is checked at compile time: a renamed or removed
    /// component type fails the build here, while the matching string in componentNames would not.
    /// The last entry, BtlMgr.OpenVillageBuildingComponent at 93, sits outside the type-name order
    /// that positions 0–92 follow. By that order it would fall among the BtlMgr.* types, but moving
    /// it there would renumber every later index.
    /// </summary>
    public static readonly Type[] componentTypes = {
        typeof(BattleNameComponent),
        typeof(BtlMgr.AI.TeamListComponent),
        typeof(BtlMgr.ArenaInfoComponent),
        typeof(BtlMgr.BackgroundIDComponent),
        typeof(BtlMgr.Debug.NoDieByDamageComponent),
        typeof(BtlMgr.Debug.SuppressDamageLogComponent),
        typeof(BtlMgr.DeltaTimeComponent),
        typeof(BtlMgr.DestroyedComponent),
        typeof(BtlMgr.EclipseAutoClearComponent),
        typeof(BtlMgr.EntryBattleCompletelyFinishedAtUIComponent),
        typeof(BtlMgr.EntryBattleFinishedResComponent),
        typeof(BtlMgr.EntryBattleIDComponent),
        typeof(BtlMgr.EntryBattleOperaInfoComponent),
        typeof(BtlMgr.Event.IdleBattleTeardownedComponent),
        typeof(BtlMgr.Event.IncidentWaveExtraTimeAddedComponent),
        typeof(BtlMgr.Event.MainBattleRestartedComponent),
        typeof(BtlMgr.Event.StoryFinishPendingComponent),
        typeof(BtlMgr.Event.Tuto1Unit),
        typeof(BtlMgr.IncidentDefClearedGroupCountComponent),
        typeof(BtlMgr.IncidentDefCurrentGroupIndexComponent),
        typeof(BtlMgr.IncidentDefGroupExtraTimeStatusComponent),
        typeof(BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent),
        typeof(BtlMgr.IncidentDefPortalDestroyedComponent),
        typeof(BtlMgr.IncidentDpsAccumComponent),
        typeof(BtlMgr.IncidentSlimeCountComponent),
        typeof(BtlMgr.Listener.UIComponent),
        typeof(BtlMgr.MainBattleFirstReadyComponent),
        typeof(BtlMgr.PartyTypeComponent),
        typeof(BtlMgr.PausedComponent),
        typeof(BtlMgr.PreloadUnitFinishedComponent),
        typeof(BtlMgr.Proxy.BattleDefeatedComponent),
        typeof(BtlMgr.Proxy.PauseByBattleTutoComponent),
        typeof(BtlMgr.Proxy.PauseBySkillComponent),
        typeof(BtlMgr.Proxy.RestartComponent),
        typeof(BtlMgr.Proxy.SummonEnemiesComponent),
        typeof(BtlMgr.ReadyToCombatDelayComponent),
        typeof(BtlMgr.RoomInfoComponent),
        typeof(BtlMgr.SpecialComponent),
        typeof(BtlMgr.StageBossAppearedComponent),
        typeof(BtlMgr.StateCombatComponent),
        typeof(BtlMgr.StateComponent),
        typeof(BtlMgr.StateContinueComponent),
        typeof(BtlMgr.StateDefeatComponent),
        typeof(BtlMgr.StatePrepareComponent),
        typeof(BtlMgr.StateReadyComponent),
        typeof(BtlMgr.StateRestartComponent),
        typeof(BtlMgr.StateStoryComponent),
        typeof(BtlMgr.StateTeardownComponent),
        typeof(BtlMgr.StateTransitionComponent),
        typeof(BtlMgr.StateVictoryComponent),
        typeof(BtlMgr.StoryFinishedComponent),
        typeof(BtlMgr.StorySkippedComponent),
        typeof(BtlMgr.StoryStartedComponent),
        typeof(BtlMgr.TestBattle.StartedComponent),
        typeof(BtlMgr.TickComponent),
        typeof(BtlMgr.TimeLimitComponent),
        typeof(BtlMgr.TimeLimitInitialComponent),
        typeof(BtlMgr.TransitToDefeatComponent),
        typeof(BtlMgr.TransitToRestartComponent),
        typeof(BtlMgr.UnitDeadCountComponent),
        typeof(BtlMgr.UnitEnteredCountComponent),
        typeof(BtlMgr.UnpausedComponent),
        typeof(BtlMgr.WaveComponent),
        typeof(BtlMgrAnyBackgroundIDListenerComponent),
        typeof(BtlMgrAnyIncidentDefClearedGroupCountListenerComponent),
        typeof(BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent),
        typeof(BtlMgrAnyIncidentSlimeCountListenerComponent),
        typeof(BtlMgrAnyPausedListenerComponent),
        typeof(BtlMgrAnyStageBossAppearedListenerComponent),
        typeof(BtlMgrAnyStateCombatListenerComponent),
        typeof(BtlMgrAnyStateContinueListenerComponent),
        typeof(BtlMgrAnyStateDefeatListenerComponent),
        typeof(BtlMgrAnyStatePrepareListenerComponent),
        typeof(BtlMgrAnyStateReadyListenerComponent),
        typeof(BtlMgrAnyStateRestartListenerComponent),
        typeof(BtlMgrAnyStateStoryListenerComponent),
        typeof(BtlMgrAnyStateTeardownListenerComponent),
        typeof(BtlMgrAnyStateTransitionListenerComponent),
        typeof(BtlMgrAnyStateVictoryListenerComponent),
        typeof(BtlMgrAnyStoryStartedListenerComponent),
        typeof(BtlMgrAnyTimeLimitListenerComponent),
        typeof(BtlMgrAnyUnpausedListenerComponent),
        typeof(BtlMgrAnyWaveListenerComponent),
        typeof(BtlMgrDestroyedListenerComponent),
        typeof(BtlMgrEventAnyIdleBattleTeardownedListenerComponent),
        typeof(BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent),
        typeof(BtlMgrEventAnyMainBattleRestartedListenerComponent),
        typeof(BtlMgrEventAnyStoryFinishPendingListenerComponent),
        typeof(BtlMgrEventAnyTuto1UnitListenerComponent),
        typeof(BtlMgrProxyAnyBattleDefeatedListenerComponent),
        typeof(DontDestroyOnResetComponent),
        typeof(ReadyToDeactivateComponent),
        typeof(TimerComponent),
        typeof(BtlMgr.OpenVillageBuildingComponent)
    };
}
