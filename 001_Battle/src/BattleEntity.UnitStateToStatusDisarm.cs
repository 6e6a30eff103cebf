public sealed partial class BattleEntity : Entitas.Entity
{
    /// <summary>
    /// Registers one more listener in the list held by the AnyRetreat listener component. If no
    /// such component exists yet, a fresh list is started. Either way the list is written back
    /// through Replace, so the component is created or replaced in one step.
    /// </summary>
    public void AddBattleUnitStateAnyRetreatListener(IBattleUnitStateAnyRetreatListener value) {
        // The existing list object is reused rather than copied. The new listener is appended to
        // the same list instance the component already holds.
        var listeners = hasBattleUnitStateAnyRetreatListener
            ? battleUnitStateAnyRetreatListener.value
            : new System.Collections.Generic.List<IBattleUnitStateAnyRetreatListener>();
        // List.Add does not check for duplicates. Registering the same listener twice stores it
        // twice, so removing it later takes two calls.
        listeners.Add(value);
        // Replace is called even when the list was changed in place. Entitas adds the component
        // when it is absent and raises the replaced event when it is present, so groups and
        // observers see the change either way.
        ReplaceBattleUnitStateAnyRetreatListener(listeners);
    }

    /// <summary>
    /// The component must already be present, because its getter goes through GetComponent, which
    /// Entitas throws on for an absent component. With the default flag, removing the last listener
    /// also removes the component.
    /// </summary>
    public void RemoveBattleUnitStateAnyRetreatListener(IBattleUnitStateAnyRetreatListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStateAnyRetreatListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is not
        // in the list. A duplicate registration leaves one copy behind.
        listeners.Remove(value);
        // Example: the list holds [A, B]. Removing A leaves [B]; Count is 1, so the list is
        // replaced. Removing B then leaves []; Count is 0, so the whole component is removed. With
        // removeComponentWhenEmpty false, an empty list stays attached instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStateAnyRetreatListener();
        } else {
            // The replace call still runs when the list is unchanged or emptied but kept.
            // Observers of this component are told about the update in both cases.
            ReplaceBattleUnitStateAnyRetreatListener(listeners);
        }
    }
    /// <summary>
    /// A flag component carries no data. Whether it is present on the entity is the whole state, so
    /// the getter only asks HasComponent for its lookup index.
    /// </summary>
    public bool isBattleUnitStateAppear {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateAppear); }
        set {
            // The setter acts only when the requested value differs from the current one. Setting
            // true twice is therefore a no-op rather than a second AddComponent, which Entitas
            // rejects for a component already present. Setting false on an absent flag likewise
            // skips RemoveComponent.
            if (value != isBattleUnitStateAppear) {
                var index = BattleComponentsLookup.BattleUnitStateAppear;
                if (value) {
                    // The pool belongs to this component index. Instances returned by earlier
                    // removals wait there for reuse.
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is preferred. Only when the pool is empty does the code
                    // fall back to the battleUnitStateAppearComponent member. Since a flag has no
                    // fields, any instance of the type serves equally.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateAppearComponent;

                    AddComponent(index, component);
                } else {
                    // RemoveComponent detaches the component and lets Entitas return the instance
                    // to the index's pool. That pool is the one the add branch pops from next
                    // time.
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// The Combat flag follows the same add and remove path as Appear. Only the lookup index and
    /// the fallback member battleUnitStateCombatComponent differ.
    /// </summary>
    public bool isBattleUnitStateCombat {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateCombat); }
        set {
            // Example: isBattleUnitStateCombat is false and true is assigned. The guard passes, a
            // component is popped or taken from the fallback, and it is added. A second assignment
            // of true stops at this comparison.
            if (value != isBattleUnitStateCombat) {
                var index = BattleComponentsLookup.BattleUnitStateCombat;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateCombatComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// The Dead flag is toggled exactly like the other flags above. Reading it never changes the
    /// entity, and writing the value it already has does nothing.
    /// </summary>
    public bool isBattleUnitStateDead {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateDead); }
        set {
            if (value != isBattleUnitStateDead) {
                var index = BattleComponentsLookup.BattleUnitStateDead;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateDeadComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// The Init flag uses the shared pattern. A pooled instance is reused when one exists,
    /// otherwise battleUnitStateInitComponent is added.
    /// </summary>
    public bool isBattleUnitStateInit {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateInit); }
        set {
            if (value != isBattleUnitStateInit) {
                var index = BattleComponentsLookup.BattleUnitStateInit;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateInitComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// The cast assumes the entry at this index is always a BattleUnitStateInitListenerComponent.
    /// Reading this property when hasBattleUnitStateInitListener is false fails inside
    /// GetComponent.
    /// </summary>
    public BattleUnitStateInitListenerComponent battleUnitStateInitListener { get { return (BattleUnitStateInitListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStateInitListener); } }
    public bool hasBattleUnitStateInitListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStateInitListener); } }

    /// <summary>
    /// Attaches a listener component that holds the given list by reference, so later changes to
    /// that list are seen through the component. AddComponent expects the component to be absent;
    /// use the Replace form when it may already exist.
    /// </summary>
    public void AddBattleUnitStateInitListener(System.Collections.Generic.List<IBattleUnitStateInitListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStateInitListener;
        // CreateComponent takes a pooled instance for this index when one is available and
        // otherwise creates a new object of the given type. Its value field is overwritten before
        // the instance is attached.
        var component = (BattleUnitStateInitListenerComponent)CreateComponent(index, typeof(BattleUnitStateInitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The Replace form works whether or not the component is present. It attaches a fresh
    /// component instance carrying newValue instead of editing the old one in place.
    /// </summary>
    public void ReplaceBattleUnitStateInitListener(System.Collections.Generic.List<IBattleUnitStateInitListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStateInitListener;
        var component = (BattleUnitStateInitListenerComponent)CreateComponent(index, typeof(BattleUnitStateInitListenerComponent));
        component.value = newValue;
        // When a component was already present, ReplaceComponent swaps in the new instance and
        // raises the replaced event rather than an add event.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole Init listener component and every listener in it at once. It requires the
    /// component to be present.
    /// </summary>
    public void RemoveBattleUnitStateInitListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateInitListener);
    }
    /// <summary>
    /// Single-listener overload for Init. It reuses the attached list when there is one, appends
    /// the listener, and writes the list back through Replace.
    /// </summary>
    public void AddBattleUnitStateInitListener(IBattleUnitStateInitListener value) {
        var listeners = hasBattleUnitStateInitListener
            ? battleUnitStateInitListener.value
            : new System.Collections.Generic.List<IBattleUnitStateInitListener>();
        listeners.Add(value);
        ReplaceBattleUnitStateInitListener(listeners);
    }

    /// <summary>
    /// Removing from Init listeners requires the component to exist. With default arguments, the
    /// component goes away when its list empties.
    /// </summary>
    public void RemoveBattleUnitStateInitListener(IBattleUnitStateInitListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStateInitListener.value;
        listeners.Remove(value);
        // Both conditions must hold for removal. Passing false keeps an empty list attached, so a
        // later Add appends to that same list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStateInitListener();
        } else {
            ReplaceBattleUnitStateInitListener(listeners);
        }
    }
    /// <summary>
    /// The Retreat flag is switched on and off with the same pooled-instance pattern as the other
    /// UnitState flags.
    /// </summary>
    public bool isBattleUnitStateRetreat {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateRetreat); }
        set {
            if (value != isBattleUnitStateRetreat) {
                var index = BattleComponentsLookup.BattleUnitStateRetreat;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateRetreatComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Transition holds a pair of UnitState values, TransitFrom and TransitTo, under one lookup
    /// index.
    /// </summary>
    public Battle.UnitState.TransitionComponent battleUnitStateTransition { get { return (Battle.UnitState.TransitionComponent)GetComponent(BattleComponentsLookup.BattleUnitStateTransition); } }
    public bool hasBattleUnitStateTransition { get { return HasComponent(BattleComponentsLookup.BattleUnitStateTransition); } }

    /// <summary>
    /// Both fields are filled before AddComponent. Anything reacting to the add event therefore
    /// sees a complete from and to pair, never a half-set one.
    /// </summary>
    public void AddBattleUnitStateTransition(GameEnums.UnitState newTransitFrom, GameEnums.UnitState newTransitTo) {
        var index = BattleComponentsLookup.BattleUnitStateTransition;
        var component = (Battle.UnitState.TransitionComponent)CreateComponent(index, typeof(Battle.UnitState.TransitionComponent));
        component.TransitFrom = newTransitFrom;
        component.TransitTo = newTransitTo;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call builds a new component with both values. Example: replacing (Init, Appear) with
    /// (Appear, Combat) attaches a fresh instance holding Appear and Combat, and observers get one
    /// replaced event.
    /// </summary>
    public void ReplaceBattleUnitStateTransition(GameEnums.UnitState newTransitFrom, GameEnums.UnitState newTransitTo) {
        var index = BattleComponentsLookup.BattleUnitStateTransition;
        var component = (Battle.UnitState.TransitionComponent)CreateComponent(index, typeof(Battle.UnitState.TransitionComponent));
        component.TransitFrom = newTransitFrom;
        component.TransitTo = newTransitTo;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the transition pair entirely. It requires the component to be present.
    /// </summary>
    public void RemoveBattleUnitStateTransition() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateTransition);
    }
    /// <summary>
    /// The getter for the Transition listener list casts the component at its index, so it is valid
    /// only when hasBattleUnitStateTransitionListener is true.
    /// </summary>
    public BattleUnitStateTransitionListenerComponent battleUnitStateTransitionListener { get { return (BattleUnitStateTransitionListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStateTransitionListener); } }
    public bool hasBattleUnitStateTransitionListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStateTransitionListener); } }

    /// <summary>
    /// Stores the caller's list object directly, so edits the caller makes to that list afterwards
    /// are visible through the component.
    /// </summary>
    public void AddBattleUnitStateTransitionListener(System.Collections.Generic.List<IBattleUnitStateTransitionListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStateTransitionListener;
        var component = (BattleUnitStateTransitionListenerComponent)CreateComponent(index, typeof(BattleUnitStateTransitionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The list-based Replace gives the component a new instance holding newValue, whether or not a
    /// listener component was present before.
    /// </summary>
    public void ReplaceBattleUnitStateTransitionListener(System.Collections.Generic.List<IBattleUnitStateTransitionListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStateTransitionListener;
        var component = (BattleUnitStateTransitionListenerComponent)CreateComponent(index, typeof(BattleUnitStateTransitionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStateTransitionListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateTransitionListener);
    }
    /// <summary>
    /// Starts a new list when no Transition listener component exists, appends the listener, and
    /// commits the result through Replace. The Add overload for a whole list expects the component
    /// to be absent.
    /// </summary>
    public void AddBattleUnitStateTransitionListener(IBattleUnitStateTransitionListener value) {
        var listeners = hasBattleUnitStateTransitionListener
            ? battleUnitStateTransitionListener.value
            : new System.Collections.Generic.List<IBattleUnitStateTransitionListener>();
        listeners.Add(value);
        ReplaceBattleUnitStateTransitionListener(listeners);
    }

    /// <summary>
    /// The first matching listener is removed. An emptied list removes the component unless
    /// removeComponentWhenEmpty is false, and in every other case the list is written back so
    /// observers see the change.
    /// </summary>
    public void RemoveBattleUnitStateTransitionListener(IBattleUnitStateTransitionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStateTransitionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStateTransitionListener();
        } else {
            ReplaceBattleUnitStateTransitionListener(listeners);
        }
    }
    /// <summary>
    /// The Victory flag follows the same guarded add and remove as the other UnitState flags. Its
    /// fallback member is battleUnitStateVictoryComponent.
    /// </summary>
    public bool isBattleUnitStateVictory {
        get { return HasComponent(BattleComponentsLookup.BattleUnitStateVictory); }
        set {
            if (value != isBattleUnitStateVictory) {
                var index = BattleComponentsLookup.BattleUnitStateVictory;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitStateVictoryComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Airborne is a status component with a single Duration field, typed as ObscuredFloat from the
    /// CodeStage AntiCheat library.
    /// </summary>
    public Battle.Unit.Status.AirborneComponent battleUnitStatusAirborne { get { return (Battle.Unit.Status.AirborneComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusAirborne); } }
    public bool hasBattleUnitStatusAirborne { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusAirborne); } }

    /// <summary>
    /// The duration is copied into a pooled or new instance before it is attached. AddComponent
    /// expects Airborne to be absent; use Replace to overwrite an existing duration.
    /// </summary>
    public void AddBattleUnitStatusAirborne(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusAirborne;
        var component = (Battle.Unit.Status.AirborneComponent)CreateComponent(index, typeof(Battle.Unit.Status.AirborneComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace suits refreshing a running duration. It works whether or not Airborne is present and
    /// raises the replaced event when it already was.
    /// </summary>
    public void ReplaceBattleUnitStatusAirborne(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusAirborne;
        var component = (Battle.Unit.Status.AirborneComponent)CreateComponent(index, typeof(Battle.Unit.Status.AirborneComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing Airborne returns its instance to the pool for this index. The component must be
    /// present.
    /// </summary>
    public void RemoveBattleUnitStatusAirborne() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusAirborne);
    }
    /// <summary>
    /// A separate component at its own lookup index holds the listeners registered for the removal
    /// of Airborne. It is only readable when present.
    /// </summary>
    public BattleUnitStatusAirborneRemovedListenerComponent battleUnitStatusAirborneRemovedListener { get { return (BattleUnitStatusAirborneRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener); } }
    public bool hasBattleUnitStatusAirborneRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener); } }

    /// <summary>
    /// Attaches the given list as the Airborne-removed listener set. The list is held by reference,
    /// not copied.
    /// </summary>
    public void AddBattleUnitStatusAirborneRemovedListener(System.Collections.Generic.List<IBattleUnitStatusAirborneRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener;
        var component = (BattleUnitStatusAirborneRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusAirborneRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusAirborneRemovedListener(System.Collections.Generic.List<IBattleUnitStatusAirborneRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener;
        var component = (BattleUnitStatusAirborneRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusAirborneRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusAirborneRemovedListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusAirborneRemovedListener);
    }
    /// <summary>
    /// Appends to the existing Airborne-removed listener list, or to a new one if none is attached,
    /// then commits it through Replace so the component exists afterwards.
    /// </summary>
    public void AddBattleUnitStatusAirborneRemovedListener(IBattleUnitStatusAirborneRemovedListener value) {
        var listeners = hasBattleUnitStatusAirborneRemovedListener
            ? battleUnitStatusAirborneRemovedListener.value
            : new System.Collections.Generic.List<IBattleUnitStatusAirborneRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusAirborneRemovedListener(listeners);
    }

    /// <summary>
    /// Requires the Airborne-removed listener component to be present. Example: with [L]
    /// registered, removing L leaves Count 0, so the component is removed under the default flag.
    /// </summary>
    public void RemoveBattleUnitStatusAirborneRemovedListener(IBattleUnitStatusAirborneRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStatusAirborneRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStatusAirborneRemovedListener();
        } else {
            ReplaceBattleUnitStatusAirborneRemovedListener(listeners);
        }
    }
    /// <summary>
    /// Banish stores a single ObscuredFloat duration, laid out the same way as Airborne.
    /// </summary>
    public Battle.Unit.Status.BanishComponent battleUnitStatusBanish { get { return (Battle.Unit.Status.BanishComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusBanish); } }
    public bool hasBattleUnitStatusBanish { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusBanish); } }

    /// <summary>
    /// New Banish component with the given duration. It expects Banish to be absent on this entity.
    /// </summary>
    public void AddBattleUnitStatusBanish(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusBanish;
        var component = (Battle.Unit.Status.BanishComponent)CreateComponent(index, typeof(Battle.Unit.Status.BanishComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the Banish duration by attaching a new instance carrying it. It also works when
    /// Banish was absent.
    /// </summary>
    public void ReplaceBattleUnitStatusBanish(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusBanish;
        var component = (Battle.Unit.Status.BanishComponent)CreateComponent(index, typeof(Battle.Unit.Status.BanishComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusBanish() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusBanish);
    }
    /// <summary>
    /// The listener list for Banish removal lives at its own lookup index, separate from Banish
    /// itself.
    /// </summary>
    public BattleUnitStatusBanishRemovedListenerComponent battleUnitStatusBanishRemovedListener { get { return (BattleUnitStatusBanishRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusBanishRemovedListener); } }
    public bool hasBattleUnitStatusBanishRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusBanishRemovedListener); } }

    public void AddBattleUnitStatusBanishRemovedListener(System.Collections.Generic.List<IBattleUnitStatusBanishRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusBanishRemovedListener;
        var component = (BattleUnitStatusBanishRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusBanishRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusBanishRemovedListener(System.Collections.Generic.List<IBattleUnitStatusBanishRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusBanishRemovedListener;
        var component = (BattleUnitStatusBanishRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusBanishRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusBanishRemovedListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusBanishRemovedListener);
    }
    /// <summary>
    /// Adds one Banish-removed listener. The list is created on first use and written back through
    /// Replace every time.
    /// </summary>
    public void AddBattleUnitStatusBanishRemovedListener(IBattleUnitStatusBanishRemovedListener value) {
        var listeners = hasBattleUnitStatusBanishRemovedListener
            ? battleUnitStatusBanishRemovedListener.value
            : new System.Collections.Generic.List<IBattleUnitStatusBanishRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusBanishRemovedListener(listeners);
    }

    /// <summary>
    /// Removes one listener, taking only the first occurrence. The component is dropped when the
    /// list becomes empty and removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveBattleUnitStatusBanishRemovedListener(IBattleUnitStatusBanishRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStatusBanishRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStatusBanishRemovedListener();
        } else {
            ReplaceBattleUnitStatusBanishRemovedListener(listeners);
        }
    }
    /// <summary>
    /// Holds a list of int values under the name BanishSubStatusInstEids. Unlike the listener
    /// components, its field is named Value.
    /// </summary>
    public Battle.Unit.Status.BanishSubStatusInstEidsComponent battleUnitStatusBanishSubStatusInstEids { get { return (Battle.Unit.Status.BanishSubStatusInstEidsComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids); } }
    public bool hasBattleUnitStatusBanishSubStatusInstEids { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids); } }

    /// <summary>
    /// The caller's List of int is stored as-is, so later edits to that list show through the
    /// component without any Replace call or replaced event.
    /// </summary>
    public void AddBattleUnitStatusBanishSubStatusInstEids(System.Collections.Generic.List<int> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids;
        var component = (Battle.Unit.Status.BanishSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.BanishSubStatusInstEidsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace attaches a fresh component pointing at newValue. To notify observers after editing
    /// the list, pass it back through here.
    /// </summary>
    public void ReplaceBattleUnitStatusBanishSubStatusInstEids(System.Collections.Generic.List<int> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids;
        var component = (Battle.Unit.Status.BanishSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.BanishSubStatusInstEidsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusBanishSubStatusInstEids() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusBanishSubStatusInstEids);
    }
    /// <summary>
    /// Breakaway has the same single ObscuredFloat Duration shape as the other timed statuses.
    /// </summary>
    public Battle.Unit.Status.BreakawayComponent battleUnitStatusBreakaway { get { return (Battle.Unit.Status.BreakawayComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusBreakaway); } }
    public bool hasBattleUnitStatusBreakaway { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusBreakaway); } }

    /// <summary>
    /// Adds Breakaway with the given duration. It expects the component to be absent.
    /// </summary>
    public void AddBattleUnitStatusBreakaway(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusBreakaway;
        var component = (Battle.Unit.Status.BreakawayComponent)CreateComponent(index, typeof(Battle.Unit.Status.BreakawayComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Resets the Breakaway duration through a new component instance, adding the component if none
    /// is present.
    /// </summary>
    public void ReplaceBattleUnitStatusBreakaway(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusBreakaway;
        var component = (Battle.Unit.Status.BreakawayComponent)CreateComponent(index, typeof(Battle.Unit.Status.BreakawayComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusBreakaway() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusBreakaway);
    }
    /// <summary>
    /// Charm is another timed status component carrying one ObscuredFloat Duration.
    /// </summary>
    public Battle.Unit.Status.CharmComponent battleUnitStatusCharm { get { return (Battle.Unit.Status.CharmComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusCharm); } }
    public bool hasBattleUnitStatusCharm { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusCharm); } }

    public void AddBattleUnitStatusCharm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusCharm;
        var component = (Battle.Unit.Status.CharmComponent)CreateComponent(index, typeof(Battle.Unit.Status.CharmComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing Charm swaps in a new instance with newDuration. The old instance is handed back to
    /// this index's pool.
    /// </summary>
    public void ReplaceBattleUnitStatusCharm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusCharm;
        var component = (Battle.Unit.Status.CharmComponent)CreateComponent(index, typeof(Battle.Unit.Status.CharmComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusCharm() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusCharm);
    }
    /// <summary>
    /// The listener component for Charm removal is read with a direct cast and is valid only when
    /// present.
    /// </summary>
    public BattleUnitStatusCharmRemovedListenerComponent battleUnitStatusCharmRemovedListener { get { return (BattleUnitStatusCharmRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusCharmRemovedListener); } }
    public bool hasBattleUnitStatusCharmRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusCharmRemovedListener); } }

    public void AddBattleUnitStatusCharmRemovedListener(System.Collections.Generic.List<IBattleUnitStatusCharmRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCharmRemovedListener;
        var component = (BattleUnitStatusCharmRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusCharmRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusCharmRemovedListener(System.Collections.Generic.List<IBattleUnitStatusCharmRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCharmRemovedListener;
        var component = (BattleUnitStatusCharmRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusCharmRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusCharmRemovedListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusCharmRemovedListener);
    }
    /// <summary>
    /// Single-listener add for Charm removal. It reuses the existing list or starts one, then
    /// commits through Replace.
    /// </summary>
    public void AddBattleUnitStatusCharmRemovedListener(IBattleUnitStatusCharmRemovedListener value) {
        var listeners = hasBattleUnitStatusCharmRemovedListener
            ? battleUnitStatusCharmRemovedListener.value
            : new System.Collections.Generic.List<IBattleUnitStatusCharmRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusCharmRemovedListener(listeners);
    }

    /// <summary>
    /// The Charm-removed listener component must already exist. If the listener was never
    /// registered, the list stays the same but is still written back through Replace.
    /// </summary>
    public void RemoveBattleUnitStatusCharmRemovedListener(IBattleUnitStatusCharmRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStatusCharmRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStatusCharmRemovedListener();
        } else {
            ReplaceBattleUnitStatusCharmRemovedListener(listeners);
        }
    }
    /// <summary>
    /// Holds a List of int for Charm under the name SubStatusInstEids, shaped like the Banish
    /// counterpart.
    /// </summary>
    public Battle.Unit.Status.CharmSubStatusInstEidsComponent battleUnitStatusCharmSubStatusInstEids { get { return (Battle.Unit.Status.CharmSubStatusInstEidsComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids); } }
    public bool hasBattleUnitStatusCharmSubStatusInstEids { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids); } }

    public void AddBattleUnitStatusCharmSubStatusInstEids(System.Collections.Generic.List<int> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids;
        var component = (Battle.Unit.Status.CharmSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.CharmSubStatusInstEidsComponent));
        // The list reference is assigned directly, so the component and the caller share one list.
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusCharmSubStatusInstEids(System.Collections.Generic.List<int> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids;
        var component = (Battle.Unit.Status.CharmSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.CharmSubStatusInstEidsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusCharmSubStatusInstEids() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusCharmSubStatusInstEids);
    }
    /// <summary>
    /// Curse stores one ObscuredFloat Duration like the other statuses in this section.
    /// </summary>
    public Battle.Unit.Status.CurseComponent battleUnitStatusCurse { get { return (Battle.Unit.Status.CurseComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusCurse); } }
    public bool hasBattleUnitStatusCurse { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusCurse); } }

    public void AddBattleUnitStatusCurse(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusCurse;
        var component = (Battle.Unit.Status.CurseComponent)CreateComponent(index, typeof(Battle.Unit.Status.CurseComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces any existing Curse with a new instance carrying newDuration, or adds Curse if it is
    /// absent.
    /// </summary>
    public void ReplaceBattleUnitStatusCurse(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusCurse;
        var component = (Battle.Unit.Status.CurseComponent)CreateComponent(index, typeof(Battle.Unit.Status.CurseComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusCurse() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusCurse);
    }
    /// <summary>
    /// The listener list for Curse removal sits at its own index. Its getter requires the component
    /// to be present.
    /// </summary>
    public BattleUnitStatusCurseRemovedListenerComponent battleUnitStatusCurseRemovedListener { get { return (BattleUnitStatusCurseRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusCurseRemovedListener); } }
    public bool hasBattleUnitStatusCurseRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusCurseRemovedListener); } }

    public void AddBattleUnitStatusCurseRemovedListener(System.Collections.Generic.List<IBattleUnitStatusCurseRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCurseRemovedListener;
        var component = (BattleUnitStatusCurseRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusCurseRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusCurseRemovedListener(System.Collections.Generic.List<IBattleUnitStatusCurseRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusCurseRemovedListener;
        var component = (BattleUnitStatusCurseRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusCurseRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusCurseRemovedListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusCurseRemovedListener);
    }
    /// <summary>
    /// Appends a Curse-removed listener and commits the list with Replace. The first call creates
    /// the component.
    /// </summary>
    public void AddBattleUnitStatusCurseRemovedListener(IBattleUnitStatusCurseRemovedListener value) {
        var listeners = hasBattleUnitStatusCurseRemovedListener
            ? battleUnitStatusCurseRemovedListener.value
            : new System.Collections.Generic.List<IBattleUnitStatusCurseRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusCurseRemovedListener(listeners);
    }

    /// <summary>
    /// Emptying the Curse-removed list removes its component by default. Passing false keeps an
    /// empty list attached for later Add calls.
    /// </summary>
    public void RemoveBattleUnitStatusCurseRemovedListener(IBattleUnitStatusCurseRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitStatusCurseRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitStatusCurseRemovedListener();
        } else {
            ReplaceBattleUnitStatusCurseRemovedListener(listeners);
        }
    }
    /// <summary>
    /// Disarm is the last timed status here. It holds one ObscuredFloat Duration read through this
    /// cast.
    /// </summary>
    public Battle.Unit.Status.DisarmComponent battleUnitStatusDisarm { get { return (Battle.Unit.Status.DisarmComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusDisarm); } }
    public bool hasBattleUnitStatusDisarm { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusDisarm); } }

    /// <summary>
    /// Adds Disarm with the given duration. It expects Disarm to be absent, so check
    /// hasBattleUnitStatusDisarm or use Replace.
    /// </summary>
    public void AddBattleUnitStatusDisarm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusDisarm;
        var component = (Battle.Unit.Status.DisarmComponent)CreateComponent(index, typeof(Battle.Unit.Status.DisarmComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Refreshes the Disarm duration by attaching a fresh component, whether or not one was
    /// present.
    /// </summary>
    public void ReplaceBattleUnitStatusDisarm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = BattleComponentsLookup.BattleUnitStatusDisarm;
        var component = (Battle.Unit.Status.DisarmComponent)CreateComponent(index, typeof(Battle.Unit.Status.DisarmComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches Disarm and returns its instance to the pool. The component must currently be
    /// attached.
    /// </summary>
    public void RemoveBattleUnitStatusDisarm() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusDisarm);
    }
    /// <summary>
    /// The listener component for Disarm removal. Read it only when
    /// hasBattleUnitStatusDisarmRemovedListener is true.
    /// </summary>
    public BattleUnitStatusDisarmRemovedListenerComponent battleUnitStatusDisarmRemovedListener { get { return (BattleUnitStatusDisarmRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener); } }
    public bool hasBattleUnitStatusDisarmRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener); } }

    /// <summary>
    /// Attaches the given list of Disarm-removed listeners by reference. AddComponent expects this
    /// listener component to be absent.
    /// </summary>
    public void AddBattleUnitStatusDisarmRemovedListener(System.Collections.Generic.List<IBattleUnitStatusDisarmRemovedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener;
        var component = (BattleUnitStatusDisarmRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusDisarmRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
