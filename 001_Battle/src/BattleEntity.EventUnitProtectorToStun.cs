/*
 * Gives BattleEntity typed accessors over Entitas components indexed by BattleComponentsLookup.
 * These cover value components holding a float duration or a sound identifier, flag components
 * toggled through bool properties, and listener components holding lists of interface callbacks.
 * Each accessor maps a property or method to one fixed component index and then defers to the
 * entity's HasComponent, GetComponent, CreateComponent, AddComponent, ReplaceComponent or
 * RemoveComponent. Listener add helpers grow the stored list in place and then call Replace so the
 * entity reports a change on that index. Flag setters compare against the current state first, so
 * only a real transition adds or removes a component.
 */
using Entitas;
using Battle;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public sealed partial class BattleEntity {
    /// <summary>
    /// Casts whatever sits at this index to the listener component type. Read it only after
    /// hasBattleEventUnitPersevereRemoveListener returns true, because the value is taken from a
    /// component that must already be attached.
    /// </summary>
    public BattleEventUnitPersevereRemoveListenerComponent battleEventUnitPersevereRemoveListener { get { return (BattleEventUnitPersevereRemoveListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitPersevereRemoveListener); } }
    public bool hasBattleEventUnitPersevereRemoveListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitPersevereRemoveListener); } }

    /// <summary>
    /// Stores the caller's list reference as it is, with no copy. Later edits the caller makes to
    /// that list are seen through the component. AddComponent expects the index to be free, so use
    /// the Replace form when the entity may already carry these listeners.
    /// </summary>
    public void AddBattleEventUnitPersevereRemoveListener(System.Collections.Generic.List<IBattleEventUnitPersevereRemoveListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereRemoveListener;
        // CreateComponent may return a recycled instance from this index's pool rather than a new
        // one. For that reason every field is assigned before the component is attached, so no
        // stale list from an earlier owner survives.
        var component = (BattleEventUnitPersevereRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitPersevereRemoveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component holding the given list and swaps it in at the index. This works
    /// whether or not a listener component is already present, which is why the single-listener
    /// helpers below go through this method.
    /// </summary>
    public void ReplaceBattleEventUnitPersevereRemoveListener(System.Collections.Generic.List<IBattleEventUnitPersevereRemoveListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereRemoveListener;
        var component = (BattleEventUnitPersevereRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitPersevereRemoveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the whole listener component, dropping every registered callback at once rather
    /// than one at a time.
    /// </summary>
    public void RemoveBattleEventUnitPersevereRemoveListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitPersevereRemoveListener);
    }

    /// <summary>
    /// Registers one callback. With no component yet, a new list is made and Replace attaches it.
    /// Otherwise the existing list grows from, say, 2 entries to 3, and Replace still runs.
    /// </summary>
    public void AddBattleEventUnitPersevereRemoveListener(IBattleEventUnitPersevereRemoveListener value) {
        var list = hasBattleEventUnitPersevereRemoveListener
            ? battleEventUnitPersevereRemoveListener.value
            : new System.Collections.Generic.List<IBattleEventUnitPersevereRemoveListener>();
        // List.Add does not check for duplicates. Registering the same listener twice leaves two
        // entries, so it would be called twice per event.
        list.Add(value);
        // Runs even when list is the same object already stored. The replace is what makes the
        // entity report a change on this index. On the first registration it is also what attaches
        // the component.
        ReplaceBattleEventUnitPersevereRemoveListener(list);
    }

    /// <summary>
    /// Unregisters one callback. It presumes the listener component exists, since it reads the
    /// stored list straight away. List.Remove drops only the first matching entry, so a listener
    /// added twice needs two calls.
    /// </summary>
    public void RemoveBattleEventUnitPersevereRemoveListener(IBattleEventUnitPersevereRemoveListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitPersevereRemoveListener.value;
        list.Remove(value);
        // With 2 listeners, removing one leaves Count 1 and the list is replaced. Removing the
        // last leaves Count 0 and detaches the component. If removeComponentWhenEmpty is false,
        // the empty list stays attached through Replace instead.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitPersevereRemoveListener();
        } else {
            ReplaceBattleEventUnitPersevereRemoveListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Exposes the component carrying a Duration float. Like the other getters, it requires
    /// hasBattleEventUnitProtectorGen to be true first.
    /// </summary>
    public Battle.Event.UnitProtectorGenComponent battleEventUnitProtectorGen { get { return (Battle.Event.UnitProtectorGenComponent)GetComponent(BattleComponentsLookup.BattleEventUnitProtectorGen); } }
    public bool hasBattleEventUnitProtectorGen { get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorGen); } }

    /// <summary>
    /// Copies newDuration as given, with no range check. A value of 2.5 is stored as 2.5, and zero
    /// or negative values are accepted unchanged.
    /// </summary>
    public void AddBattleEventUnitProtectorGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorGen;
        var component = (Battle.Event.UnitProtectorGenComponent)CreateComponent(index, typeof(Battle.Event.UnitProtectorGenComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes the duration into a newly created or pooled component instead of editing the one
    /// already attached. Observers therefore see a swap of instances on this index rather than a
    /// silent field change.
    /// </summary>
    public void ReplaceBattleEventUnitProtectorGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorGen;
        var component = (Battle.Event.UnitProtectorGenComponent)CreateComponent(index, typeof(Battle.Event.UnitProtectorGenComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the duration component. A later Add can then attach a new one without conflicting
    /// with an existing component at this index.
    /// </summary>
    public void RemoveBattleEventUnitProtectorGen() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitProtectorGen);
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Listener component for the duration event. The getter casts the component at its index and
    /// presumes the component is present.
    /// </summary>
    public BattleEventUnitProtectorGenListenerComponent battleEventUnitProtectorGenListener { get { return (BattleEventUnitProtectorGenListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitProtectorGenListener); } }
    public bool hasBattleEventUnitProtectorGenListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorGenListener); } }

    /// <summary>
    /// Attaches the supplied list reference directly. Use it only while no listener component is
    /// present at this index, or use Replace.
    /// </summary>
    public void AddBattleEventUnitProtectorGenListener(System.Collections.Generic.List<IBattleEventUnitProtectorGenListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorGenListener;
        var component = (BattleEventUnitProtectorGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorGenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or swaps a component wrapping the given list. This is the path every
    /// single-listener change below goes through.
    /// </summary>
    public void ReplaceBattleEventUnitProtectorGenListener(System.Collections.Generic.List<IBattleEventUnitProtectorGenListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorGenListener;
        var component = (BattleEventUnitProtectorGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorGenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops all duration listeners together, regardless of how many the list holds.
    /// </summary>
    public void RemoveBattleEventUnitProtectorGenListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitProtectorGenListener);
    }

    /// <summary>
    /// Reuses the attached list when one exists, so earlier registrations are kept. For example, a
    /// list with 1 listener ends with 2 after this call.
    /// </summary>
    public void AddBattleEventUnitProtectorGenListener(IBattleEventUnitProtectorGenListener value) {
        var list = hasBattleEventUnitProtectorGenListener
            ? battleEventUnitProtectorGenListener.value
            : new System.Collections.Generic.List<IBattleEventUnitProtectorGenListener>();
        list.Add(value);
        ReplaceBattleEventUnitProtectorGenListener(list);
    }

    /// <summary>
    /// Reads the list without checking for the component, so callers must hold a registered
    /// listener first. A value that is not in the list leaves it unchanged, but the component is
    /// still replaced, or removed if the list was already empty.
    /// </summary>
    public void RemoveBattleEventUnitProtectorGenListener(IBattleEventUnitProtectorGenListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitProtectorGenListener.value;
        list.Remove(value);
        // The default flag true means removing the last of 1 listener removes the component, so
        // hasBattleEventUnitProtectorGenListener turns false.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitProtectorGenListener();
        } else {
            ReplaceBattleEventUnitProtectorGenListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// A single static instance shared by every BattleEntity. It is used whenever the pool for this
    /// index is empty, so the same object can sit on many entities at once and any data placed on
    /// it would be shared.
    /// </summary>
    static readonly Battle.Event.UnitProtectorHitComponent battleEventUnitProtectorHitComponent = new Battle.Event.UnitProtectorHitComponent();

    /// <summary>
    /// Presence-only flag: true means the component exists at its index, false means it does not.
    /// </summary>
    public bool isBattleEventUnitProtectorHit {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorHit); }
        set {
            // Skips work when the requested state already holds. This avoids adding a second
            // component at an occupied index and avoids removing one that is absent.
            if (value != isBattleEventUnitProtectorHit) {
                var index = BattleComponentsLookup.BattleEventUnitProtectorHit;
                if (value) {
                    // Prefers an instance returned to this index's pool by an earlier removal and
                    // falls back to the shared static one only when the pool holds 0 items.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitProtectorHitComponent;

                    // Attaching the component is what lets anything watching this index see the
                    // flag turn on.
                    AddComponent(index, component);
                } else {
                    // Setting false on a flagged entity detaches the component, so a later true
                    // goes through the pool path again.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Listener list component tied to the hit flag. Its getter requires
    /// hasBattleEventUnitProtectorHitListener to be true beforehand.
    /// </summary>
    public BattleEventUnitProtectorHitListenerComponent battleEventUnitProtectorHitListener { get { return (BattleEventUnitProtectorHitListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitProtectorHitListener); } }
    public bool hasBattleEventUnitProtectorHitListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorHitListener); } }

    /// <summary>
    /// Starts the listener component from a whole list. The list object is kept, not copied.
    /// </summary>
    public void AddBattleEventUnitProtectorHitListener(System.Collections.Generic.List<IBattleEventUnitProtectorHitListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorHitListener;
        var component = (BattleEventUnitProtectorHitListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorHitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component at the index with one holding newValue, adding it if the index is
    /// empty.
    /// </summary>
    public void ReplaceBattleEventUnitProtectorHitListener(System.Collections.Generic.List<IBattleEventUnitProtectorHitListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorHitListener;
        var component = (BattleEventUnitProtectorHitListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorHitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears every hit listener by removing the component itself.
    /// </summary>
    public void RemoveBattleEventUnitProtectorHitListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitProtectorHitListener);
    }

    /// <summary>
    /// Appends to the current list or to a new empty one. Starting from none, one call leaves a
    /// list of 1 and an attached component.
    /// </summary>
    public void AddBattleEventUnitProtectorHitListener(IBattleEventUnitProtectorHitListener value) {
        var list = hasBattleEventUnitProtectorHitListener
            ? battleEventUnitProtectorHitListener.value
            : new System.Collections.Generic.List<IBattleEventUnitProtectorHitListener>();
        list.Add(value);
        ReplaceBattleEventUnitProtectorHitListener(list);
    }

    /// <summary>
    /// Expects the component to be present, because the list is read before anything else.
    /// </summary>
    public void RemoveBattleEventUnitProtectorHitListener(IBattleEventUnitProtectorHitListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitProtectorHitListener.value;
        list.Remove(value);
        // Count 0 after removal, with the default flag, detaches the component. Any other count
        // keeps it through Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitProtectorHitListener();
        } else {
            ReplaceBattleEventUnitProtectorHitListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Shared fallback instance for the removal flag, handed out only when the pool for its index
    /// has no spare instances.
    /// </summary>
    static readonly Battle.Event.UnitProtectorRemoveComponent battleEventUnitProtectorRemoveComponent = new Battle.Event.UnitProtectorRemoveComponent();

    public bool isBattleEventUnitProtectorRemove {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorRemove); }
        set {
            // Guards against redundant toggles. Setting true twice in a row adds the component
            // once, and setting false twice removes it once.
            if (value != isBattleEventUnitProtectorRemove) {
                var index = BattleComponentsLookup.BattleEventUnitProtectorRemove;
                if (value) {
                    // Pulls a recycled component when the pool count is above zero, which keeps
                    // toggling from creating new objects.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitProtectorRemoveComponent;

                    // Attaches the chosen instance, turning isBattleEventUnitProtectorRemove true.
                    AddComponent(index, component);
                } else {
                    // Turning the flag off removes the component from this index.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Listener list for the removal flag. Only read it when
    /// hasBattleEventUnitProtectorRemoveListener is true.
    /// </summary>
    public BattleEventUnitProtectorRemoveListenerComponent battleEventUnitProtectorRemoveListener { get { return (BattleEventUnitProtectorRemoveListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitProtectorRemoveListener); } }
    public bool hasBattleEventUnitProtectorRemoveListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitProtectorRemoveListener); } }

    /// <summary>
    /// Uses AddComponent, which expects no listener component yet at this index.
    /// </summary>
    public void AddBattleEventUnitProtectorRemoveListener(System.Collections.Generic.List<IBattleEventUnitProtectorRemoveListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorRemoveListener;
        var component = (BattleEventUnitProtectorRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorRemoveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works both to attach the first listener list and to swap an existing one.
    /// </summary>
    public void ReplaceBattleEventUnitProtectorRemoveListener(System.Collections.Generic.List<IBattleEventUnitProtectorRemoveListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitProtectorRemoveListener;
        var component = (BattleEventUnitProtectorRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitProtectorRemoveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the listener component wholesale, whatever its list holds.
    /// </summary>
    public void RemoveBattleEventUnitProtectorRemoveListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitProtectorRemoveListener);
    }

    /// <summary>
    /// Keeps previous registrations by extending the existing list before replacing the component.
    /// </summary>
    public void AddBattleEventUnitProtectorRemoveListener(IBattleEventUnitProtectorRemoveListener value) {
        var list = hasBattleEventUnitProtectorRemoveListener
            ? battleEventUnitProtectorRemoveListener.value
            : new System.Collections.Generic.List<IBattleEventUnitProtectorRemoveListener>();
        list.Add(value);
        ReplaceBattleEventUnitProtectorRemoveListener(list);
    }

    /// <summary>
    /// Removes the first entry equal to value. A duplicate registration leaves one copy behind.
    /// </summary>
    public void RemoveBattleEventUnitProtectorRemoveListener(IBattleEventUnitProtectorRemoveListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitProtectorRemoveListener.value;
        list.Remove(value);
        // When the list empties and removal is allowed, the component goes away instead of holding
        // an empty list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitProtectorRemoveListener();
        } else {
            ReplaceBattleEventUnitProtectorRemoveListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Fallback instance shared across all entities for the puppet flag, used only when the pool
    /// for its index is empty.
    /// </summary>
    static readonly Battle.Event.UnitPuppetComponent battleEventUnitPuppetComponent = new Battle.Event.UnitPuppetComponent();

    public bool isBattleEventUnitPuppet {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitPuppet); }
        set {
            // Only a change of state reaches AddComponent or RemoveComponent.
            if (value != isBattleEventUnitPuppet) {
                var index = BattleComponentsLookup.BattleEventUnitPuppet;
                if (value) {
                    // Recycles a pooled component when one is available, keeping the shared static
                    // instance as the last resort.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitPuppetComponent;

                    // Adding the component makes isBattleEventUnitPuppet read true.
                    AddComponent(index, component);
                } else {
                    // Removing the component makes isBattleEventUnitPuppet read false again.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Typed view of the puppet listener list. It presumes the component is attached.
    /// </summary>
    public BattleEventUnitPuppetListenerComponent battleEventUnitPuppetListener { get { return (BattleEventUnitPuppetListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitPuppetListener); } }
    public bool hasBattleEventUnitPuppetListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitPuppetListener); } }

    /// <summary>
    /// Attaches a listener component holding the caller's own list object.
    /// </summary>
    public void AddBattleEventUnitPuppetListener(System.Collections.Generic.List<IBattleEventUnitPuppetListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPuppetListener;
        var component = (BattleEventUnitPuppetListenerComponent)CreateComponent(index, typeof(BattleEventUnitPuppetListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new component around the given list, whether or not one was already present.
    /// </summary>
    public void ReplaceBattleEventUnitPuppetListener(System.Collections.Generic.List<IBattleEventUnitPuppetListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPuppetListener;
        var component = (BattleEventUnitPuppetListenerComponent)CreateComponent(index, typeof(BattleEventUnitPuppetListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Unregisters every puppet listener at once.
    /// </summary>
    public void RemoveBattleEventUnitPuppetListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitPuppetListener);
    }

    /// <summary>
    /// Grows the existing list or creates one, then replaces the component, so the first call also
    /// attaches it.
    /// </summary>
    public void AddBattleEventUnitPuppetListener(IBattleEventUnitPuppetListener value) {
        var list = hasBattleEventUnitPuppetListener
            ? battleEventUnitPuppetListener.value
            : new System.Collections.Generic.List<IBattleEventUnitPuppetListener>();
        list.Add(value);
        ReplaceBattleEventUnitPuppetListener(list);
    }

    /// <summary>
    /// The listener component must exist before this call. Calling it with a listener that is not
    /// registered changes nothing in the list.
    /// </summary>
    public void RemoveBattleEventUnitPuppetListener(IBattleEventUnitPuppetListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitPuppetListener.value;
        list.Remove(value);
        // The last removal detaches the component unless the caller passes false to keep an empty
        // list attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitPuppetListener();
        } else {
            ReplaceBattleEventUnitPuppetListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Shared shackle-flag instance, reached only through the setter below when the pool for its
    /// index holds nothing.
    /// </summary>
    static readonly Battle.Event.UnitShackleComponent battleEventUnitShackleComponent = new Battle.Event.UnitShackleComponent();

    public bool isBattleEventUnitShackle {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitShackle); }
        set {
            // Comparing with the current state keeps repeated true or false assignments from
            // touching the entity.
            if (value != isBattleEventUnitShackle) {
                var index = BattleComponentsLookup.BattleEventUnitShackle;
                if (value) {
                    // Reuses a pooled component if the count is above zero, else falls back to the
                    // shared static one.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitShackleComponent;

                    // Attaching the component at this index marks the entity with the shackle
                    // flag.
                    AddComponent(index, component);
                } else {
                    // Detaching the component clears the shackle flag.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Shackle listener list. Check hasBattleEventUnitShackleListener first.
    /// </summary>
    public BattleEventUnitShackleListenerComponent battleEventUnitShackleListener { get { return (BattleEventUnitShackleListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitShackleListener); } }
    public bool hasBattleEventUnitShackleListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitShackleListener); } }

    /// <summary>
    /// Sets the list reference on a fresh or pooled component before attaching it.
    /// </summary>
    public void AddBattleEventUnitShackleListener(System.Collections.Generic.List<IBattleEventUnitShackleListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitShackleListener;
        var component = (BattleEventUnitShackleListenerComponent)CreateComponent(index, typeof(BattleEventUnitShackleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps newValue in a component and puts it at the index, replacing any existing one.
    /// </summary>
    public void ReplaceBattleEventUnitShackleListener(System.Collections.Generic.List<IBattleEventUnitShackleListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitShackleListener;
        var component = (BattleEventUnitShackleListenerComponent)CreateComponent(index, typeof(BattleEventUnitShackleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the shackle listener component and every callback it holds.
    /// </summary>
    public void RemoveBattleEventUnitShackleListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitShackleListener);
    }

    /// <summary>
    /// Example: one existing listener plus this call gives a list of 2, followed by a Replace on
    /// the index.
    /// </summary>
    public void AddBattleEventUnitShackleListener(IBattleEventUnitShackleListener value) {
        var list = hasBattleEventUnitShackleListener
            ? battleEventUnitShackleListener.value
            : new System.Collections.Generic.List<IBattleEventUnitShackleListener>();
        list.Add(value);
        ReplaceBattleEventUnitShackleListener(list);
    }

    /// <summary>
    /// Operates on the stored list directly and presumes that list is attached.
    /// </summary>
    public void RemoveBattleEventUnitShackleListener(IBattleEventUnitShackleListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitShackleListener.value;
        list.Remove(value);
        // Removes the component when nothing is left and removeComponentWhenEmpty is true.
        // Otherwise it replaces with the shortened list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitShackleListener();
        } else {
            ReplaceBattleEventUnitShackleListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Shared instance used for the shrink flag only when no pooled instance is available.
    /// </summary>
    static readonly Battle.Event.UnitShrinkComponent battleEventUnitShrinkComponent = new Battle.Event.UnitShrinkComponent();

    public bool isBattleEventUnitShrink {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitShrink); }
        set {
            // The early comparison makes assigning the current value a no-op.
            if (value != isBattleEventUnitShrink) {
                var index = BattleComponentsLookup.BattleEventUnitShrink;
                if (value) {
                    // Checks the pool for this index before falling back to the shared instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitShrinkComponent;

                    // Turning the flag on attaches the component chosen above.
                    AddComponent(index, component);
                } else {
                    // Turning the flag off detaches the component from its index.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Shrink listener list, cast from the component at its index. The component must be present.
    /// </summary>
    public BattleEventUnitShrinkListenerComponent battleEventUnitShrinkListener { get { return (BattleEventUnitShrinkListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitShrinkListener); } }
    public bool hasBattleEventUnitShrinkListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitShrinkListener); } }

    /// <summary>
    /// Expects the index to be unoccupied, since it adds rather than replaces.
    /// </summary>
    public void AddBattleEventUnitShrinkListener(System.Collections.Generic.List<IBattleEventUnitShrinkListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitShrinkListener;
        var component = (BattleEventUnitShrinkListenerComponent)CreateComponent(index, typeof(BattleEventUnitShrinkListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Either attaches or swaps the component holding the shrink listener list.
    /// </summary>
    public void ReplaceBattleEventUnitShrinkListener(System.Collections.Generic.List<IBattleEventUnitShrinkListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitShrinkListener;
        var component = (BattleEventUnitShrinkListenerComponent)CreateComponent(index, typeof(BattleEventUnitShrinkListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the shrink listener component with all its entries.
    /// </summary>
    public void RemoveBattleEventUnitShrinkListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitShrinkListener);
    }

    /// <summary>
    /// Keeps earlier shrink listeners by appending to the same list before the Replace.
    /// </summary>
    public void AddBattleEventUnitShrinkListener(IBattleEventUnitShrinkListener value) {
        var list = hasBattleEventUnitShrinkListener
            ? battleEventUnitShrinkListener.value
            : new System.Collections.Generic.List<IBattleEventUnitShrinkListener>();
        list.Add(value);
        ReplaceBattleEventUnitShrinkListener(list);
    }

    /// <summary>
    /// List.Remove deletes at most one entry per call.
    /// </summary>
    public void RemoveBattleEventUnitShrinkListener(IBattleEventUnitShrinkListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitShrinkListener.value;
        list.Remove(value);
        // An emptied list normally takes the component with it.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitShrinkListener();
        } else {
            ReplaceBattleEventUnitShrinkListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Fallback silence-flag instance shared by all entities when the pool is empty.
    /// </summary>
    static readonly Battle.Event.UnitSilenceComponent battleEventUnitSilenceComponent = new Battle.Event.UnitSilenceComponent();

    public bool isBattleEventUnitSilence {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitSilence); }
        set {
            // Prevents a duplicate AddComponent or a RemoveComponent on an absent flag.
            if (value != isBattleEventUnitSilence) {
                var index = BattleComponentsLookup.BattleEventUnitSilence;
                if (value) {
                    // Prefers a pooled instance and uses the shared one only when the pool count
                    // is 0.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitSilenceComponent;

                    // Adding the component sets isBattleEventUnitSilence to true.
                    AddComponent(index, component);
                } else {
                    // Removing the component resets isBattleEventUnitSilence to false.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Silence listener list. Guard reads with hasBattleEventUnitSilenceListener.
    /// </summary>
    public BattleEventUnitSilenceListenerComponent battleEventUnitSilenceListener { get { return (BattleEventUnitSilenceListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitSilenceListener); } }
    public bool hasBattleEventUnitSilenceListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitSilenceListener); } }

    /// <summary>
    /// Attaches the provided list without copying it.
    /// </summary>
    public void AddBattleEventUnitSilenceListener(System.Collections.Generic.List<IBattleEventUnitSilenceListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSilenceListener;
        var component = (BattleEventUnitSilenceListenerComponent)CreateComponent(index, typeof(BattleEventUnitSilenceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a component around newValue, adding it if absent and swapping it otherwise.
    /// </summary>
    public void ReplaceBattleEventUnitSilenceListener(System.Collections.Generic.List<IBattleEventUnitSilenceListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSilenceListener;
        var component = (BattleEventUnitSilenceListenerComponent)CreateComponent(index, typeof(BattleEventUnitSilenceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all silence listeners in a single call.
    /// </summary>
    public void RemoveBattleEventUnitSilenceListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitSilenceListener);
    }

    /// <summary>
    /// The first call creates the list; later calls extend it, from 1 entry to 2 and so on.
    /// </summary>
    public void AddBattleEventUnitSilenceListener(IBattleEventUnitSilenceListener value) {
        var list = hasBattleEventUnitSilenceListener
            ? battleEventUnitSilenceListener.value
            : new System.Collections.Generic.List<IBattleEventUnitSilenceListener>();
        list.Add(value);
        ReplaceBattleEventUnitSilenceListener(list);
    }

    /// <summary>
    /// Reads the stored list first, so the listener component must already exist.
    /// </summary>
    public void RemoveBattleEventUnitSilenceListener(IBattleEventUnitSilenceListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitSilenceListener.value;
        list.Remove(value);
        // With the default flag, removing the only listener detaches the component.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitSilenceListener();
        } else {
            ReplaceBattleEventUnitSilenceListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Sleep-flag fallback instance shared between entities, used only when the pool has no spare
    /// component.
    /// </summary>
    static readonly Battle.Event.UnitSleepComponent battleEventUnitSleepComponent = new Battle.Event.UnitSleepComponent();

    public bool isBattleEventUnitSleep {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitSleep); }
        set {
            // Assignments that match the current state are ignored.
            if (value != isBattleEventUnitSleep) {
                var index = BattleComponentsLookup.BattleEventUnitSleep;
                if (value) {
                    // Pulls from the index's pool before resorting to the shared instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitSleepComponent;

                    // Adds the chosen component, so the entity now reports the sleep flag.
                    AddComponent(index, component);
                } else {
                    // Removes the component, clearing the sleep flag.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Sleep listener list. Only valid while the component is attached.
    /// </summary>
    public BattleEventUnitSleepListenerComponent battleEventUnitSleepListener { get { return (BattleEventUnitSleepListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitSleepListener); } }
    public bool hasBattleEventUnitSleepListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitSleepListener); } }

    /// <summary>
    /// Adds the listener component with the given list as its value.
    /// </summary>
    public void AddBattleEventUnitSleepListener(System.Collections.Generic.List<IBattleEventUnitSleepListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSleepListener;
        var component = (BattleEventUnitSleepListenerComponent)CreateComponent(index, typeof(BattleEventUnitSleepListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or attaches the sleep listener component around newValue.
    /// </summary>
    public void ReplaceBattleEventUnitSleepListener(System.Collections.Generic.List<IBattleEventUnitSleepListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSleepListener;
        var component = (BattleEventUnitSleepListenerComponent)CreateComponent(index, typeof(BattleEventUnitSleepListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the sleep listener component entirely.
    /// </summary>
    public void RemoveBattleEventUnitSleepListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitSleepListener);
    }

    /// <summary>
    /// Extends the attached list when present, otherwise starts a new one, then replaces the
    /// component.
    /// </summary>
    public void AddBattleEventUnitSleepListener(IBattleEventUnitSleepListener value) {
        var list = hasBattleEventUnitSleepListener
            ? battleEventUnitSleepListener.value
            : new System.Collections.Generic.List<IBattleEventUnitSleepListener>();
        list.Add(value);
        ReplaceBattleEventUnitSleepListener(list);
    }

    /// <summary>
    /// Expects the component to be present and removes only the first match.
    /// </summary>
    public void RemoveBattleEventUnitSleepListener(IBattleEventUnitSleepListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitSleepListener.value;
        list.Remove(value);
        // Count 0 plus the default flag leads to component removal instead of replacement.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitSleepListener();
        } else {
            ReplaceBattleEventUnitSleepListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Exposes the component carrying the SoundID string. Read it only after
    /// hasBattleEventUnitSoundEffect returns true.
    /// </summary>
    public Battle.Event.UnitSoundEffectComponent battleEventUnitSoundEffect { get { return (Battle.Event.UnitSoundEffectComponent)GetComponent(BattleComponentsLookup.BattleEventUnitSoundEffect); } }
    public bool hasBattleEventUnitSoundEffect { get { return HasComponent(BattleComponentsLookup.BattleEventUnitSoundEffect); } }

    /// <summary>
    /// Stores newSoundID as passed. Null or empty strings are not rejected here.
    /// </summary>
    public void AddBattleEventUnitSoundEffect(string newSoundID) {
        var index = BattleComponentsLookup.BattleEventUnitSoundEffect;
        var component = (Battle.Event.UnitSoundEffectComponent)CreateComponent(index, typeof(Battle.Event.UnitSoundEffectComponent));
        component.SoundID = newSoundID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts a component with the new identifier at the index, replacing any earlier sound
    /// component.
    /// </summary>
    public void ReplaceBattleEventUnitSoundEffect(string newSoundID) {
        var index = BattleComponentsLookup.BattleEventUnitSoundEffect;
        var component = (Battle.Event.UnitSoundEffectComponent)CreateComponent(index, typeof(Battle.Event.UnitSoundEffectComponent));
        component.SoundID = newSoundID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the sound component, so hasBattleEventUnitSoundEffect turns false.
    /// </summary>
    public void RemoveBattleEventUnitSoundEffect() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitSoundEffect);
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Sound-effect listener list. It presumes the component is attached.
    /// </summary>
    public BattleEventUnitSoundEffectListenerComponent battleEventUnitSoundEffectListener { get { return (BattleEventUnitSoundEffectListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitSoundEffectListener); } }
    public bool hasBattleEventUnitSoundEffectListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitSoundEffectListener); } }

    /// <summary>
    /// Uses AddComponent with the caller's list, which fits only when no listener component is
    /// present yet.
    /// </summary>
    public void AddBattleEventUnitSoundEffectListener(System.Collections.Generic.List<IBattleEventUnitSoundEffectListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSoundEffectListener;
        var component = (BattleEventUnitSoundEffectListenerComponent)CreateComponent(index, typeof(BattleEventUnitSoundEffectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or swaps the sound-effect listener component around newValue.
    /// </summary>
    public void ReplaceBattleEventUnitSoundEffectListener(System.Collections.Generic.List<IBattleEventUnitSoundEffectListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitSoundEffectListener;
        var component = (BattleEventUnitSoundEffectListenerComponent)CreateComponent(index, typeof(BattleEventUnitSoundEffectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every sound-effect listener at once.
    /// </summary>
    public void RemoveBattleEventUnitSoundEffectListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitSoundEffectListener);
    }

    /// <summary>
    /// Appends one listener, allowing duplicates, and replaces the component so the change is
    /// reported.
    /// </summary>
    public void AddBattleEventUnitSoundEffectListener(IBattleEventUnitSoundEffectListener value) {
        var list = hasBattleEventUnitSoundEffectListener
            ? battleEventUnitSoundEffectListener.value
            : new System.Collections.Generic.List<IBattleEventUnitSoundEffectListener>();
        list.Add(value);
        ReplaceBattleEventUnitSoundEffectListener(list);
    }

    /// <summary>
    /// Reads the stored list without a presence check, so register before unregistering.
    /// </summary>
    public void RemoveBattleEventUnitSoundEffectListener(IBattleEventUnitSoundEffectListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitSoundEffectListener.value;
        list.Remove(value);
        // Removing the last listener detaches the component unless removeComponentWhenEmpty is
        // false.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitSoundEffectListener();
        } else {
            ReplaceBattleEventUnitSoundEffectListener(list);
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Stun-flag fallback instance, shared across entities and used only when the pool is empty.
    /// </summary>
    static readonly Battle.Event.UnitStunComponent battleEventUnitStunComponent = new Battle.Event.UnitStunComponent();

    public bool isBattleEventUnitStun {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitStun); }
        set {
            // Only a real change of the stun flag reaches the entity.
            if (value != isBattleEventUnitStun) {
                var index = BattleComponentsLookup.BattleEventUnitStun;
                if (value) {
                    // Reuses a pooled stun component when the pool count is above zero.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitStunComponent;

                    // Attaching the component turns isBattleEventUnitStun true.
                    AddComponent(index, component);
                } else {
                    // Detaching the component turns isBattleEventUnitStun false.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {
    /// <summary>
    /// Stun listener list. Check hasBattleEventUnitStunListener before reading it.
    /// </summary>
    public BattleEventUnitStunListenerComponent battleEventUnitStunListener { get { return (BattleEventUnitStunListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitStunListener); } }
    public bool hasBattleEventUnitStunListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitStunListener); } }

    /// <summary>
    /// Attaches the supplied list reference as the stun listener list.
    /// </summary>
    public void AddBattleEventUnitStunListener(System.Collections.Generic.List<IBattleEventUnitStunListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitStunListener;
        var component = (BattleEventUnitStunListenerComponent)CreateComponent(index, typeof(BattleEventUnitStunListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the stun listener component holding newValue.
    /// </summary>
    public void ReplaceBattleEventUnitStunListener(System.Collections.Generic.List<IBattleEventUnitStunListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitStunListener;
        var component = (BattleEventUnitStunListenerComponent)CreateComponent(index, typeof(BattleEventUnitStunListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the stun listener component along with all its callbacks.
    /// </summary>
    public void RemoveBattleEventUnitStunListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitStunListener);
    }

    /// <summary>
    /// Starts a new list or extends the existing one, then replaces the component. Two calls from
    /// empty leave 2 entries.
    /// </summary>
    public void AddBattleEventUnitStunListener(IBattleEventUnitStunListener value) {
        var list = hasBattleEventUnitStunListener
            ? battleEventUnitStunListener.value
            : new System.Collections.Generic.List<IBattleEventUnitStunListener>();
        list.Add(value);
        ReplaceBattleEventUnitStunListener(list);
    }
}
