/*
 * Gives the battle manager entity typed access to its components in the Entitas store. Every piece
 * of battle state (names, counters, timers, state flags and subscriber lists) sits in a component
 * slot addressed by a constant index from BattleManagerComponentsLookup. Value components follow
 * one pattern: a getter, a has-check, an Add that needs an empty slot, a Replace that works either
 * way and raises a replace event, and a Remove that needs a filled slot. Flag components are bool
 * properties that attach a pooled or shared instance on true and detach on false. Listener slots
 * hold subscriber lists that the single-item Add and Remove edit in place and then replace, so
 * observers of the slot notice.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Sealed entity type whose members all go through the base Entity methods (GetComponent,
/// HasComponent, CreateComponent, AddComponent, ReplaceComponent, RemoveComponent) with indices
/// from BattleManagerComponentsLookup. The class keeps no instance fields of its own, so all
/// per-entity state lives in the component slots. The listed interfaces are also implemented by
/// other entity types, and the battle-name, flag and timer members here share their names.
/// </summary>
public sealed class BattleManagerEntity : Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IReadyToDeactivateEntity, ITimerEntity {

    /// <summary>
    /// One shared instance per flag component type, created once and used by every
    /// BattleManagerEntity. A flag setter attaches it only when that flag's pool has nothing to
    /// pop. The same object can be attached to many entities at once and lands in the pool whenever
    /// a flag is cleared. Any per-entity data written into one of these instances would therefore
    /// appear on every entity that holds it.
    /// </summary>
    static readonly BtlMgr.Debug.SuppressDamageLogComponent btlMgrDebugSuppressDamageLogComponent = new BtlMgr.Debug.SuppressDamageLogComponent();
    static readonly BtlMgr.DestroyedComponent btlMgrDestroyedComponent = new BtlMgr.DestroyedComponent();
    static readonly BtlMgr.EclipseAutoClearComponent btlMgrEclipseAutoClearComponent = new BtlMgr.EclipseAutoClearComponent();
    static readonly BtlMgr.EntryBattleCompletelyFinishedAtUIComponent btlMgrEntryBattleCompletelyFinishedAtUIComponent = new BtlMgr.EntryBattleCompletelyFinishedAtUIComponent();
    static readonly BtlMgr.Event.IdleBattleTeardownedComponent btlMgrEventIdleBattleTeardownedComponent = new BtlMgr.Event.IdleBattleTeardownedComponent();
    static readonly BtlMgr.Event.MainBattleRestartedComponent btlMgrEventMainBattleRestartedComponent = new BtlMgr.Event.MainBattleRestartedComponent();
    static readonly BtlMgr.IncidentDefPortalDestroyedComponent btlMgrIncidentDefPortalDestroyedComponent = new BtlMgr.IncidentDefPortalDestroyedComponent();
    static readonly BtlMgr.Listener.UIComponent btlMgrListenerUIComponent = new BtlMgr.Listener.UIComponent();
    static readonly BtlMgr.MainBattleFirstReadyComponent btlMgrMainBattleFirstReadyComponent = new BtlMgr.MainBattleFirstReadyComponent();
    static readonly BtlMgr.PausedComponent btlMgrPausedComponent = new BtlMgr.PausedComponent();
    static readonly BtlMgr.PreloadUnitFinishedComponent btlMgrPreloadUnitFinishedComponent = new BtlMgr.PreloadUnitFinishedComponent();
    static readonly BtlMgr.Proxy.SummonEnemiesComponent btlMgrProxySummonEnemiesComponent = new BtlMgr.Proxy.SummonEnemiesComponent();
    static readonly BtlMgr.SpecialComponent btlMgrSpecialComponent = new BtlMgr.SpecialComponent();
    static readonly BtlMgr.StateCombatComponent btlMgrStateCombatComponent = new BtlMgr.StateCombatComponent();
    static readonly BtlMgr.StateComponent btlMgrStateComponent = new BtlMgr.StateComponent();
    static readonly BtlMgr.StateContinueComponent btlMgrStateContinueComponent = new BtlMgr.StateContinueComponent();
    static readonly BtlMgr.StateDefeatComponent btlMgrStateDefeatComponent = new BtlMgr.StateDefeatComponent();
    static readonly BtlMgr.StatePrepareComponent btlMgrStatePrepareComponent = new BtlMgr.StatePrepareComponent();
    static readonly BtlMgr.StateReadyComponent btlMgrStateReadyComponent = new BtlMgr.StateReadyComponent();
    static readonly BtlMgr.OpenVillageBuildingComponent btlMgrOpenVillageBuildingComponent = new BtlMgr.OpenVillageBuildingComponent();
    static readonly BtlMgr.StateRestartComponent btlMgrStateRestartComponent = new BtlMgr.StateRestartComponent();
    static readonly BtlMgr.StateStoryComponent btlMgrStateStoryComponent = new BtlMgr.StateStoryComponent();
    static readonly BtlMgr.StateTeardownComponent btlMgrStateTeardownComponent = new BtlMgr.StateTeardownComponent();
    static readonly BtlMgr.StateVictoryComponent btlMgrStateVictoryComponent = new BtlMgr.StateVictoryComponent();
    static readonly BtlMgr.StoryFinishedComponent btlMgrStoryFinishedComponent = new BtlMgr.StoryFinishedComponent();
    static readonly BtlMgr.StorySkippedComponent btlMgrStorySkippedComponent = new BtlMgr.StorySkippedComponent();
    static readonly BtlMgr.TestBattle.StartedComponent btlMgrTestBattleStartedComponent = new BtlMgr.TestBattle.StartedComponent();
    static readonly BtlMgr.UnpausedComponent btlMgrUnpausedComponent = new BtlMgr.UnpausedComponent();
    /// <summary>
    /// Shared fallback instance for the DontDestroyOnReset flag. It follows the same pattern as the
    /// battle-manager flags above and is handed out by isDontDestroyOnReset only when that index's
    /// pool is empty.
    /// </summary>
    static readonly DontDestroyOnResetComponent dontDestroyOnResetComponent = new DontDestroyOnResetComponent();
    /// <summary>
    /// Shared fallback instance for the ReadyToDeactivate flag, used by isReadyToDeactivate in the
    /// same pool-first way as the others.
    /// </summary>
    static readonly ReadyToDeactivateComponent readyToDeactivateComponent = new ReadyToDeactivateComponent();

    /// <summary>
    /// Reads the component under the BattleName index and casts it. Entitas throws when the slot is
    /// empty rather than returning null, so callers test hasBattleName whenever the name may not
    /// have been set yet.
    /// </summary>
    public BattleNameComponent battleName { get { return (BattleNameComponent)GetComponent(BattleManagerComponentsLookup.BattleName); } }
    /// <summary>
    /// True only while a BattleNameComponent is attached. Use this check before reading battleName
    /// or calling AddBattleName or RemoveBattleName, which both throw on the wrong slot state.
    /// </summary>
    public bool hasBattleName { get { return HasComponent(BattleManagerComponentsLookup.BattleName); } }

    /// <summary>
    /// CreateComponent pops a recycled instance from this index's pool when there is one and only
    /// constructs a new one when the pool is empty. That is why Value is always assigned before
    /// attaching: it overwrites whatever a previous owner left in the instance. AddComponent throws
    /// if a name is already attached, so changing the name goes through ReplaceBattleName.
    /// </summary>
    public void AddBattleName(string newValue) {
        var index = BattleManagerComponentsLookup.BattleName;
        var component = (BattleNameComponent)CreateComponent(index, typeof(BattleNameComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a name exists: ReplaceComponent adds when the slot is empty. Otherwise
    /// it swaps in the fresh instance, raises the replaced event and pushes the old instance back
    /// to the pool. Because a new instance is built on every call, passing the same string still
    /// counts as a replacement and observers fire.
    /// </summary>
    public void ReplaceBattleName(string newValue) {
        var index = BattleManagerComponentsLookup.BattleName;
        var component = (BattleNameComponent)CreateComponent(index, typeof(BattleNameComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the name and returns its instance to the pool. Entitas throws if no name is
    /// attached, so guard with hasBattleName where absence is possible.
    /// </summary>
    public void RemoveBattleName() {
        RemoveComponent(BattleManagerComponentsLookup.BattleName);
    }

    /// <summary>
    /// Team list read by AI code. Like every getter here it throws when the slot is empty, so check
    /// hasBtlMgrAITeamList first.
    /// </summary>
    public BtlMgr.AI.TeamListComponent btlMgrAITeamList { get { return (BtlMgr.AI.TeamListComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAITeamList); } }
    public bool hasBtlMgrAITeamList { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAITeamList); } }

    /// <summary>
    /// Stores the caller's List by reference, not a copy. Later Add or Remove calls on that same
    /// list change what the component holds without raising any event. Observers only learn of such
    /// edits when ReplaceBtlMgrAITeamList is called again.
    /// </summary>
    public void AddBtlMgrAITeamList(System.Collections.Generic.List<GameEnums.TeamType> newList) {
        var index = BattleManagerComponentsLookup.BtlMgrAITeamList;
        var component = (BtlMgr.AI.TeamListComponent)CreateComponent(index, typeof(BtlMgr.AI.TeamListComponent));
        component.List = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps newList in a fresh component and replaces. Passing the list that is already held is a
    /// valid way to announce in-place edits, since the new instance always differs from the old
    /// one.
    /// </summary>
    public void ReplaceBtlMgrAITeamList(System.Collections.Generic.List<GameEnums.TeamType> newList) {
        var index = BattleManagerComponentsLookup.BtlMgrAITeamList;
        var component = (BtlMgr.AI.TeamListComponent)CreateComponent(index, typeof(BtlMgr.AI.TeamListComponent));
        component.List = newList;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no team list is attached; afterwards hasBtlMgrAITeamList is false until Add or
    /// Replace runs again.
    /// </summary>
    public void RemoveBtlMgrAITeamList() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAITeamList);
    }

    /// <summary>
    /// Subscriber list for background-ID notifications. This class only stores these listeners and
    /// never invokes them; whatever reads the slot does. Reading while the slot is empty throws, so
    /// test hasBtlMgrAnyBackgroundIDListener first.
    /// </summary>
    public BtlMgrAnyBackgroundIDListenerComponent btlMgrAnyBackgroundIDListener { get { return (BtlMgrAnyBackgroundIDListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyBackgroundIDListener); } }
    public bool hasBtlMgrAnyBackgroundIDListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyBackgroundIDListener); } }

    /// <summary>
    /// Bulk form that installs a whole list at once. It throws if a list is already attached, while
    /// the single-listener overload below works in both states.
    /// </summary>
    public void AddBtlMgrAnyBackgroundIDListener(System.Collections.Generic.List<IBtlMgrAnyBackgroundIDListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyBackgroundIDListener;
        var component = (BtlMgrAnyBackgroundIDListenerComponent)CreateComponent(index, typeof(BtlMgrAnyBackgroundIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs newList as the complete subscriber set whether or not one exists. The previous
    /// component instance goes back to the pool and any subscribers only in the old list are
    /// dropped.
    /// </summary>
    public void ReplaceBtlMgrAnyBackgroundIDListener(System.Collections.Generic.List<IBtlMgrAnyBackgroundIDListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyBackgroundIDListener;
        var component = (BtlMgrAnyBackgroundIDListenerComponent)CreateComponent(index, typeof(BtlMgrAnyBackgroundIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Unsubscribes everyone at once by detaching the component; throws when none is attached.
    /// </summary>
    public void RemoveBtlMgrAnyBackgroundIDListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyBackgroundIDListener);
    }

    /// <summary>
    /// Registers one subscriber. With an empty slot a new List is created; otherwise the attached
    /// list is edited in place and then passed back through Replace so the slot's replace event
    /// fires. Trace: the first call yields [A] and adds the component, and a second call with B
    /// yields [A, B] and replaces it. List.Add accepts duplicates, so registering A twice leaves
    /// two entries.
    /// </summary>
    public void AddBtlMgrAnyBackgroundIDListener(IBtlMgrAnyBackgroundIDListener value) {
        // Reusing the attached list keeps its reference stable for anything that already holds it.
        // A fresh list appears only when no listener component exists yet.
        var list = hasBtlMgrAnyBackgroundIDListener ? btlMgrAnyBackgroundIDListener.value : new System.Collections.Generic.List<IBtlMgrAnyBackgroundIDListener>();
        list.Add(value);
        ReplaceBtlMgrAnyBackgroundIDListener(list);
    }

    /// <summary>
    /// Unregisters one subscriber. The listener component must be attached, because the first step
    /// reads it and Entitas throws otherwise. List.Remove takes out only the first matching entry
    /// and silently does nothing for an unknown value, yet the list is still replaced, so a miss
    /// also raises a replace event.
    /// </summary>
    public void RemoveBtlMgrAnyBackgroundIDListener(IBtlMgrAnyBackgroundIDListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyBackgroundIDListener.value;
        list.Remove(value);
        // With the default removeComponentWhenEmpty of true, the slot empties when the last
        // subscriber leaves: [A] minus A has Count 0, so the component is detached and the next
        // single Add starts a new list. With false, an empty list stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyBackgroundIDListener();
        } else {
            // Taken when subscribers remain, for example [A, B] minus A leaves [B], and also when
            // the list is empty but removeComponentWhenEmpty was false.
            ReplaceBtlMgrAnyBackgroundIDListener(list);
        }
    }

    /// <summary>
    /// Subscribers for changes to the incident-def cleared group count. As with every listener slot
    /// in this class, they are stored here but called elsewhere; reading an empty slot throws.
    /// </summary>
    public BtlMgrAnyIncidentDefClearedGroupCountListenerComponent btlMgrAnyIncidentDefClearedGroupCountListener { get { return (BtlMgrAnyIncidentDefClearedGroupCountListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefClearedGroupCountListener); } }
    public bool hasBtlMgrAnyIncidentDefClearedGroupCountListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefClearedGroupCountListener); } }

    public void AddBtlMgrAnyIncidentDefClearedGroupCountListener(System.Collections.Generic.List<IBtlMgrAnyIncidentDefClearedGroupCountListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentDefClearedGroupCountListener;
        var component = (BtlMgrAnyIncidentDefClearedGroupCountListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentDefClearedGroupCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the whole subscriber set with newList; subscribers not in it are no longer
    /// registered.
    /// </summary>
    public void ReplaceBtlMgrAnyIncidentDefClearedGroupCountListener(System.Collections.Generic.List<IBtlMgrAnyIncidentDefClearedGroupCountListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentDefClearedGroupCountListener;
        var component = (BtlMgrAnyIncidentDefClearedGroupCountListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentDefClearedGroupCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyIncidentDefClearedGroupCountListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefClearedGroupCountListener);
    }

    /// <summary>
    /// Appends to the attached list, or to a new one if the slot is empty, then re-replaces so
    /// observers of the slot see the change. Adding the same listener twice gives two entries, and
    /// one Remove clears only the first of them.
    /// </summary>
    public void AddBtlMgrAnyIncidentDefClearedGroupCountListener(IBtlMgrAnyIncidentDefClearedGroupCountListener value) {
        var list = hasBtlMgrAnyIncidentDefClearedGroupCountListener ? btlMgrAnyIncidentDefClearedGroupCountListener.value : new System.Collections.Generic.List<IBtlMgrAnyIncidentDefClearedGroupCountListener>();
        list.Add(value);
        ReplaceBtlMgrAnyIncidentDefClearedGroupCountListener(list);
    }

    /// <summary>
    /// Needs the listener component to be attached. Removing a listener that was never added leaves
    /// the list unchanged but still replaces it.
    /// </summary>
    public void RemoveBtlMgrAnyIncidentDefClearedGroupCountListener(IBtlMgrAnyIncidentDefClearedGroupCountListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyIncidentDefClearedGroupCountListener.value;
        list.Remove(value);
        // An emptied list plus the default flag detaches the component; any other outcome replaces
        // the edited list back in.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyIncidentDefClearedGroupCountListener();
        } else {
            ReplaceBtlMgrAnyIncidentDefClearedGroupCountListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the incident-def current group index. Test
    /// hasBtlMgrAnyIncidentDefCurrentGroupIndexListener before reading.
    /// </summary>
    public BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent btlMgrAnyIncidentDefCurrentGroupIndexListener { get { return (BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefCurrentGroupIndexListener); } }
    public bool hasBtlMgrAnyIncidentDefCurrentGroupIndexListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefCurrentGroupIndexListener); } }

    public void AddBtlMgrAnyIncidentDefCurrentGroupIndexListener(System.Collections.Generic.List<IBtlMgrAnyIncidentDefCurrentGroupIndexListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentDefCurrentGroupIndexListener;
        var component = (BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyIncidentDefCurrentGroupIndexListener(System.Collections.Generic.List<IBtlMgrAnyIncidentDefCurrentGroupIndexListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentDefCurrentGroupIndexListener;
        var component = (BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentDefCurrentGroupIndexListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyIncidentDefCurrentGroupIndexListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentDefCurrentGroupIndexListener);
    }

    /// <summary>
    /// Same add-then-replace pattern: new list on an empty slot, otherwise in-place append followed
    /// by Replace so the change is announced.
    /// </summary>
    public void AddBtlMgrAnyIncidentDefCurrentGroupIndexListener(IBtlMgrAnyIncidentDefCurrentGroupIndexListener value) {
        var list = hasBtlMgrAnyIncidentDefCurrentGroupIndexListener ? btlMgrAnyIncidentDefCurrentGroupIndexListener.value : new System.Collections.Generic.List<IBtlMgrAnyIncidentDefCurrentGroupIndexListener>();
        list.Add(value);
        ReplaceBtlMgrAnyIncidentDefCurrentGroupIndexListener(list);
    }

    /// <summary>
    /// Throws if no list is attached. With removeComponentWhenEmpty false, removing the last
    /// subscriber keeps an empty list attached rather than freeing the slot.
    /// </summary>
    public void RemoveBtlMgrAnyIncidentDefCurrentGroupIndexListener(IBtlMgrAnyIncidentDefCurrentGroupIndexListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyIncidentDefCurrentGroupIndexListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyIncidentDefCurrentGroupIndexListener();
        } else {
            ReplaceBtlMgrAnyIncidentDefCurrentGroupIndexListener(list);
        }
    }

    /// <summary>
    /// Subscribers for incident slime count changes. Nothing here notifies them; they are only
    /// collected.
    /// </summary>
    public BtlMgrAnyIncidentSlimeCountListenerComponent btlMgrAnyIncidentSlimeCountListener { get { return (BtlMgrAnyIncidentSlimeCountListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentSlimeCountListener); } }
    public bool hasBtlMgrAnyIncidentSlimeCountListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentSlimeCountListener); } }

    public void AddBtlMgrAnyIncidentSlimeCountListener(System.Collections.Generic.List<IBtlMgrAnyIncidentSlimeCountListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentSlimeCountListener;
        var component = (BtlMgrAnyIncidentSlimeCountListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentSlimeCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyIncidentSlimeCountListener(System.Collections.Generic.List<IBtlMgrAnyIncidentSlimeCountListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyIncidentSlimeCountListener;
        var component = (BtlMgrAnyIncidentSlimeCountListenerComponent)CreateComponent(index, typeof(BtlMgrAnyIncidentSlimeCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyIncidentSlimeCountListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyIncidentSlimeCountListener);
    }

    /// <summary>
    /// Creates the list on first registration and otherwise mutates the attached one. Either way
    /// the Replace call is what makes reactive observers of this slot pick up the change.
    /// </summary>
    public void AddBtlMgrAnyIncidentSlimeCountListener(IBtlMgrAnyIncidentSlimeCountListener value) {
        var list = hasBtlMgrAnyIncidentSlimeCountListener ? btlMgrAnyIncidentSlimeCountListener.value : new System.Collections.Generic.List<IBtlMgrAnyIncidentSlimeCountListener>();
        list.Add(value);
        ReplaceBtlMgrAnyIncidentSlimeCountListener(list);
    }

    /// <summary>
    /// The removal path reads the attached list first, so calling it on an entity with no
    /// slime-count listeners throws before anything is removed.
    /// </summary>
    public void RemoveBtlMgrAnyIncidentSlimeCountListener(IBtlMgrAnyIncidentSlimeCountListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyIncidentSlimeCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyIncidentSlimeCountListener();
        } else {
            ReplaceBtlMgrAnyIncidentSlimeCountListener(list);
        }
    }

    /// <summary>
    /// Subscribers registered for the paused notification. They are separate from the unpaused
    /// subscribers further down, each in its own slot.
    /// </summary>
    public BtlMgrAnyPausedListenerComponent btlMgrAnyPausedListener { get { return (BtlMgrAnyPausedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyPausedListener); } }
    public bool hasBtlMgrAnyPausedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyPausedListener); } }

    public void AddBtlMgrAnyPausedListener(System.Collections.Generic.List<IBtlMgrAnyPausedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyPausedListener;
        var component = (BtlMgrAnyPausedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyPausedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyPausedListener(System.Collections.Generic.List<IBtlMgrAnyPausedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyPausedListener;
        var component = (BtlMgrAnyPausedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyPausedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyPausedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyPausedListener);
    }

    /// <summary>
    /// Appends one paused subscriber and re-replaces the slot. Trace: empty slot → [P1] added; then
    /// P2 → [P1, P2] replaced.
    /// </summary>
    public void AddBtlMgrAnyPausedListener(IBtlMgrAnyPausedListener value) {
        var list = hasBtlMgrAnyPausedListener ? btlMgrAnyPausedListener.value : new System.Collections.Generic.List<IBtlMgrAnyPausedListener>();
        list.Add(value);
        ReplaceBtlMgrAnyPausedListener(list);
    }

    /// <summary>
    /// Continuing the trace, removing P1 leaves [P2] and replaces. Removing P2 empties the list
    /// and, with the default flag, detaches the component.
    /// </summary>
    public void RemoveBtlMgrAnyPausedListener(IBtlMgrAnyPausedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyPausedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyPausedListener();
        } else {
            ReplaceBtlMgrAnyPausedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the stage-boss-appeared notification; a getter read on an empty slot throws.
    /// </summary>
    public BtlMgrAnyStageBossAppearedListenerComponent btlMgrAnyStageBossAppearedListener { get { return (BtlMgrAnyStageBossAppearedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStageBossAppearedListener); } }
    public bool hasBtlMgrAnyStageBossAppearedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStageBossAppearedListener); } }

    public void AddBtlMgrAnyStageBossAppearedListener(System.Collections.Generic.List<IBtlMgrAnyStageBossAppearedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStageBossAppearedListener;
        var component = (BtlMgrAnyStageBossAppearedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStageBossAppearedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStageBossAppearedListener(System.Collections.Generic.List<IBtlMgrAnyStageBossAppearedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStageBossAppearedListener;
        var component = (BtlMgrAnyStageBossAppearedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStageBossAppearedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStageBossAppearedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStageBossAppearedListener);
    }

    /// <summary>
    /// Registers a boss-appeared subscriber by editing the attached list in place, or a new list on
    /// first use, then replacing it.
    /// </summary>
    public void AddBtlMgrAnyStageBossAppearedListener(IBtlMgrAnyStageBossAppearedListener value) {
        var list = hasBtlMgrAnyStageBossAppearedListener ? btlMgrAnyStageBossAppearedListener.value : new System.Collections.Generic.List<IBtlMgrAnyStageBossAppearedListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStageBossAppearedListener(list);
    }

    /// <summary>
    /// Requires the slot to be filled. Absent values are ignored by List.Remove, but the replace
    /// still happens and observers fire.
    /// </summary>
    public void RemoveBtlMgrAnyStageBossAppearedListener(IBtlMgrAnyStageBossAppearedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStageBossAppearedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStageBossAppearedListener();
        } else {
            ReplaceBtlMgrAnyStageBossAppearedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the combat-state notification. This slot is independent of the other state
    /// listener slots, so registering here does not subscribe to any other state.
    /// </summary>
    public BtlMgrAnyStateCombatListenerComponent btlMgrAnyStateCombatListener { get { return (BtlMgrAnyStateCombatListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateCombatListener); } }
    public bool hasBtlMgrAnyStateCombatListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateCombatListener); } }

    public void AddBtlMgrAnyStateCombatListener(System.Collections.Generic.List<IBtlMgrAnyStateCombatListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateCombatListener;
        var component = (BtlMgrAnyStateCombatListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateCombatListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateCombatListener(System.Collections.Generic.List<IBtlMgrAnyStateCombatListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateCombatListener;
        var component = (BtlMgrAnyStateCombatListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateCombatListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateCombatListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateCombatListener);
    }

    /// <summary>
    /// Adds to the combat-state subscribers, creating the list when the slot is empty and
    /// re-replacing it afterwards.
    /// </summary>
    public void AddBtlMgrAnyStateCombatListener(IBtlMgrAnyStateCombatListener value) {
        var list = hasBtlMgrAnyStateCombatListener ? btlMgrAnyStateCombatListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateCombatListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateCombatListener(list);
    }

    /// <summary>
    /// Unregisters from combat-state notifications. The slot must be filled, and with the default
    /// flag an emptied list frees the slot.
    /// </summary>
    public void RemoveBtlMgrAnyStateCombatListener(IBtlMgrAnyStateCombatListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateCombatListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateCombatListener();
        } else {
            ReplaceBtlMgrAnyStateCombatListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the continue-state notification, stored in their own slot.
    /// </summary>
    public BtlMgrAnyStateContinueListenerComponent btlMgrAnyStateContinueListener { get { return (BtlMgrAnyStateContinueListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateContinueListener); } }
    public bool hasBtlMgrAnyStateContinueListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateContinueListener); } }

    public void AddBtlMgrAnyStateContinueListener(System.Collections.Generic.List<IBtlMgrAnyStateContinueListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateContinueListener;
        var component = (BtlMgrAnyStateContinueListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateContinueListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateContinueListener(System.Collections.Generic.List<IBtlMgrAnyStateContinueListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateContinueListener;
        var component = (BtlMgrAnyStateContinueListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateContinueListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateContinueListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateContinueListener);
    }

    /// <summary>
    /// Appends one continue-state subscriber. Duplicates are allowed, so a caller that registers
    /// twice must unregister twice.
    /// </summary>
    public void AddBtlMgrAnyStateContinueListener(IBtlMgrAnyStateContinueListener value) {
        var list = hasBtlMgrAnyStateContinueListener ? btlMgrAnyStateContinueListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateContinueListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateContinueListener(list);
    }

    /// <summary>
    /// Removal reads the attached list first and throws if the slot is empty. Otherwise it removes
    /// one entry and either detaches or replaces.
    /// </summary>
    public void RemoveBtlMgrAnyStateContinueListener(IBtlMgrAnyStateContinueListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateContinueListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateContinueListener();
        } else {
            ReplaceBtlMgrAnyStateContinueListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the defeat-state notification; read only after checking
    /// hasBtlMgrAnyStateDefeatListener.
    /// </summary>
    public BtlMgrAnyStateDefeatListenerComponent btlMgrAnyStateDefeatListener { get { return (BtlMgrAnyStateDefeatListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateDefeatListener); } }
    public bool hasBtlMgrAnyStateDefeatListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateDefeatListener); } }

    public void AddBtlMgrAnyStateDefeatListener(System.Collections.Generic.List<IBtlMgrAnyStateDefeatListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateDefeatListener;
        var component = (BtlMgrAnyStateDefeatListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateDefeatListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateDefeatListener(System.Collections.Generic.List<IBtlMgrAnyStateDefeatListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateDefeatListener;
        var component = (BtlMgrAnyStateDefeatListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateDefeatListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateDefeatListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateDefeatListener);
    }

    /// <summary>
    /// Adds a defeat-state subscriber through the usual list-reuse-then-Replace steps.
    /// </summary>
    public void AddBtlMgrAnyStateDefeatListener(IBtlMgrAnyStateDefeatListener value) {
        var list = hasBtlMgrAnyStateDefeatListener ? btlMgrAnyStateDefeatListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateDefeatListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateDefeatListener(list);
    }

    /// <summary>
    /// Removes one defeat-state subscriber. When it was the last one and removeComponentWhenEmpty
    /// is true, the component goes away entirely.
    /// </summary>
    public void RemoveBtlMgrAnyStateDefeatListener(IBtlMgrAnyStateDefeatListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateDefeatListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateDefeatListener();
        } else {
            ReplaceBtlMgrAnyStateDefeatListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the prepare-state notification.
    /// </summary>
    public BtlMgrAnyStatePrepareListenerComponent btlMgrAnyStatePrepareListener { get { return (BtlMgrAnyStatePrepareListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStatePrepareListener); } }
    public bool hasBtlMgrAnyStatePrepareListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStatePrepareListener); } }

    public void AddBtlMgrAnyStatePrepareListener(System.Collections.Generic.List<IBtlMgrAnyStatePrepareListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStatePrepareListener;
        var component = (BtlMgrAnyStatePrepareListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStatePrepareListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStatePrepareListener(System.Collections.Generic.List<IBtlMgrAnyStatePrepareListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStatePrepareListener;
        var component = (BtlMgrAnyStatePrepareListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStatePrepareListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStatePrepareListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStatePrepareListener);
    }

    /// <summary>
    /// Registers a prepare-state subscriber. The first registration on an entity creates the list,
    /// and later ones extend the same list object.
    /// </summary>
    public void AddBtlMgrAnyStatePrepareListener(IBtlMgrAnyStatePrepareListener value) {
        var list = hasBtlMgrAnyStatePrepareListener ? btlMgrAnyStatePrepareListener.value : new System.Collections.Generic.List<IBtlMgrAnyStatePrepareListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStatePrepareListener(list);
    }

    /// <summary>
    /// Unregisters a prepare-state subscriber, throwing first if the slot is empty. An emptied list
    /// detaches unless the caller passes false.
    /// </summary>
    public void RemoveBtlMgrAnyStatePrepareListener(IBtlMgrAnyStatePrepareListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStatePrepareListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStatePrepareListener();
        } else {
            ReplaceBtlMgrAnyStatePrepareListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the ready-state notification.
    /// </summary>
    public BtlMgrAnyStateReadyListenerComponent btlMgrAnyStateReadyListener { get { return (BtlMgrAnyStateReadyListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateReadyListener); } }
    public bool hasBtlMgrAnyStateReadyListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateReadyListener); } }

    public void AddBtlMgrAnyStateReadyListener(System.Collections.Generic.List<IBtlMgrAnyStateReadyListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateReadyListener;
        var component = (BtlMgrAnyStateReadyListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateReadyListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateReadyListener(System.Collections.Generic.List<IBtlMgrAnyStateReadyListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateReadyListener;
        var component = (BtlMgrAnyStateReadyListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateReadyListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateReadyListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateReadyListener);
    }

    /// <summary>
    /// Appends to the ready-state subscribers and replaces the slot, which raises the replace event
    /// even when the list object is unchanged.
    /// </summary>
    public void AddBtlMgrAnyStateReadyListener(IBtlMgrAnyStateReadyListener value) {
        var list = hasBtlMgrAnyStateReadyListener ? btlMgrAnyStateReadyListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateReadyListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateReadyListener(list);
    }

    /// <summary>
    /// Needs an attached list. Taking out the only subscriber detaches the component by default.
    /// </summary>
    public void RemoveBtlMgrAnyStateReadyListener(IBtlMgrAnyStateReadyListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateReadyListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateReadyListener();
        } else {
            ReplaceBtlMgrAnyStateReadyListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the restart-state notification.
    /// </summary>
    public BtlMgrAnyStateRestartListenerComponent btlMgrAnyStateRestartListener { get { return (BtlMgrAnyStateRestartListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateRestartListener); } }
    public bool hasBtlMgrAnyStateRestartListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateRestartListener); } }

    public void AddBtlMgrAnyStateRestartListener(System.Collections.Generic.List<IBtlMgrAnyStateRestartListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateRestartListener;
        var component = (BtlMgrAnyStateRestartListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateRestartListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateRestartListener(System.Collections.Generic.List<IBtlMgrAnyStateRestartListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateRestartListener;
        var component = (BtlMgrAnyStateRestartListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateRestartListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateRestartListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateRestartListener);
    }

    /// <summary>
    /// Registers a restart-state subscriber by reusing or creating the list, then replacing it.
    /// </summary>
    public void AddBtlMgrAnyStateRestartListener(IBtlMgrAnyStateRestartListener value) {
        var list = hasBtlMgrAnyStateRestartListener ? btlMgrAnyStateRestartListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateRestartListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateRestartListener(list);
    }

    /// <summary>
    /// Removes a restart-state subscriber. An unknown value still causes a replace; an emptied list
    /// detaches by default.
    /// </summary>
    public void RemoveBtlMgrAnyStateRestartListener(IBtlMgrAnyStateRestartListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateRestartListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateRestartListener();
        } else {
            ReplaceBtlMgrAnyStateRestartListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the story-state notification, distinct from the story-started subscribers
    /// further down.
    /// </summary>
    public BtlMgrAnyStateStoryListenerComponent btlMgrAnyStateStoryListener { get { return (BtlMgrAnyStateStoryListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateStoryListener); } }
    public bool hasBtlMgrAnyStateStoryListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateStoryListener); } }

    public void AddBtlMgrAnyStateStoryListener(System.Collections.Generic.List<IBtlMgrAnyStateStoryListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateStoryListener;
        var component = (BtlMgrAnyStateStoryListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateStoryListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateStoryListener(System.Collections.Generic.List<IBtlMgrAnyStateStoryListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateStoryListener;
        var component = (BtlMgrAnyStateStoryListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateStoryListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateStoryListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateStoryListener);
    }

    /// <summary>
    /// Adds a story-state subscriber with the same in-place append and Replace as the other
    /// listener slots.
    /// </summary>
    public void AddBtlMgrAnyStateStoryListener(IBtlMgrAnyStateStoryListener value) {
        var list = hasBtlMgrAnyStateStoryListener ? btlMgrAnyStateStoryListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateStoryListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateStoryListener(list);
    }

    /// <summary>
    /// Unregisters a story-state subscriber; reading the slot first means an entity without these
    /// listeners throws here.
    /// </summary>
    public void RemoveBtlMgrAnyStateStoryListener(IBtlMgrAnyStateStoryListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateStoryListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateStoryListener();
        } else {
            ReplaceBtlMgrAnyStateStoryListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the teardown-state notification.
    /// </summary>
    public BtlMgrAnyStateTeardownListenerComponent btlMgrAnyStateTeardownListener { get { return (BtlMgrAnyStateTeardownListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTeardownListener); } }
    public bool hasBtlMgrAnyStateTeardownListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTeardownListener); } }

    public void AddBtlMgrAnyStateTeardownListener(System.Collections.Generic.List<IBtlMgrAnyStateTeardownListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateTeardownListener;
        var component = (BtlMgrAnyStateTeardownListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateTeardownListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateTeardownListener(System.Collections.Generic.List<IBtlMgrAnyStateTeardownListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateTeardownListener;
        var component = (BtlMgrAnyStateTeardownListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateTeardownListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateTeardownListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTeardownListener);
    }

    /// <summary>
    /// Appends a teardown-state subscriber, creating the list on first use.
    /// </summary>
    public void AddBtlMgrAnyStateTeardownListener(IBtlMgrAnyStateTeardownListener value) {
        var list = hasBtlMgrAnyStateTeardownListener ? btlMgrAnyStateTeardownListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateTeardownListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateTeardownListener(list);
    }

    /// <summary>
    /// Removes a teardown-state subscriber. The default flag frees the slot once no subscribers
    /// remain.
    /// </summary>
    public void RemoveBtlMgrAnyStateTeardownListener(IBtlMgrAnyStateTeardownListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateTeardownListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateTeardownListener();
        } else {
            ReplaceBtlMgrAnyStateTeardownListener(list);
        }
    }

    /// <summary>
    /// Subscribers for state transitions. They pair by name with the StateTransition data
    /// component, but this class does not link the two.
    /// </summary>
    public BtlMgrAnyStateTransitionListenerComponent btlMgrAnyStateTransitionListener { get { return (BtlMgrAnyStateTransitionListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTransitionListener); } }
    public bool hasBtlMgrAnyStateTransitionListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTransitionListener); } }

    public void AddBtlMgrAnyStateTransitionListener(System.Collections.Generic.List<IBtlMgrAnyStateTransitionListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateTransitionListener;
        var component = (BtlMgrAnyStateTransitionListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateTransitionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateTransitionListener(System.Collections.Generic.List<IBtlMgrAnyStateTransitionListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateTransitionListener;
        var component = (BtlMgrAnyStateTransitionListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateTransitionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateTransitionListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateTransitionListener);
    }

    /// <summary>
    /// Registers a transition subscriber by appending in place, or to a new list, and replacing the
    /// slot.
    /// </summary>
    public void AddBtlMgrAnyStateTransitionListener(IBtlMgrAnyStateTransitionListener value) {
        var list = hasBtlMgrAnyStateTransitionListener ? btlMgrAnyStateTransitionListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateTransitionListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateTransitionListener(list);
    }

    /// <summary>
    /// Unregisters a transition subscriber. The slot must be filled, and an empty result detaches
    /// by default or stays attached when false is passed.
    /// </summary>
    public void RemoveBtlMgrAnyStateTransitionListener(IBtlMgrAnyStateTransitionListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateTransitionListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateTransitionListener();
        } else {
            ReplaceBtlMgrAnyStateTransitionListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the victory-state notification.
    /// </summary>
    public BtlMgrAnyStateVictoryListenerComponent btlMgrAnyStateVictoryListener { get { return (BtlMgrAnyStateVictoryListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStateVictoryListener); } }
    public bool hasBtlMgrAnyStateVictoryListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStateVictoryListener); } }

    public void AddBtlMgrAnyStateVictoryListener(System.Collections.Generic.List<IBtlMgrAnyStateVictoryListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateVictoryListener;
        var component = (BtlMgrAnyStateVictoryListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateVictoryListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStateVictoryListener(System.Collections.Generic.List<IBtlMgrAnyStateVictoryListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStateVictoryListener;
        var component = (BtlMgrAnyStateVictoryListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStateVictoryListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStateVictoryListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStateVictoryListener);
    }

    /// <summary>
    /// Appends a victory-state subscriber; duplicates are kept as separate entries.
    /// </summary>
    public void AddBtlMgrAnyStateVictoryListener(IBtlMgrAnyStateVictoryListener value) {
        var list = hasBtlMgrAnyStateVictoryListener ? btlMgrAnyStateVictoryListener.value : new System.Collections.Generic.List<IBtlMgrAnyStateVictoryListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStateVictoryListener(list);
    }

    /// <summary>
    /// Removes one victory-state subscriber and either detaches the emptied list or replaces the
    /// remaining one.
    /// </summary>
    public void RemoveBtlMgrAnyStateVictoryListener(IBtlMgrAnyStateVictoryListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStateVictoryListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStateVictoryListener();
        } else {
            ReplaceBtlMgrAnyStateVictoryListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the story-started notification, separate from the story-state subscribers
    /// above.
    /// </summary>
    public BtlMgrAnyStoryStartedListenerComponent btlMgrAnyStoryStartedListener { get { return (BtlMgrAnyStoryStartedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyStoryStartedListener); } }
    public bool hasBtlMgrAnyStoryStartedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyStoryStartedListener); } }

    public void AddBtlMgrAnyStoryStartedListener(System.Collections.Generic.List<IBtlMgrAnyStoryStartedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStoryStartedListener;
        var component = (BtlMgrAnyStoryStartedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStoryStartedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyStoryStartedListener(System.Collections.Generic.List<IBtlMgrAnyStoryStartedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyStoryStartedListener;
        var component = (BtlMgrAnyStoryStartedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyStoryStartedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyStoryStartedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyStoryStartedListener);
    }

    /// <summary>
    /// Registers a story-started subscriber through the reuse-or-create then Replace steps.
    /// </summary>
    public void AddBtlMgrAnyStoryStartedListener(IBtlMgrAnyStoryStartedListener value) {
        var list = hasBtlMgrAnyStoryStartedListener ? btlMgrAnyStoryStartedListener.value : new System.Collections.Generic.List<IBtlMgrAnyStoryStartedListener>();
        list.Add(value);
        ReplaceBtlMgrAnyStoryStartedListener(list);
    }

    /// <summary>
    /// Unregisters a story-started subscriber. It throws if none were ever registered on this
    /// entity.
    /// </summary>
    public void RemoveBtlMgrAnyStoryStartedListener(IBtlMgrAnyStoryStartedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyStoryStartedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyStoryStartedListener();
        } else {
            ReplaceBtlMgrAnyStoryStartedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for time-limit changes. They live in their own slot, apart from the TimeLimit
    /// value component itself.
    /// </summary>
    public BtlMgrAnyTimeLimitListenerComponent btlMgrAnyTimeLimitListener { get { return (BtlMgrAnyTimeLimitListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyTimeLimitListener); } }
    public bool hasBtlMgrAnyTimeLimitListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyTimeLimitListener); } }

    public void AddBtlMgrAnyTimeLimitListener(System.Collections.Generic.List<IBtlMgrAnyTimeLimitListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyTimeLimitListener;
        var component = (BtlMgrAnyTimeLimitListenerComponent)CreateComponent(index, typeof(BtlMgrAnyTimeLimitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyTimeLimitListener(System.Collections.Generic.List<IBtlMgrAnyTimeLimitListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyTimeLimitListener;
        var component = (BtlMgrAnyTimeLimitListenerComponent)CreateComponent(index, typeof(BtlMgrAnyTimeLimitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyTimeLimitListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyTimeLimitListener);
    }

    /// <summary>
    /// Appends a time-limit subscriber and re-replaces the slot so observers of it run.
    /// </summary>
    public void AddBtlMgrAnyTimeLimitListener(IBtlMgrAnyTimeLimitListener value) {
        var list = hasBtlMgrAnyTimeLimitListener ? btlMgrAnyTimeLimitListener.value : new System.Collections.Generic.List<IBtlMgrAnyTimeLimitListener>();
        list.Add(value);
        ReplaceBtlMgrAnyTimeLimitListener(list);
    }

    /// <summary>
    /// Removes a time-limit subscriber. Removing the last one detaches the component unless false
    /// is passed.
    /// </summary>
    public void RemoveBtlMgrAnyTimeLimitListener(IBtlMgrAnyTimeLimitListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyTimeLimitListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyTimeLimitListener();
        } else {
            ReplaceBtlMgrAnyTimeLimitListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the unpaused notification, kept apart from the paused subscribers.
    /// </summary>
    public BtlMgrAnyUnpausedListenerComponent btlMgrAnyUnpausedListener { get { return (BtlMgrAnyUnpausedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyUnpausedListener); } }
    public bool hasBtlMgrAnyUnpausedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyUnpausedListener); } }

    public void AddBtlMgrAnyUnpausedListener(System.Collections.Generic.List<IBtlMgrAnyUnpausedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyUnpausedListener;
        var component = (BtlMgrAnyUnpausedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyUnpausedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyUnpausedListener(System.Collections.Generic.List<IBtlMgrAnyUnpausedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyUnpausedListener;
        var component = (BtlMgrAnyUnpausedListenerComponent)CreateComponent(index, typeof(BtlMgrAnyUnpausedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyUnpausedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyUnpausedListener);
    }

    /// <summary>
    /// Adds an unpaused subscriber, creating the list when the slot is empty.
    /// </summary>
    public void AddBtlMgrAnyUnpausedListener(IBtlMgrAnyUnpausedListener value) {
        var list = hasBtlMgrAnyUnpausedListener ? btlMgrAnyUnpausedListener.value : new System.Collections.Generic.List<IBtlMgrAnyUnpausedListener>();
        list.Add(value);
        ReplaceBtlMgrAnyUnpausedListener(list);
    }

    /// <summary>
    /// Removes an unpaused subscriber; the slot must be filled beforehand.
    /// </summary>
    public void RemoveBtlMgrAnyUnpausedListener(IBtlMgrAnyUnpausedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyUnpausedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyUnpausedListener();
        } else {
            ReplaceBtlMgrAnyUnpausedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for wave changes. Registering here does not touch the Wave value component.
    /// </summary>
    public BtlMgrAnyWaveListenerComponent btlMgrAnyWaveListener { get { return (BtlMgrAnyWaveListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrAnyWaveListener); } }
    public bool hasBtlMgrAnyWaveListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrAnyWaveListener); } }

    public void AddBtlMgrAnyWaveListener(System.Collections.Generic.List<IBtlMgrAnyWaveListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyWaveListener;
        var component = (BtlMgrAnyWaveListenerComponent)CreateComponent(index, typeof(BtlMgrAnyWaveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrAnyWaveListener(System.Collections.Generic.List<IBtlMgrAnyWaveListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrAnyWaveListener;
        var component = (BtlMgrAnyWaveListenerComponent)CreateComponent(index, typeof(BtlMgrAnyWaveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrAnyWaveListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrAnyWaveListener);
    }

    /// <summary>
    /// Registers a wave subscriber by in-place append followed by Replace.
    /// </summary>
    public void AddBtlMgrAnyWaveListener(IBtlMgrAnyWaveListener value) {
        var list = hasBtlMgrAnyWaveListener ? btlMgrAnyWaveListener.value : new System.Collections.Generic.List<IBtlMgrAnyWaveListener>();
        list.Add(value);
        ReplaceBtlMgrAnyWaveListener(list);
    }

    /// <summary>
    /// Unregisters a wave subscriber. An emptied list detaches by default, so a later single Add
    /// starts a fresh list.
    /// </summary>
    public void RemoveBtlMgrAnyWaveListener(IBtlMgrAnyWaveListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrAnyWaveListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrAnyWaveListener();
        } else {
            ReplaceBtlMgrAnyWaveListener(list);
        }
    }

    /// <summary>
    /// Arena battle details as three strings. Like every getter, this throws on an empty slot.
    /// </summary>
    public BtlMgr.ArenaInfoComponent btlMgrArenaInfo { get { return (BtlMgr.ArenaInfoComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrArenaInfo); } }
    public bool hasBtlMgrArenaInfo { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrArenaInfo); } }

    /// <summary>
    /// All three fields are written on each call because CreateComponent may return a pooled
    /// instance that still carries another battle's values. Throws if arena info is already
    /// attached.
    /// </summary>
    public void AddBtlMgrArenaInfo(string newBattleID, string newOpenID, string newOthPlGaUID) {
        var index = BattleManagerComponentsLookup.BtlMgrArenaInfo;
        var component = (BtlMgr.ArenaInfoComponent)CreateComponent(index, typeof(BtlMgr.ArenaInfoComponent));
        component.BattleID = newBattleID;
        component.OpenID = newOpenID;
        component.OthPlGaUID = newOthPlGaUID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three strings together. There is no partial update, so callers changing one
    /// field pass the current values of the other two.
    /// </summary>
    public void ReplaceBtlMgrArenaInfo(string newBattleID, string newOpenID, string newOthPlGaUID) {
        var index = BattleManagerComponentsLookup.BtlMgrArenaInfo;
        var component = (BtlMgr.ArenaInfoComponent)CreateComponent(index, typeof(BtlMgr.ArenaInfoComponent));
        component.BattleID = newBattleID;
        component.OpenID = newOpenID;
        component.OthPlGaUID = newOthPlGaUID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches arena info; throws if none is attached.
    /// </summary>
    public void RemoveBtlMgrArenaInfo() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrArenaInfo);
    }

    /// <summary>
    /// Background identifier string for the battle; check hasBtlMgrBackgroundID before reading.
    /// </summary>
    public BtlMgr.BackgroundIDComponent btlMgrBackgroundID { get { return (BtlMgr.BackgroundIDComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrBackgroundID); } }
    public bool hasBtlMgrBackgroundID { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrBackgroundID); } }

    /// <summary>
    /// Attaches the background ID and throws if one is already set; ReplaceBtlMgrBackgroundID
    /// covers both cases.
    /// </summary>
    public void AddBtlMgrBackgroundID(string newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrBackgroundID;
        var component = (BtlMgr.BackgroundIDComponent)CreateComponent(index, typeof(BtlMgr.BackgroundIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the background ID in either state and raises the replace event, even for an unchanged
    /// string.
    /// </summary>
    public void ReplaceBtlMgrBackgroundID(string newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrBackgroundID;
        var component = (BtlMgr.BackgroundIDComponent)CreateComponent(index, typeof(BtlMgr.BackgroundIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrBackgroundID() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrBackgroundID);
    }

    /// <summary>
    /// Debug component holding an int Mode. This class stores the number without checking or
    /// interpreting it.
    /// </summary>
    public BtlMgr.Debug.NoDieByDamageComponent btlMgrDebugNoDieByDamage { get { return (BtlMgr.Debug.NoDieByDamageComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrDebugNoDieByDamage); } }
    public bool hasBtlMgrDebugNoDieByDamage { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrDebugNoDieByDamage); } }

    /// <summary>
    /// Attaches the mode and throws if a mode is already attached; use Replace to switch modes.
    /// </summary>
    public void AddBtlMgrDebugNoDieByDamage(int newMode) {
        var index = BattleManagerComponentsLookup.BtlMgrDebugNoDieByDamage;
        var component = (BtlMgr.Debug.NoDieByDamageComponent)CreateComponent(index, typeof(BtlMgr.Debug.NoDieByDamageComponent));
        component.Mode = newMode;
        AddComponent(index, component);
    }

    /// <summary>
    /// Switches or sets the mode, adding the component if it was absent.
    /// </summary>
    public void ReplaceBtlMgrDebugNoDieByDamage(int newMode) {
        var index = BattleManagerComponentsLookup.BtlMgrDebugNoDieByDamage;
        var component = (BtlMgr.Debug.NoDieByDamageComponent)CreateComponent(index, typeof(BtlMgr.Debug.NoDieByDamageComponent));
        component.Mode = newMode;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the debug mode; throws if it was never set.
    /// </summary>
    public void RemoveBtlMgrDebugNoDieByDamage() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrDebugNoDieByDamage);
    }

    /// <summary>
    /// Flag property: reading tests whether the component is attached, writing true attaches one
    /// and writing false detaches it. Assigning the value it already has does nothing, so repeated
    /// assignments never reach Entitas' add or remove exceptions.
    /// </summary>
    public bool isBtlMgrDebugSuppressDamageLog {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrDebugSuppressDamageLog); }
        set {
            // This equality guard keeps the setter idempotent. Without it, setting true twice
            // would call AddComponent on a filled slot and throw, and setting false twice would
            // call RemoveComponent on an empty one.
            if (value != isBtlMgrDebugSuppressDamageLog) {
                var index = BattleManagerComponentsLookup.BtlMgrDebugSuppressDamageLog;
                if (value) {
                    // Prefers a pooled instance, for example the one pushed back the last time
                    // this flag was cleared, and falls back to the class-wide shared instance only
                    // when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrDebugSuppressDamageLogComponent;

                    AddComponent(index, component);
                } else {
                    // Detaching pushes the instance into this index's pool, and the next true
                    // assignment pops it from there.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Per-frame time values for the battle, with two floats, Value and UntouchedValue. Throws when
    /// absent.
    /// </summary>
    public BtlMgr.DeltaTimeComponent btlMgrDeltaTime { get { return (BtlMgr.DeltaTimeComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrDeltaTime); } }
    public bool hasBtlMgrDeltaTime { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrDeltaTime); } }

    /// <summary>
    /// Both floats are written on each call. The component has no way to set one while keeping the
    /// other, and a pooled instance would otherwise keep old numbers.
    /// </summary>
    public void AddBtlMgrDeltaTime(float newValue, float newUntouchedValue) {
        var index = BattleManagerComponentsLookup.BtlMgrDeltaTime;
        var component = (BtlMgr.DeltaTimeComponent)CreateComponent(index, typeof(BtlMgr.DeltaTimeComponent));
        component.Value = newValue;
        component.UntouchedValue = newUntouchedValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates both time values together. Callers changing only one pass the current value of the
    /// other, for example (0.016, 0.016) followed by (0.008, 0.016) changes only Value.
    /// </summary>
    public void ReplaceBtlMgrDeltaTime(float newValue, float newUntouchedValue) {
        var index = BattleManagerComponentsLookup.BtlMgrDeltaTime;
        var component = (BtlMgr.DeltaTimeComponent)CreateComponent(index, typeof(BtlMgr.DeltaTimeComponent));
        component.Value = newValue;
        component.UntouchedValue = newUntouchedValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrDeltaTime() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrDeltaTime);
    }

    /// <summary>
    /// Marker flag only. Setting it attaches a component and does not destroy or disable the
    /// entity. It uses the same guard-then-pool-or-shared-instance setter as the other flags.
    /// </summary>
    public bool isBtlMgrDestroyed {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrDestroyed); }
        set {
            if (value != isBtlMgrDestroyed) {
                var index = BattleManagerComponentsLookup.BtlMgrDestroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrDestroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Subscribers for the destroyed marker. This class never calls them when isBtlMgrDestroyed
    /// changes.
    /// </summary>
    public BtlMgrDestroyedListenerComponent btlMgrDestroyedListener { get { return (BtlMgrDestroyedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrDestroyedListener); } }
    public bool hasBtlMgrDestroyedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrDestroyedListener); } }

    public void AddBtlMgrDestroyedListener(System.Collections.Generic.List<IBtlMgrDestroyedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrDestroyedListener;
        var component = (BtlMgrDestroyedListenerComponent)CreateComponent(index, typeof(BtlMgrDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrDestroyedListener(System.Collections.Generic.List<IBtlMgrDestroyedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrDestroyedListener;
        var component = (BtlMgrDestroyedListenerComponent)CreateComponent(index, typeof(BtlMgrDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrDestroyedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrDestroyedListener);
    }

    /// <summary>
    /// Appends a destroyed-marker subscriber, creating the list on first use, and replaces the slot
    /// so the change is announced.
    /// </summary>
    public void AddBtlMgrDestroyedListener(IBtlMgrDestroyedListener value) {
        var list = hasBtlMgrDestroyedListener ? btlMgrDestroyedListener.value : new System.Collections.Generic.List<IBtlMgrDestroyedListener>();
        list.Add(value);
        ReplaceBtlMgrDestroyedListener(list);
    }

    /// <summary>
    /// Removes a destroyed-marker subscriber; the slot must already hold a list.
    /// </summary>
    public void RemoveBtlMgrDestroyedListener(IBtlMgrDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrDestroyedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrDestroyedListener();
        } else {
            ReplaceBtlMgrDestroyedListener(list);
        }
    }

    /// <summary>
    /// Marker flag with no data. Setting it to its current value is a no-op; otherwise it adds or
    /// removes the component.
    /// </summary>
    public bool isBtlMgrEclipseAutoClear {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEclipseAutoClear); }
        set {
            if (value != isBtlMgrEclipseAutoClear) {
                var index = BattleManagerComponentsLookup.BtlMgrEclipseAutoClear;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrEclipseAutoClearComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag; repeated true or false assignments are ignored thanks to the equality check.
    /// </summary>
    public bool isBtlMgrEntryBattleCompletelyFinishedAtUI {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleCompletelyFinishedAtUI); }
        set {
            if (value != isBtlMgrEntryBattleCompletelyFinishedAtUI) {
                var index = BattleManagerComponentsLookup.BtlMgrEntryBattleCompletelyFinishedAtUI;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrEntryBattleCompletelyFinishedAtUIComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds an API command string and a response object. The response is stored by reference, so
    /// edits to that object are visible here without any replace event.
    /// </summary>
    public BtlMgr.EntryBattleFinishedResComponent btlMgrEntryBattleFinishedRes { get { return (BtlMgr.EntryBattleFinishedResComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleFinishedRes); } }
    public bool hasBtlMgrEntryBattleFinishedRes { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleFinishedRes); } }

    /// <summary>
    /// Writes both fields before attaching, so no pooled leftovers remain. Throws if a finished
    /// result is already attached.
    /// </summary>
    public void AddBtlMgrEntryBattleFinishedRes(string newApiCmd, FF.FuncResBase newRes) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleFinishedRes;
        var component = (BtlMgr.EntryBattleFinishedResComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleFinishedResComponent));
        component.ApiCmd = newApiCmd;
        component.Res = newRes;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores a new command and response pair, adding the component if the slot was empty.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleFinishedRes(string newApiCmd, FF.FuncResBase newRes) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleFinishedRes;
        var component = (BtlMgr.EntryBattleFinishedResComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleFinishedResComponent));
        component.ApiCmd = newApiCmd;
        component.Res = newRes;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the stored result; throws if none is attached.
    /// </summary>
    public void RemoveBtlMgrEntryBattleFinishedRes() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleFinishedRes);
    }

    /// <summary>
    /// Entry battle identifier kept as an ObscuredString from the CodeStage.AntiCheat library
    /// rather than a plain string.
    /// </summary>
    public BtlMgr.EntryBattleIDComponent btlMgrEntryBattleID { get { return (BtlMgr.EntryBattleIDComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleID); } }
    public bool hasBtlMgrEntryBattleID { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleID); } }

    /// <summary>
    /// Attaches the identifier; throws if one is already present.
    /// </summary>
    public void AddBtlMgrEntryBattleID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleID;
        var component = (BtlMgr.EntryBattleIDComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets or changes the identifier in either slot state and raises the replace event.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleID;
        var component = (BtlMgr.EntryBattleIDComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEntryBattleID() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleID);
    }

    /// <summary>
    /// Pairs an ObscuredString OpenID with an ObscuredInt CostNo, both from CodeStage.AntiCheat.
    /// </summary>
    public BtlMgr.EntryBattleOperaInfoComponent btlMgrEntryBattleOperaInfo { get { return (BtlMgr.EntryBattleOperaInfoComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleOperaInfo); } }
    public bool hasBtlMgrEntryBattleOperaInfo { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleOperaInfo); } }

    /// <summary>
    /// Both fields are assigned on each call so a recycled instance cannot keep an earlier CostNo.
    /// Throws if the info is already attached.
    /// </summary>
    public void AddBtlMgrEntryBattleOperaInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newOpenID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCostNo) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleOperaInfo;
        var component = (BtlMgr.EntryBattleOperaInfoComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleOperaInfoComponent));
        component.OpenID = newOpenID;
        component.CostNo = newCostNo;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both values at once; there is no single-field update.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleOperaInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newOpenID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCostNo) {
        var index = BattleManagerComponentsLookup.BtlMgrEntryBattleOperaInfo;
        var component = (BtlMgr.EntryBattleOperaInfoComponent)CreateComponent(index, typeof(BtlMgr.EntryBattleOperaInfoComponent));
        component.OpenID = newOpenID;
        component.CostNo = newCostNo;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEntryBattleOperaInfo() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEntryBattleOperaInfo);
    }

    /// <summary>
    /// Subscribers for the idle-battle-teardowned event. They are stored but never invoked here,
    /// and the matching marker flag is isBtlMgrEventIdleBattleTeardowned.
    /// </summary>
    public BtlMgrEventAnyIdleBattleTeardownedListenerComponent btlMgrEventAnyIdleBattleTeardownedListener { get { return (BtlMgrEventAnyIdleBattleTeardownedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIdleBattleTeardownedListener); } }
    public bool hasBtlMgrEventAnyIdleBattleTeardownedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIdleBattleTeardownedListener); } }

    public void AddBtlMgrEventAnyIdleBattleTeardownedListener(System.Collections.Generic.List<IBtlMgrEventAnyIdleBattleTeardownedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyIdleBattleTeardownedListener;
        var component = (BtlMgrEventAnyIdleBattleTeardownedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyIdleBattleTeardownedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrEventAnyIdleBattleTeardownedListener(System.Collections.Generic.List<IBtlMgrEventAnyIdleBattleTeardownedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyIdleBattleTeardownedListener;
        var component = (BtlMgrEventAnyIdleBattleTeardownedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyIdleBattleTeardownedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventAnyIdleBattleTeardownedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIdleBattleTeardownedListener);
    }

    /// <summary>
    /// Registers one subscriber, reusing the attached list or creating one, then re-replaces the
    /// slot.
    /// </summary>
    public void AddBtlMgrEventAnyIdleBattleTeardownedListener(IBtlMgrEventAnyIdleBattleTeardownedListener value) {
        var list = hasBtlMgrEventAnyIdleBattleTeardownedListener ? btlMgrEventAnyIdleBattleTeardownedListener.value : new System.Collections.Generic.List<IBtlMgrEventAnyIdleBattleTeardownedListener>();
        list.Add(value);
        ReplaceBtlMgrEventAnyIdleBattleTeardownedListener(list);
    }

    /// <summary>
    /// Unregisters a subscriber. It reads the slot first, so the component must be attached, and
    /// detaches it when the list empties unless false is passed.
    /// </summary>
    public void RemoveBtlMgrEventAnyIdleBattleTeardownedListener(IBtlMgrEventAnyIdleBattleTeardownedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrEventAnyIdleBattleTeardownedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrEventAnyIdleBattleTeardownedListener();
        } else {
            ReplaceBtlMgrEventAnyIdleBattleTeardownedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the wave-extra-time-added event; read only after checking the has-property.
    /// </summary>
    public BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent btlMgrEventAnyIncidentWaveExtraTimeAddedListener { get { return (BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener); } }
    public bool hasBtlMgrEventAnyIncidentWaveExtraTimeAddedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener); } }

    public void AddBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(System.Collections.Generic.List<IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener;
        var component = (BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(System.Collections.Generic.List<IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener;
        var component = (BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyIncidentWaveExtraTimeAddedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventAnyIncidentWaveExtraTimeAddedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener);
    }

    /// <summary>
    /// Appends one subscriber in place and replaces, which also covers the first-registration case
    /// by building a new list.
    /// </summary>
    public void AddBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener value) {
        var list = hasBtlMgrEventAnyIncidentWaveExtraTimeAddedListener ? btlMgrEventAnyIncidentWaveExtraTimeAddedListener.value : new System.Collections.Generic.List<IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener>();
        list.Add(value);
        ReplaceBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(list);
    }

    /// <summary>
    /// Removes one subscriber. An emptied list frees the slot by default.
    /// </summary>
    public void RemoveBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrEventAnyIncidentWaveExtraTimeAddedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrEventAnyIncidentWaveExtraTimeAddedListener();
        } else {
            ReplaceBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the main-battle-restarted event, kept in a slot separate from the
    /// isBtlMgrEventMainBattleRestarted marker.
    /// </summary>
    public BtlMgrEventAnyMainBattleRestartedListenerComponent btlMgrEventAnyMainBattleRestartedListener { get { return (BtlMgrEventAnyMainBattleRestartedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventAnyMainBattleRestartedListener); } }
    public bool hasBtlMgrEventAnyMainBattleRestartedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventAnyMainBattleRestartedListener); } }

    public void AddBtlMgrEventAnyMainBattleRestartedListener(System.Collections.Generic.List<IBtlMgrEventAnyMainBattleRestartedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyMainBattleRestartedListener;
        var component = (BtlMgrEventAnyMainBattleRestartedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyMainBattleRestartedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrEventAnyMainBattleRestartedListener(System.Collections.Generic.List<IBtlMgrEventAnyMainBattleRestartedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyMainBattleRestartedListener;
        var component = (BtlMgrEventAnyMainBattleRestartedListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyMainBattleRestartedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventAnyMainBattleRestartedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventAnyMainBattleRestartedListener);
    }

    /// <summary>
    /// Adds a restart-event subscriber through the reuse-or-create then Replace steps.
    /// </summary>
    public void AddBtlMgrEventAnyMainBattleRestartedListener(IBtlMgrEventAnyMainBattleRestartedListener value) {
        var list = hasBtlMgrEventAnyMainBattleRestartedListener ? btlMgrEventAnyMainBattleRestartedListener.value : new System.Collections.Generic.List<IBtlMgrEventAnyMainBattleRestartedListener>();
        list.Add(value);
        ReplaceBtlMgrEventAnyMainBattleRestartedListener(list);
    }

    /// <summary>
    /// Removes a restart-event subscriber; throws when the slot is empty.
    /// </summary>
    public void RemoveBtlMgrEventAnyMainBattleRestartedListener(IBtlMgrEventAnyMainBattleRestartedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrEventAnyMainBattleRestartedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrEventAnyMainBattleRestartedListener();
        } else {
            ReplaceBtlMgrEventAnyMainBattleRestartedListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the story-finish-pending event.
    /// </summary>
    public BtlMgrEventAnyStoryFinishPendingListenerComponent btlMgrEventAnyStoryFinishPendingListener { get { return (BtlMgrEventAnyStoryFinishPendingListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventAnyStoryFinishPendingListener); } }
    public bool hasBtlMgrEventAnyStoryFinishPendingListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventAnyStoryFinishPendingListener); } }

    public void AddBtlMgrEventAnyStoryFinishPendingListener(System.Collections.Generic.List<IBtlMgrEventAnyStoryFinishPendingListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyStoryFinishPendingListener;
        var component = (BtlMgrEventAnyStoryFinishPendingListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyStoryFinishPendingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrEventAnyStoryFinishPendingListener(System.Collections.Generic.List<IBtlMgrEventAnyStoryFinishPendingListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyStoryFinishPendingListener;
        var component = (BtlMgrEventAnyStoryFinishPendingListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyStoryFinishPendingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventAnyStoryFinishPendingListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventAnyStoryFinishPendingListener);
    }

    /// <summary>
    /// Appends a subscriber and re-replaces the slot; the same listener added twice is stored
    /// twice.
    /// </summary>
    public void AddBtlMgrEventAnyStoryFinishPendingListener(IBtlMgrEventAnyStoryFinishPendingListener value) {
        var list = hasBtlMgrEventAnyStoryFinishPendingListener ? btlMgrEventAnyStoryFinishPendingListener.value : new System.Collections.Generic.List<IBtlMgrEventAnyStoryFinishPendingListener>();
        list.Add(value);
        ReplaceBtlMgrEventAnyStoryFinishPendingListener(list);
    }

    /// <summary>
    /// Removes the first matching subscriber only, then detaches or replaces depending on the count
    /// and the flag.
    /// </summary>
    public void RemoveBtlMgrEventAnyStoryFinishPendingListener(IBtlMgrEventAnyStoryFinishPendingListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrEventAnyStoryFinishPendingListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrEventAnyStoryFinishPendingListener();
        } else {
            ReplaceBtlMgrEventAnyStoryFinishPendingListener(list);
        }
    }

    /// <summary>
    /// Subscribers for the Tuto1Unit event, whose data sits in the btlMgrEventTuto1Unit component.
    /// </summary>
    public BtlMgrEventAnyTuto1UnitListenerComponent btlMgrEventAnyTuto1UnitListener { get { return (BtlMgrEventAnyTuto1UnitListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventAnyTuto1UnitListener); } }
    public bool hasBtlMgrEventAnyTuto1UnitListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventAnyTuto1UnitListener); } }

    public void AddBtlMgrEventAnyTuto1UnitListener(System.Collections.Generic.List<IBtlMgrEventAnyTuto1UnitListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyTuto1UnitListener;
        var component = (BtlMgrEventAnyTuto1UnitListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyTuto1UnitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrEventAnyTuto1UnitListener(System.Collections.Generic.List<IBtlMgrEventAnyTuto1UnitListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventAnyTuto1UnitListener;
        var component = (BtlMgrEventAnyTuto1UnitListenerComponent)CreateComponent(index, typeof(BtlMgrEventAnyTuto1UnitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventAnyTuto1UnitListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventAnyTuto1UnitListener);
    }

    /// <summary>
    /// Registers a Tuto1Unit subscriber, creating the list on first use.
    /// </summary>
    public void AddBtlMgrEventAnyTuto1UnitListener(IBtlMgrEventAnyTuto1UnitListener value) {
        var list = hasBtlMgrEventAnyTuto1UnitListener ? btlMgrEventAnyTuto1UnitListener.value : new System.Collections.Generic.List<IBtlMgrEventAnyTuto1UnitListener>();
        list.Add(value);
        ReplaceBtlMgrEventAnyTuto1UnitListener(list);
    }

    /// <summary>
    /// Unregisters a Tuto1Unit subscriber; the slot must hold a list or the read throws.
    /// </summary>
    public void RemoveBtlMgrEventAnyTuto1UnitListener(IBtlMgrEventAnyTuto1UnitListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrEventAnyTuto1UnitListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrEventAnyTuto1UnitListener();
        } else {
            ReplaceBtlMgrEventAnyTuto1UnitListener(list);
        }
    }

    /// <summary>
    /// Marker flag for the idle-battle-teardowned event. Its pool-or-shared-instance setter matches
    /// the other flags, and setting it does not notify the subscriber list above.
    /// </summary>
    public bool isBtlMgrEventIdleBattleTeardowned {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventIdleBattleTeardowned); }
        set {
            if (value != isBtlMgrEventIdleBattleTeardowned) {
                var index = BattleManagerComponentsLookup.BtlMgrEventIdleBattleTeardowned;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrEventIdleBattleTeardownedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Carries a single float Value for the wave-extra-time-added event.
    /// </summary>
    public BtlMgr.Event.IncidentWaveExtraTimeAddedComponent btlMgrEventIncidentWaveExtraTimeAdded { get { return (BtlMgr.Event.IncidentWaveExtraTimeAddedComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventIncidentWaveExtraTimeAdded); } }
    public bool hasBtlMgrEventIncidentWaveExtraTimeAdded { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventIncidentWaveExtraTimeAdded); } }

    /// <summary>
    /// Attaches the float; throws if the component is already there, so re-announcing goes through
    /// Replace.
    /// </summary>
    public void AddBtlMgrEventIncidentWaveExtraTimeAdded(float newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventIncidentWaveExtraTimeAdded;
        var component = (BtlMgr.Event.IncidentWaveExtraTimeAddedComponent)CreateComponent(index, typeof(BtlMgr.Event.IncidentWaveExtraTimeAddedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes the float and replaces. A new instance every time means observers fire even for an
    /// unchanged number.
    /// </summary>
    public void ReplaceBtlMgrEventIncidentWaveExtraTimeAdded(float newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrEventIncidentWaveExtraTimeAdded;
        var component = (BtlMgr.Event.IncidentWaveExtraTimeAddedComponent)CreateComponent(index, typeof(BtlMgr.Event.IncidentWaveExtraTimeAddedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the event data; throws on an empty slot.
    /// </summary>
    public void RemoveBtlMgrEventIncidentWaveExtraTimeAdded() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventIncidentWaveExtraTimeAdded);
    }

    /// <summary>
    /// Marker flag for the main-battle-restarted event. It is a plain add or remove with no
    /// attached data.
    /// </summary>
    public bool isBtlMgrEventMainBattleRestarted {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventMainBattleRestarted); }
        set {
            if (value != isBtlMgrEventMainBattleRestarted) {
                var index = BattleManagerComponentsLookup.BtlMgrEventMainBattleRestarted;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrEventMainBattleRestartedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Event data holding the pending story's ID string.
    /// </summary>
    public BtlMgr.Event.StoryFinishPendingComponent btlMgrEventStoryFinishPending { get { return (BtlMgr.Event.StoryFinishPendingComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrEventStoryFinishPending); } }
    public bool hasBtlMgrEventStoryFinishPending { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventStoryFinishPending); } }

    /// <summary>
    /// Attaches the story ID; throws if a pending story is already recorded.
    /// </summary>
    public void AddBtlMgrEventStoryFinishPending(string newStoryID) {
        var index = BattleManagerComponentsLookup.BtlMgrEventStoryFinishPending;
        var component = (BtlMgr.Event.StoryFinishPendingComponent)CreateComponent(index, typeof(BtlMgr.Event.StoryFinishPendingComponent));
        component.StoryID = newStoryID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Records a story ID in either slot state, raising the replace event.
    /// </summary>
    public void ReplaceBtlMgrEventStoryFinishPending(string newStoryID) {
        var index = BattleManagerComponentsLookup.BtlMgrEventStoryFinishPending;
        var component = (BtlMgr.Event.StoryFinishPendingComponent)CreateComponent(index, typeof(BtlMgr.Event.StoryFinishPendingComponent));
        component.StoryID = newStoryID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the pending story; throws if none is recorded.
    /// </summary>
    public void RemoveBtlMgrEventStoryFinishPending() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventStoryFinishPending);
    }

    /// <summary>
    /// Event data with two ints, UnitEid and TutoIdx. The component class is Tuto1Unit, but the
    /// accessor pattern is the same as elsewhere.
    /// </summary>
    public BtlMgr.Event.Tuto1Unit btlMgrEventTuto1Unit { get { return (BtlMgr.Event.Tuto1Unit)GetComponent(BattleManagerComponentsLookup.BtlMgrEventTuto1Unit); } }
    public bool hasBtlMgrEventTuto1Unit { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrEventTuto1Unit); } }

    /// <summary>
    /// Writes both ints before attaching so a pooled instance cannot keep an old TutoIdx. Throws if
    /// already attached.
    /// </summary>
    public void AddBtlMgrEventTuto1Unit(int newUnitEid, int newTutoIdx) {
        var index = BattleManagerComponentsLookup.BtlMgrEventTuto1Unit;
        var component = (BtlMgr.Event.Tuto1Unit)CreateComponent(index, typeof(BtlMgr.Event.Tuto1Unit));
        component.UnitEid = newUnitEid;
        component.TutoIdx = newTutoIdx;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both ints together in either slot state.
    /// </summary>
    public void ReplaceBtlMgrEventTuto1Unit(int newUnitEid, int newTutoIdx) {
        var index = BattleManagerComponentsLookup.BtlMgrEventTuto1Unit;
        var component = (BtlMgr.Event.Tuto1Unit)CreateComponent(index, typeof(BtlMgr.Event.Tuto1Unit));
        component.UnitEid = newUnitEid;
        component.TutoIdx = newTutoIdx;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrEventTuto1Unit() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrEventTuto1Unit);
    }

    /// <summary>
    /// Cleared group count as an ObscuredInt. Reading an empty slot throws.
    /// </summary>
    public BtlMgr.IncidentDefClearedGroupCountComponent btlMgrIncidentDefClearedGroupCount { get { return (BtlMgr.IncidentDefClearedGroupCountComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefClearedGroupCount); } }
    public bool hasBtlMgrIncidentDefClearedGroupCount { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefClearedGroupCount); } }

    /// <summary>
    /// Attaches the initial count and throws when a count already exists. Ongoing updates use
    /// Replace.
    /// </summary>
    public void AddBtlMgrIncidentDefClearedGroupCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefClearedGroupCount;
        var component = (BtlMgr.IncidentDefClearedGroupCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefClearedGroupCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the count: read Value, compute the new number, and pass it here. For example, Value
    /// 2 becomes 3 after one more group clears. Each call raises the replace event.
    /// </summary>
    public void ReplaceBtlMgrIncidentDefClearedGroupCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefClearedGroupCount;
        var component = (BtlMgr.IncidentDefClearedGroupCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefClearedGroupCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentDefClearedGroupCount() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefClearedGroupCount);
    }

    /// <summary>
    /// Index of the current incident-def group as an ObscuredInt.
    /// </summary>
    public BtlMgr.IncidentDefCurrentGroupIndexComponent btlMgrIncidentDefCurrentGroupIndex { get { return (BtlMgr.IncidentDefCurrentGroupIndexComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefCurrentGroupIndex); } }
    public bool hasBtlMgrIncidentDefCurrentGroupIndex { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefCurrentGroupIndex); } }

    /// <summary>
    /// Attaches the starting index; throws if an index is already stored.
    /// </summary>
    public void AddBtlMgrIncidentDefCurrentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefCurrentGroupIndex;
        var component = (BtlMgr.IncidentDefCurrentGroupIndexComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefCurrentGroupIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moves to another group index, for example 0 then 1, adding the component if the slot was
    /// empty.
    /// </summary>
    public void ReplaceBtlMgrIncidentDefCurrentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefCurrentGroupIndex;
        var component = (BtlMgr.IncidentDefCurrentGroupIndexComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefCurrentGroupIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentDefCurrentGroupIndex() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefCurrentGroupIndex);
    }

    /// <summary>
    /// Per-group extra-time values as a List of ObscuredFloat, stored by reference.
    /// </summary>
    public BtlMgr.IncidentDefGroupExtraTimeStatusComponent btlMgrIncidentDefGroupExtraTimeStatus { get { return (BtlMgr.IncidentDefGroupExtraTimeStatusComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupExtraTimeStatus); } }
    public bool hasBtlMgrIncidentDefGroupExtraTimeStatus { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupExtraTimeStatus); } }

    /// <summary>
    /// Attaches the caller's list itself, not a copy. Later element edits through that list show up
    /// here without any replace event. Throws if already attached.
    /// </summary>
    public void AddBtlMgrIncidentDefGroupExtraTimeStatus(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefGroupExtraTimeStatus;
        var component = (BtlMgr.IncidentDefGroupExtraTimeStatusComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefGroupExtraTimeStatusComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-replacing with the same list object is how in-place edits to group extra times get
    /// announced.
    /// </summary>
    public void ReplaceBtlMgrIncidentDefGroupExtraTimeStatus(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefGroupExtraTimeStatus;
        var component = (BtlMgr.IncidentDefGroupExtraTimeStatusComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefGroupExtraTimeStatusComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentDefGroupExtraTimeStatus() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupExtraTimeStatus);
    }

    /// <summary>
    /// Per-group counts of remaining units as a List of ObscuredInt. ObscuredInt is a struct, so
    /// changing a count means writing a new element back into the list.
    /// </summary>
    public BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent btlMgrIncidentDefGroupIndexUnitLeftCount { get { return (BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupIndexUnitLeftCount); } }
    public bool hasBtlMgrIncidentDefGroupIndexUnitLeftCount { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupIndexUnitLeftCount); } }

    /// <summary>
    /// Stores the caller's list by reference and throws if a list is already attached.
    /// </summary>
    public void AddBtlMgrIncidentDefGroupIndexUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefGroupIndexUnitLeftCount;
        var component = (BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs or re-announces the list. After writing list[i] to a new count, calling this with
    /// the same list makes the change visible to observers.
    /// </summary>
    public void ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDefGroupIndexUnitLeftCount;
        var component = (BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentDefGroupIndexUnitLeftCount() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefGroupIndexUnitLeftCount);
    }

    /// <summary>
    /// Marker flag with no data; repeated assignments of the same value are ignored.
    /// </summary>
    public bool isBtlMgrIncidentDefPortalDestroyed {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDefPortalDestroyed); }
        set {
            if (value != isBtlMgrIncidentDefPortalDestroyed) {
                var index = BattleManagerComponentsLookup.BtlMgrIncidentDefPortalDestroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrIncidentDefPortalDestroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Accumulated value held as an ObscuredLong, so large totals have 64-bit range.
    /// </summary>
    public BtlMgr.IncidentDpsAccumComponent btlMgrIncidentDpsAccum { get { return (BtlMgr.IncidentDpsAccumComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentDpsAccum); } }
    public bool hasBtlMgrIncidentDpsAccum { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentDpsAccum); } }

    /// <summary>
    /// Attaches the starting total; throws if one already exists.
    /// </summary>
    public void AddBtlMgrIncidentDpsAccum(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDpsAccum;
        var component = (BtlMgr.IncidentDpsAccumComponent)CreateComponent(index, typeof(BtlMgr.IncidentDpsAccumComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the running total by passing the new sum, for example 1200 plus 300 gives 1500. Each
    /// call fires the replace event.
    /// </summary>
    public void ReplaceBtlMgrIncidentDpsAccum(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentDpsAccum;
        var component = (BtlMgr.IncidentDpsAccumComponent)CreateComponent(index, typeof(BtlMgr.IncidentDpsAccumComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentDpsAccum() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentDpsAccum);
    }

    /// <summary>
    /// Slime count as an ObscuredInt; check hasBtlMgrIncidentSlimeCount before reading.
    /// </summary>
    public BtlMgr.IncidentSlimeCountComponent btlMgrIncidentSlimeCount { get { return (BtlMgr.IncidentSlimeCountComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrIncidentSlimeCount); } }
    public bool hasBtlMgrIncidentSlimeCount { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrIncidentSlimeCount); } }

    /// <summary>
    /// Attaches the initial count; throws when already attached.
    /// </summary>
    public void AddBtlMgrIncidentSlimeCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentSlimeCount;
        var component = (BtlMgr.IncidentSlimeCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentSlimeCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets a new count in either state. Observers fire on every call because a fresh instance is
    /// always attached.
    /// </summary>
    public void ReplaceBtlMgrIncidentSlimeCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrIncidentSlimeCount;
        var component = (BtlMgr.IncidentSlimeCountComponent)CreateComponent(index, typeof(BtlMgr.IncidentSlimeCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrIncidentSlimeCount() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrIncidentSlimeCount);
    }

    /// <summary>
    /// Marker flag; setting it only toggles component presence and registers nothing.
    /// </summary>
    public bool isBtlMgrListenerUI {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrListenerUI); }
        set {
            if (value != isBtlMgrListenerUI) {
                var index = BattleManagerComponentsLookup.BtlMgrListenerUI;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrListenerUIComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag. This class does nothing to make it one-shot: it can be cleared and set again
    /// like any other flag.
    /// </summary>
    public bool isBtlMgrMainBattleFirstReady {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrMainBattleFirstReady); }
        set {
            if (value != isBtlMgrMainBattleFirstReady) {
                var index = BattleManagerComponentsLookup.BtlMgrMainBattleFirstReady;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrMainBattleFirstReadyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Party type enum value for the battle.
    /// </summary>
    public BtlMgr.PartyTypeComponent btlMgrPartyType { get { return (BtlMgr.PartyTypeComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrPartyType); } }
    public bool hasBtlMgrPartyType { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrPartyType); } }

    /// <summary>
    /// Attaches the party type and throws if one is already set.
    /// </summary>
    public void AddBtlMgrPartyType(GameEnums.PartyType newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrPartyType;
        var component = (BtlMgr.PartyTypeComponent)CreateComponent(index, typeof(BtlMgr.PartyTypeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets or changes the party type in either slot state.
    /// </summary>
    public void ReplaceBtlMgrPartyType(GameEnums.PartyType newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrPartyType;
        var component = (BtlMgr.PartyTypeComponent)CreateComponent(index, typeof(BtlMgr.PartyTypeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrPartyType() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrPartyType);
    }

    /// <summary>
    /// Marker flag. It is independent of isBtlMgrUnpaused, so setting one leaves the other as it
    /// was and both can be attached at once.
    /// </summary>
    public bool isBtlMgrPaused {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrPaused); }
        set {
            if (value != isBtlMgrPaused) {
                var index = BattleManagerComponentsLookup.BtlMgrPaused;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrPausedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag with the usual idempotent setter.
    /// </summary>
    public bool isBtlMgrPreloadUnitFinished {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrPreloadUnitFinished); }
        set {
            if (value != isBtlMgrPreloadUnitFinished) {
                var index = BattleManagerComponentsLookup.BtlMgrPreloadUnitFinished;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrPreloadUnitFinishedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Subscribers for the battle-defeated proxy event, stored in their own slot and not called
    /// here.
    /// </summary>
    public BtlMgrProxyAnyBattleDefeatedListenerComponent btlMgrProxyAnyBattleDefeatedListener { get { return (BtlMgrProxyAnyBattleDefeatedListenerComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrProxyAnyBattleDefeatedListener); } }
    public bool hasBtlMgrProxyAnyBattleDefeatedListener { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxyAnyBattleDefeatedListener); } }

    public void AddBtlMgrProxyAnyBattleDefeatedListener(System.Collections.Generic.List<IBtlMgrProxyAnyBattleDefeatedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyAnyBattleDefeatedListener;
        var component = (BtlMgrProxyAnyBattleDefeatedListenerComponent)CreateComponent(index, typeof(BtlMgrProxyAnyBattleDefeatedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBtlMgrProxyAnyBattleDefeatedListener(System.Collections.Generic.List<IBtlMgrProxyAnyBattleDefeatedListener> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyAnyBattleDefeatedListener;
        var component = (BtlMgrProxyAnyBattleDefeatedListenerComponent)CreateComponent(index, typeof(BtlMgrProxyAnyBattleDefeatedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrProxyAnyBattleDefeatedListener() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrProxyAnyBattleDefeatedListener);
    }

    /// <summary>
    /// Registers a subscriber, reusing the attached list or making a new one, then re-replaces the
    /// slot.
    /// </summary>
    public void AddBtlMgrProxyAnyBattleDefeatedListener(IBtlMgrProxyAnyBattleDefeatedListener value) {
        var list = hasBtlMgrProxyAnyBattleDefeatedListener ? btlMgrProxyAnyBattleDefeatedListener.value : new System.Collections.Generic.List<IBtlMgrProxyAnyBattleDefeatedListener>();
        list.Add(value);
        ReplaceBtlMgrProxyAnyBattleDefeatedListener(list);
    }

    /// <summary>
    /// Removes a subscriber. The slot must be filled, and the default flag detaches an emptied
    /// list.
    /// </summary>
    public void RemoveBtlMgrProxyAnyBattleDefeatedListener(IBtlMgrProxyAnyBattleDefeatedListener value, bool removeComponentWhenEmpty = true) {
        var list = btlMgrProxyAnyBattleDefeatedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBtlMgrProxyAnyBattleDefeatedListener();
        } else {
            ReplaceBtlMgrProxyAnyBattleDefeatedListener(list);
        }
    }

    /// <summary>
    /// Holds a battle name string and a BattleDefeatType enum together.
    /// </summary>
    public BtlMgr.Proxy.BattleDefeatedComponent btlMgrProxyBattleDefeated { get { return (BtlMgr.Proxy.BattleDefeatedComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrProxyBattleDefeated); } }
    public bool hasBtlMgrProxyBattleDefeated { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxyBattleDefeated); } }

    /// <summary>
    /// Writes both fields before attaching. Throws if the component is already there.
    /// </summary>
    public void AddBtlMgrProxyBattleDefeated(string newBattleName, GameEnums.BattleDefeatType newDefeatType) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyBattleDefeated;
        var component = (BtlMgr.Proxy.BattleDefeatedComponent)CreateComponent(index, typeof(BtlMgr.Proxy.BattleDefeatedComponent));
        component.BattleName = newBattleName;
        component.DefeatType = newDefeatType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces name and defeat type together in either slot state.
    /// </summary>
    public void ReplaceBtlMgrProxyBattleDefeated(string newBattleName, GameEnums.BattleDefeatType newDefeatType) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyBattleDefeated;
        var component = (BtlMgr.Proxy.BattleDefeatedComponent)CreateComponent(index, typeof(BtlMgr.Proxy.BattleDefeatedComponent));
        component.BattleName = newBattleName;
        component.DefeatType = newDefeatType;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrProxyBattleDefeated() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrProxyBattleDefeated);
    }

    /// <summary>
    /// Holds an ObscuredBool Pause and an int UnitEid.
    /// </summary>
    public BtlMgr.Proxy.PauseByBattleTutoComponent btlMgrProxyPauseByBattleTuto { get { return (BtlMgr.Proxy.PauseByBattleTutoComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseByBattleTuto); } }
    public bool hasBtlMgrProxyPauseByBattleTuto { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseByBattleTuto); } }

    /// <summary>
    /// Both fields are set on each call so neither keeps a recycled value. Throws if already
    /// attached.
    /// </summary>
    public void AddBtlMgrProxyPauseByBattleTuto(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPause, int newUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyPauseByBattleTuto;
        var component = (BtlMgr.Proxy.PauseByBattleTutoComponent)CreateComponent(index, typeof(BtlMgr.Proxy.PauseByBattleTutoComponent));
        component.Pause = newPause;
        component.UnitEid = newUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates pause and unit together. Setting Pause false still needs a unit value, and the
    /// component stays attached until Remove is called.
    /// </summary>
    public void ReplaceBtlMgrProxyPauseByBattleTuto(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPause, int newUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyPauseByBattleTuto;
        var component = (BtlMgr.Proxy.PauseByBattleTutoComponent)CreateComponent(index, typeof(BtlMgr.Proxy.PauseByBattleTutoComponent));
        component.Pause = newPause;
        component.UnitEid = newUnitEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrProxyPauseByBattleTuto() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseByBattleTuto);
    }

    /// <summary>
    /// Holds two ObscuredBool flags, Pause and GlobalSkill, plus an int UnitEid.
    /// </summary>
    public BtlMgr.Proxy.PauseBySkillComponent btlMgrProxyPauseBySkill { get { return (BtlMgr.Proxy.PauseBySkillComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseBySkill); } }
    public bool hasBtlMgrProxyPauseBySkill { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseBySkill); } }

    /// <summary>
    /// Writes all three fields before attaching; throws if the component already exists.
    /// </summary>
    public void AddBtlMgrProxyPauseBySkill(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPause, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newGlobalSkill, int newUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyPauseBySkill;
        var component = (BtlMgr.Proxy.PauseBySkillComponent)CreateComponent(index, typeof(BtlMgr.Proxy.PauseBySkillComponent));
        component.Pause = newPause;
        component.GlobalSkill = newGlobalSkill;
        component.UnitEid = newUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three fields at once in either slot state; there is no per-field update.
    /// </summary>
    public void ReplaceBtlMgrProxyPauseBySkill(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPause, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newGlobalSkill, int newUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyPauseBySkill;
        var component = (BtlMgr.Proxy.PauseBySkillComponent)CreateComponent(index, typeof(BtlMgr.Proxy.PauseBySkillComponent));
        component.Pause = newPause;
        component.GlobalSkill = newGlobalSkill;
        component.UnitEid = newUnitEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrProxyPauseBySkill() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrProxyPauseBySkill);
    }

    /// <summary>
    /// Holds a RestartReason value of the same type TransitToRestart uses.
    /// </summary>
    public BtlMgr.Proxy.RestartComponent btlMgrProxyRestart { get { return (BtlMgr.Proxy.RestartComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrProxyRestart); } }
    public bool hasBtlMgrProxyRestart { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxyRestart); } }

    /// <summary>
    /// Attaches the reason and throws if one is already pending; Replace works in both states.
    /// </summary>
    public void AddBtlMgrProxyRestart(BtlMgr.Proxy.RestartReason newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyRestart;
        var component = (BtlMgr.Proxy.RestartComponent)CreateComponent(index, typeof(BtlMgr.Proxy.RestartComponent));
        component.Reason = newReason;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores a new reason, adding the component if absent, and raises the replace event.
    /// </summary>
    public void ReplaceBtlMgrProxyRestart(BtlMgr.Proxy.RestartReason newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrProxyRestart;
        var component = (BtlMgr.Proxy.RestartComponent)CreateComponent(index, typeof(BtlMgr.Proxy.RestartComponent));
        component.Reason = newReason;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrProxyRestart() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrProxyRestart);
    }

    /// <summary>
    /// Marker flag; assigning its current value is a no-op.
    /// </summary>
    public bool isBtlMgrProxySummonEnemies {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrProxySummonEnemies); }
        set {
            if (value != isBtlMgrProxySummonEnemies) {
                var index = BattleManagerComponentsLookup.BtlMgrProxySummonEnemies;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrProxySummonEnemiesComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// A single float delay value.
    /// </summary>
    public BtlMgr.ReadyToCombatDelayComponent btlMgrReadyToCombatDelay { get { return (BtlMgr.ReadyToCombatDelayComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrReadyToCombatDelay); } }
    public bool hasBtlMgrReadyToCombatDelay { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrReadyToCombatDelay); } }

    /// <summary>
    /// Attaches the delay and throws if one exists.
    /// </summary>
    public void AddBtlMgrReadyToCombatDelay(float newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrReadyToCombatDelay;
        var component = (BtlMgr.ReadyToCombatDelayComponent)CreateComponent(index, typeof(BtlMgr.ReadyToCombatDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets or resets the delay, for example replacing 1.5 with 0.5, in either slot state.
    /// </summary>
    public void ReplaceBtlMgrReadyToCombatDelay(float newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrReadyToCombatDelay;
        var component = (BtlMgr.ReadyToCombatDelayComponent)CreateComponent(index, typeof(BtlMgr.ReadyToCombatDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrReadyToCombatDelay() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrReadyToCombatDelay);
    }

    /// <summary>
    /// Room data: ObscuredString RoomID, ObscuredInt RoomGrade and RoomLevel, and a BattleSpawn
    /// object stored by reference.
    /// </summary>
    public BtlMgr.RoomInfoComponent btlMgrRoomInfo { get { return (BtlMgr.RoomInfoComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrRoomInfo); } }
    public bool hasBtlMgrRoomInfo { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrRoomInfo); } }

    /// <summary>
    /// All four fields are written before attaching, so a pooled instance cannot keep an older
    /// room. Throws if room info already exists.
    /// </summary>
    public void AddBtlMgrRoomInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newRoomID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomLevel, FF.Res.BattleSpawn newBattleSpawn) {
        var index = BattleManagerComponentsLookup.BtlMgrRoomInfo;
        var component = (BtlMgr.RoomInfoComponent)CreateComponent(index, typeof(BtlMgr.RoomInfoComponent));
        component.RoomID = newRoomID;
        component.RoomGrade = newRoomGrade;
        component.RoomLevel = newRoomLevel;
        component.BattleSpawn = newBattleSpawn;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all four fields together. Callers changing only the level still pass the current
    /// ID, grade and spawn.
    /// </summary>
    public void ReplaceBtlMgrRoomInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newRoomID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomLevel, FF.Res.BattleSpawn newBattleSpawn) {
        var index = BattleManagerComponentsLookup.BtlMgrRoomInfo;
        var component = (BtlMgr.RoomInfoComponent)CreateComponent(index, typeof(BtlMgr.RoomInfoComponent));
        component.RoomID = newRoomID;
        component.RoomGrade = newRoomGrade;
        component.RoomLevel = newRoomLevel;
        component.BattleSpawn = newBattleSpawn;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrRoomInfo() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrRoomInfo);
    }

    /// <summary>
    /// Marker flag with no data; the setter follows the shared pool-first pattern.
    /// </summary>
    public bool isBtlMgrSpecial {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrSpecial); }
        set {
            if (value != isBtlMgrSpecial) {
                var index = BattleManagerComponentsLookup.BtlMgrSpecial;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrSpecialComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds the unit ID of the boss in bossUnitEid.
    /// </summary>
    public BtlMgr.StageBossAppearedComponent btlMgrStageBossAppeared { get { return (BtlMgr.StageBossAppearedComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrStageBossAppeared); } }
    public bool hasBtlMgrStageBossAppeared { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStageBossAppeared); } }

    /// <summary>
    /// Attaches the boss unit ID; throws if one is already recorded.
    /// </summary>
    public void AddBtlMgrStageBossAppeared(int newBossUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrStageBossAppeared;
        var component = (BtlMgr.StageBossAppearedComponent)CreateComponent(index, typeof(BtlMgr.StageBossAppearedComponent));
        component.bossUnitEid = newBossUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Records another boss unit ID in either slot state, raising the replace event.
    /// </summary>
    public void ReplaceBtlMgrStageBossAppeared(int newBossUnitEid) {
        var index = BattleManagerComponentsLookup.BtlMgrStageBossAppeared;
        var component = (BtlMgr.StageBossAppearedComponent)CreateComponent(index, typeof(BtlMgr.StageBossAppearedComponent));
        component.bossUnitEid = newBossUnitEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrStageBossAppeared() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrStageBossAppeared);
    }

    /// <summary>
    /// Combat-state marker. Setting any state flag here leaves the other state flags untouched, so
    /// this class does not keep them mutually exclusive.
    /// </summary>
    public bool isBtlMgrStateCombat {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateCombat); }
        set {
            if (value != isBtlMgrStateCombat) {
                var index = BattleManagerComponentsLookup.BtlMgrStateCombat;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateCombatComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag named simply State, separate from the specific state flags around it; changing
    /// it affects none of them.
    /// </summary>
    public bool isBtlMgrState {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrState); }
        set {
            if (value != isBtlMgrState) {
                var index = BattleManagerComponentsLookup.BtlMgrState;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Continue-state marker with the same idempotent setter.
    /// </summary>
    public bool isBtlMgrStateContinue {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateContinue); }
        set {
            if (value != isBtlMgrStateContinue) {
                var index = BattleManagerComponentsLookup.BtlMgrStateContinue;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateContinueComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Defeat-state marker. Setting it does not clear isBtlMgrStateVictory or any other state flag.
    /// </summary>
    public bool isBtlMgrStateDefeat {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateDefeat); }
        set {
            if (value != isBtlMgrStateDefeat) {
                var index = BattleManagerComponentsLookup.BtlMgrStateDefeat;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateDefeatComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Prepare-state marker; toggles only its own component.
    /// </summary>
    public bool isBtlMgrStatePrepare {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStatePrepare); }
        set {
            if (value != isBtlMgrStatePrepare) {
                var index = BattleManagerComponentsLookup.BtlMgrStatePrepare;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStatePrepareComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag placed among the state flags but not named as one; it toggles only its own slot.
    /// </summary>
    public bool isBtlMgrOpenVillageBuilding {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrOpenVillageBuilding); }
        set {
            if (value != isBtlMgrOpenVillageBuilding) {
                var index = BattleManagerComponentsLookup.BtlMgrOpenVillageBuilding;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrOpenVillageBuildingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Ready-state marker; its setter ignores assignments that match the current value.
    /// </summary>
    public bool isBtlMgrStateReady {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateReady); }
        set {
            if (value != isBtlMgrStateReady) {
                var index = BattleManagerComponentsLookup.BtlMgrStateReady;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateReadyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Restart-state marker, independent of the TransitToRestart and ProxyRestart data components.
    /// </summary>
    public bool isBtlMgrStateRestart {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateRestart); }
        set {
            if (value != isBtlMgrStateRestart) {
                var index = BattleManagerComponentsLookup.BtlMgrStateRestart;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateRestartComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Story-state marker, independent of the story started, finished and skipped members.
    /// </summary>
    public bool isBtlMgrStateStory {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateStory); }
        set {
            if (value != isBtlMgrStateStory) {
                var index = BattleManagerComponentsLookup.BtlMgrStateStory;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateStoryComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Teardown-state marker with the usual pool-or-shared-instance attach.
    /// </summary>
    public bool isBtlMgrStateTeardown {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateTeardown); }
        set {
            if (value != isBtlMgrStateTeardown) {
                var index = BattleManagerComponentsLookup.BtlMgrStateTeardown;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateTeardownComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// A pending transition with From and To BattleState values and a float delay.
    /// </summary>
    public BtlMgr.StateTransitionComponent btlMgrStateTransition { get { return (BtlMgr.StateTransitionComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrStateTransition); } }
    public bool hasBtlMgrStateTransition { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateTransition); } }

    /// <summary>
    /// Writes all three values before attaching and throws if a transition is already stored.
    /// </summary>
    public void AddBtlMgrStateTransition(GameEnums.BattleState newTransitFrom, GameEnums.BattleState newTransitTo, float newTransitDelay) {
        var index = BattleManagerComponentsLookup.BtlMgrStateTransition;
        var component = (BtlMgr.StateTransitionComponent)CreateComponent(index, typeof(BtlMgr.StateTransitionComponent));
        component.TransitFrom = newTransitFrom;
        component.TransitTo = newTransitTo;
        component.TransitDelay = newTransitDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole transition in either slot state, for example from Ready to Combat with a
    /// 0.5 delay, and raises the replace event.
    /// </summary>
    public void ReplaceBtlMgrStateTransition(GameEnums.BattleState newTransitFrom, GameEnums.BattleState newTransitTo, float newTransitDelay) {
        var index = BattleManagerComponentsLookup.BtlMgrStateTransition;
        var component = (BtlMgr.StateTransitionComponent)CreateComponent(index, typeof(BtlMgr.StateTransitionComponent));
        component.TransitFrom = newTransitFrom;
        component.TransitTo = newTransitTo;
        component.TransitDelay = newTransitDelay;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the stored transition; throws if none is stored.
    /// </summary>
    public void RemoveBtlMgrStateTransition() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrStateTransition);
    }

    /// <summary>
    /// Victory-state marker. Setting it leaves isBtlMgrStateDefeat unchanged.
    /// </summary>
    public bool isBtlMgrStateVictory {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStateVictory); }
        set {
            if (value != isBtlMgrStateVictory) {
                var index = BattleManagerComponentsLookup.BtlMgrStateVictory;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStateVictoryComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag; assigning its current value does nothing.
    /// </summary>
    public bool isBtlMgrStoryFinished {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStoryFinished); }
        set {
            if (value != isBtlMgrStoryFinished) {
                var index = BattleManagerComponentsLookup.BtlMgrStoryFinished;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStoryFinishedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag, independent of isBtlMgrStoryFinished, so both can be attached at the same time.
    /// </summary>
    public bool isBtlMgrStorySkipped {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStorySkipped); }
        set {
            if (value != isBtlMgrStorySkipped) {
                var index = BattleManagerComponentsLookup.BtlMgrStorySkipped;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrStorySkippedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a story ID string and two bools, FinishPrevious and AutoFinish.
    /// </summary>
    public BtlMgr.StoryStartedComponent btlMgrStoryStarted { get { return (BtlMgr.StoryStartedComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrStoryStarted); } }
    public bool hasBtlMgrStoryStarted { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrStoryStarted); } }

    /// <summary>
    /// All three fields are assigned before attaching. Throws if a started story is already
    /// recorded.
    /// </summary>
    public void AddBtlMgrStoryStarted(string newStoryID, bool newFinishPrevious, bool newAutoFinish) {
        var index = BattleManagerComponentsLookup.BtlMgrStoryStarted;
        var component = (BtlMgr.StoryStartedComponent)CreateComponent(index, typeof(BtlMgr.StoryStartedComponent));
        component.StoryID = newStoryID;
        component.FinishPrevious = newFinishPrevious;
        component.AutoFinish = newAutoFinish;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three values together in either slot state.
    /// </summary>
    public void ReplaceBtlMgrStoryStarted(string newStoryID, bool newFinishPrevious, bool newAutoFinish) {
        var index = BattleManagerComponentsLookup.BtlMgrStoryStarted;
        var component = (BtlMgr.StoryStartedComponent)CreateComponent(index, typeof(BtlMgr.StoryStartedComponent));
        component.StoryID = newStoryID;
        component.FinishPrevious = newFinishPrevious;
        component.AutoFinish = newAutoFinish;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrStoryStarted() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrStoryStarted);
    }

    /// <summary>
    /// Marker flag; the equality guard makes repeated sets harmless.
    /// </summary>
    public bool isBtlMgrTestBattleStarted {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTestBattleStarted); }
        set {
            if (value != isBtlMgrTestBattleStarted) {
                var index = BattleManagerComponentsLookup.BtlMgrTestBattleStarted;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrTestBattleStartedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Tick count held as an ObscuredLong.
    /// </summary>
    public BtlMgr.TickComponent btlMgrTick { get { return (BtlMgr.TickComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrTick); } }
    public bool hasBtlMgrTick { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTick); } }

    /// <summary>
    /// Attaches the first tick value; throws if a tick is already stored.
    /// </summary>
    public void AddBtlMgrTick(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTick;
        var component = (BtlMgr.TickComponent)CreateComponent(index, typeof(BtlMgr.TickComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Advances the tick by passing the next value, for example 41 then 42. Each call raises the
    /// replace event for observers of this slot.
    /// </summary>
    public void ReplaceBtlMgrTick(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTick;
        var component = (BtlMgr.TickComponent)CreateComponent(index, typeof(BtlMgr.TickComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrTick() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrTick);
    }

    /// <summary>
    /// Current time limit as an ObscuredFloat, stored in its own slot apart from TimeLimitInitial.
    /// </summary>
    public BtlMgr.TimeLimitComponent btlMgrTimeLimit { get { return (BtlMgr.TimeLimitComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrTimeLimit); } }
    public bool hasBtlMgrTimeLimit { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTimeLimit); } }

    /// <summary>
    /// Attaches the limit and throws if one is already attached.
    /// </summary>
    public void AddBtlMgrTimeLimit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTimeLimit;
        var component = (BtlMgr.TimeLimitComponent)CreateComponent(index, typeof(BtlMgr.TimeLimitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the limit in either slot state. TimeLimitInitial is not touched, so it keeps its own
    /// value.
    /// </summary>
    public void ReplaceBtlMgrTimeLimit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTimeLimit;
        var component = (BtlMgr.TimeLimitComponent)CreateComponent(index, typeof(BtlMgr.TimeLimitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrTimeLimit() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrTimeLimit);
    }

    /// <summary>
    /// Initial time limit as an ObscuredFloat. Nothing in this class ties it to TimeLimit.
    /// </summary>
    public BtlMgr.TimeLimitInitialComponent btlMgrTimeLimitInitial { get { return (BtlMgr.TimeLimitInitialComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrTimeLimitInitial); } }
    public bool hasBtlMgrTimeLimitInitial { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTimeLimitInitial); } }

    /// <summary>
    /// Attaches the initial limit; throws if one exists.
    /// </summary>
    public void AddBtlMgrTimeLimitInitial(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTimeLimitInitial;
        var component = (BtlMgr.TimeLimitInitialComponent)CreateComponent(index, typeof(BtlMgr.TimeLimitInitialComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the initial limit in either slot state without changing the current TimeLimit.
    /// </summary>
    public void ReplaceBtlMgrTimeLimitInitial(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrTimeLimitInitial;
        var component = (BtlMgr.TimeLimitInitialComponent)CreateComponent(index, typeof(BtlMgr.TimeLimitInitialComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrTimeLimitInitial() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrTimeLimitInitial);
    }

    /// <summary>
    /// Pending defeat with a BattleDefeatType reason.
    /// </summary>
    public BtlMgr.TransitToDefeatComponent btlMgrTransitToDefeat { get { return (BtlMgr.TransitToDefeatComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrTransitToDefeat); } }
    public bool hasBtlMgrTransitToDefeat { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTransitToDefeat); } }

    /// <summary>
    /// Attaches the reason; throws if a defeat is already pending, so changing it needs Replace.
    /// </summary>
    public void AddBtlMgrTransitToDefeat(GameEnums.BattleDefeatType newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrTransitToDefeat;
        var component = (BtlMgr.TransitToDefeatComponent)CreateComponent(index, typeof(BtlMgr.TransitToDefeatComponent));
        component.Reason = newReason;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores or changes the defeat reason and raises the replace event.
    /// </summary>
    public void ReplaceBtlMgrTransitToDefeat(GameEnums.BattleDefeatType newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrTransitToDefeat;
        var component = (BtlMgr.TransitToDefeatComponent)CreateComponent(index, typeof(BtlMgr.TransitToDefeatComponent));
        component.Reason = newReason;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrTransitToDefeat() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrTransitToDefeat);
    }

    /// <summary>
    /// Pending restart with a RestartReason, the same enum ProxyRestart carries.
    /// </summary>
    public BtlMgr.TransitToRestartComponent btlMgrTransitToRestart { get { return (BtlMgr.TransitToRestartComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrTransitToRestart); } }
    public bool hasBtlMgrTransitToRestart { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrTransitToRestart); } }

    /// <summary>
    /// Attaches the reason and throws if a restart is already pending.
    /// </summary>
    public void AddBtlMgrTransitToRestart(BtlMgr.Proxy.RestartReason newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrTransitToRestart;
        var component = (BtlMgr.TransitToRestartComponent)CreateComponent(index, typeof(BtlMgr.TransitToRestartComponent));
        component.Reason = newReason;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores or changes the restart reason in either slot state.
    /// </summary>
    public void ReplaceBtlMgrTransitToRestart(BtlMgr.Proxy.RestartReason newReason) {
        var index = BattleManagerComponentsLookup.BtlMgrTransitToRestart;
        var component = (BtlMgr.TransitToRestartComponent)CreateComponent(index, typeof(BtlMgr.TransitToRestartComponent));
        component.Reason = newReason;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrTransitToRestart() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrTransitToRestart);
    }

    /// <summary>
    /// Per-team dead-unit counts in a Dictionary keyed by TeamType. Reading a team with no entry
    /// through the indexer throws KeyNotFoundException, so use TryGetValue when not every team has
    /// been seeded.
    /// </summary>
    public BtlMgr.UnitDeadCountComponent btlMgrUnitDeadCount { get { return (BtlMgr.UnitDeadCountComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrUnitDeadCount); } }
    public bool hasBtlMgrUnitDeadCount { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrUnitDeadCount); } }

    /// <summary>
    /// Stores the caller's dictionary by reference. Passing the same dictionary here and to
    /// AddBtlMgrUnitEnteredCount would make both components share one set of counts. Throws if
    /// already attached.
    /// </summary>
    public void AddBtlMgrUnitDeadCount(System.Collections.Generic.Dictionary<GameEnums.TeamType,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrUnitDeadCount;
        var component = (BtlMgr.UnitDeadCountComponent)CreateComponent(index, typeof(BtlMgr.UnitDeadCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writing dict[team] = count changes the data silently; calling this with the same dictionary
    /// announces it. For example, team count 3 becomes 4 after a death, then Replace.
    /// </summary>
    public void ReplaceBtlMgrUnitDeadCount(System.Collections.Generic.Dictionary<GameEnums.TeamType,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrUnitDeadCount;
        var component = (BtlMgr.UnitDeadCountComponent)CreateComponent(index, typeof(BtlMgr.UnitDeadCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrUnitDeadCount() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrUnitDeadCount);
    }

    /// <summary>
    /// Per-team entered-unit counts, with the same Dictionary shape and by-reference storage as the
    /// dead counts.
    /// </summary>
    public BtlMgr.UnitEnteredCountComponent btlMgrUnitEnteredCount { get { return (BtlMgr.UnitEnteredCountComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrUnitEnteredCount); } }
    public bool hasBtlMgrUnitEnteredCount { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrUnitEnteredCount); } }

    /// <summary>
    /// Attaches the caller's dictionary itself; throws if a dictionary is already attached.
    /// </summary>
    public void AddBtlMgrUnitEnteredCount(System.Collections.Generic.Dictionary<GameEnums.TeamType,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrUnitEnteredCount;
        var component = (BtlMgr.UnitEnteredCountComponent)CreateComponent(index, typeof(BtlMgr.UnitEnteredCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-replacing with the same dictionary after editing a team's ObscuredInt is how observers
    /// learn of the new count.
    /// </summary>
    public void ReplaceBtlMgrUnitEnteredCount(System.Collections.Generic.Dictionary<GameEnums.TeamType,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleManagerComponentsLookup.BtlMgrUnitEnteredCount;
        var component = (BtlMgr.UnitEnteredCountComponent)CreateComponent(index, typeof(BtlMgr.UnitEnteredCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBtlMgrUnitEnteredCount() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrUnitEnteredCount);
    }

    /// <summary>
    /// Marker flag, independent of isBtlMgrPaused, so clearing one does not set or clear the other.
    /// </summary>
    public bool isBtlMgrUnpaused {
        get { return HasComponent(BattleManagerComponentsLookup.BtlMgrUnpaused); }
        set {
            if (value != isBtlMgrUnpaused) {
                var index = BattleManagerComponentsLookup.BtlMgrUnpaused;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : btlMgrUnpausedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Current Zone and Wave numbers as ObscuredInt plus a WaveSpawn object stored by reference.
    /// </summary>
    public BtlMgr.WaveComponent btlMgrWave { get { return (BtlMgr.WaveComponent)GetComponent(BattleManagerComponentsLookup.BtlMgrWave); } }
    public bool hasBtlMgrWave { get { return HasComponent(BattleManagerComponentsLookup.BtlMgrWave); } }

    /// <summary>
    /// Writes all three fields before attaching so a recycled instance cannot keep an old zone.
    /// Throws if wave data already exists.
    /// </summary>
    public void AddBtlMgrWave(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newZone, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, FF.Res.WaveSpawn newWaveSpawnGen) {
        var index = BattleManagerComponentsLookup.BtlMgrWave;
        var component = (BtlMgr.WaveComponent)CreateComponent(index, typeof(BtlMgr.WaveComponent));
        component.Zone = newZone;
        component.Wave = newWave;
        component.WaveSpawnGen = newWaveSpawnGen;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three together. Moving from wave 2 to wave 3 in zone 1 passes zone 1 again
    /// along with the new spawn data.
    /// </summary>
    public void ReplaceBtlMgrWave(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newZone, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, FF.Res.WaveSpawn newWaveSpawnGen) {
        var index = BattleManagerComponentsLookup.BtlMgrWave;
        var component = (BtlMgr.WaveComponent)CreateComponent(index, typeof(BtlMgr.WaveComponent));
        component.Zone = newZone;
        component.Wave = newWave;
        component.WaveSpawnGen = newWaveSpawnGen;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the wave data; throws on an empty slot.
    /// </summary>
    public void RemoveBtlMgrWave() {
        RemoveComponent(BattleManagerComponentsLookup.BtlMgrWave);
    }

    /// <summary>
    /// Marker flag from the shared interface set. It only records presence; this class does not act
    /// on it during any reset.
    /// </summary>
    public bool isDontDestroyOnReset {
        get { return HasComponent(BattleManagerComponentsLookup.DontDestroyOnReset); }
        set {
            if (value != isDontDestroyOnReset) {
                var index = BattleManagerComponentsLookup.DontDestroyOnReset;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : dontDestroyOnResetComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag from the shared interface set. Setting it does not deactivate the entity; it
    /// only attaches the component.
    /// </summary>
    public bool isReadyToDeactivate {
        get { return HasComponent(BattleManagerComponentsLookup.ReadyToDeactivate); }
        set {
            if (value != isReadyToDeactivate) {
                var index = BattleManagerComponentsLookup.ReadyToDeactivate;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : readyToDeactivateComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Timer value as an ObscuredFloat, stored under the shared Timer index. Throws when the slot
    /// is empty.
    /// </summary>
    public TimerComponent timer { get { return (TimerComponent)GetComponent(BattleManagerComponentsLookup.Timer); } }
    public bool hasTimer { get { return HasComponent(BattleManagerComponentsLookup.Timer); } }

    /// <summary>
    /// Attaches the starting timer value; throws if a timer already exists, so ticking it down goes
    /// through ReplaceTimer.
    /// </summary>
    public void AddTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.Timer;
        var component = (TimerComponent)CreateComponent(index, typeof(TimerComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the timer in either slot state, for example 3.0 replaced by 2.5, and raises the replace
    /// event on every call.
    /// </summary>
    public void ReplaceTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleManagerComponentsLookup.Timer;
        var component = (TimerComponent)CreateComponent(index, typeof(TimerComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the timer; throws if none is attached.
    /// </summary>
    public void RemoveTimer() {
        RemoveComponent(BattleManagerComponentsLookup.Timer);
    }
}
