public sealed partial class WorldEntity : Entitas.Entity {

    /// <summary>
    /// Appends one listener to the GABetterAvail listener list, creating the list on first use. For
    /// example, with no listener component, adding a gives the list [a] and attaches it; adding b
    /// next reuses that same list and gives [a, b]. List.Add does not check for duplicates, so
    /// adding a twice leaves a in the list twice.
    /// </summary>
    public void AddWorldUnitGearPartGABetterAvailListener(IWorldUnitGearPartGABetterAvailListener value) {
        // The list held by an existing component is reused, not copied, so anyone else holding
        // that list reference sees the new listener too.
        var listeners = hasWorldUnitGearPartGABetterAvailListener
            ? worldUnitGearPartGABetterAvailListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGABetterAvailListener>();
        // The list is changed in place before the replace call. Readers of the old component
        // object therefore already see the new entry.
        listeners.Add(value);
        // Replace is used rather than Add because it works whether or not the component is already
        // attached; Entitas throws from AddComponent when the component is present. It also raises
        // the entity's replaced or added event, so groups and reactive systems notice the change.
        ReplaceWorldUnitGearPartGABetterAvailListener(listeners);
    }

    /// <summary>
    /// Removes one listener. When the list ends up empty, the whole listener component is dropped
    /// by default. The listener component must already be attached, because the getter on the next
    /// line goes through Entitas GetComponent, which throws for a missing component.
    /// </summary>
    public void RemoveWorldUnitGearPartGABetterAvailListener(IWorldUnitGearPartGABetterAvailListener value, bool removeComponentWhenEmpty = true) {
        // This is the live list stored on the component, so the removal below changes it for every
        // holder of the reference.
        var listeners = worldUnitGearPartGABetterAvailListener.value;
        // List.Remove drops only the first matching entry and silently does nothing if the value
        // is absent. The code then still takes the replace path, so a replaced event fires even
        // when nothing changed.
        listeners.Remove(value);
        // For example, with [b] and removing b, the count becomes 0 and the component is removed.
        // With removeComponentWhenEmpty false, an empty list component stays attached and
        // hasWorldUnitGearPartGABetterAvailListener keeps returning true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGABetterAvailListener();
        } else {
            // The same list instance is put back through a fresh component so the replaced event
            // fires for the removal.
            ReplaceWorldUnitGearPartGABetterAvailListener(listeners);
        }
    }

    /// <summary>
    /// A flag component: the entity either has it or not, and the bool property maps true to
    /// attached and false to absent.
    /// </summary>
    public bool isWorldUnitTestBattleActiveSkillForbidden {
        get { return HasComponent(WorldComponentsLookup.WorldUnitTestBattleActiveSkillForbidden); }
        set {
            // The early equality check makes repeated sets harmless. For example, setting true on
            // an entity that already has the flag does nothing, instead of calling AddComponent
            // twice, which Entitas rejects with an exception. Likewise, setting false twice avoids
            // removing a missing component.
            if (value != isWorldUnitTestBattleActiveSkillForbidden) {
                var index = WorldComponentsLookup.WorldUnitTestBattleActiveSkillForbidden;
                if (value) {
                    // The per-index component pool holds flag instances that were released earlier
                    // by removal. The pool is reused so no new object is allocated.
                    var componentPool = GetComponentPool(index);
                    // If the pool is empty, the code falls back to the
                    // worldUnitTestBattleActiveSkillForbiddenComponent member instead of creating
                    // an instance.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldUnitTestBattleActiveSkillForbiddenComponent;

                    // AddComponent fires the added event. The guard above ensures the flag was
                    // absent, so this call cannot hit an already-present component.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Casts whatever Entitas stores at this index. Calling it without first checking
    /// hasWorldUnitGearPartGA throws, since GetComponent requires the component to be present.
    /// </summary>
    public World.Unit.GearPartGAComponent worldUnitGearPartGA { get { return (World.Unit.GearPartGAComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGA); } }
    public bool hasWorldUnitGearPartGA { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGA); } }

    /// <summary>
    /// Attaches a new GA component holding the gear guid. The component must not already be
    /// present; use ReplaceWorldUnitGearPartGA when it might be.
    /// </summary>
    public void AddWorldUnitGearPartGA(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGA;
        // CreateComponent may hand back a pooled instance with an old gearGuid. The assignment on
        // the next line overwrites it before the component is attached.
        var component = (World.Unit.GearPartGAComponent)CreateComponent(index, typeof(World.Unit.GearPartGAComponent));
        component.gearGuid = newGearGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the gear guid whether or not the component exists. When it exists, Entitas swaps in the
    /// new object and returns the old one to the pool.
    /// </summary>
    public void ReplaceWorldUnitGearPartGA(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGA;
        var component = (World.Unit.GearPartGAComponent)CreateComponent(index, typeof(World.Unit.GearPartGAComponent));
        component.gearGuid = newGearGuid;
        // ReplaceComponent raises the replaced event even if the guid is unchanged, because the
        // value is not compared first.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the GA component. Entitas throws if it is not attached, so check
    /// hasWorldUnitGearPartGA first when unsure.
    /// </summary>
    public void RemoveWorldUnitGearPartGA() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGA);
    }

    /// <summary>
    /// The listener component's value is the list of GA listeners. It is read by the
    /// single-listener add and remove helpers further below.
    /// </summary>
    public WorldUnitGearPartGAListenerComponent worldUnitGearPartGAListener { get { return (WorldUnitGearPartGAListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGAListener); } }
    public bool hasWorldUnitGearPartGAListener { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGAListener); } }

    /// <summary>
    /// Stores the caller's list by reference. Later in-place changes through the single-listener
    /// helpers mutate this same list object.
    /// </summary>
    public void AddWorldUnitGearPartGAListener(System.Collections.Generic.List<IWorldUnitGearPartGAListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGAListener;
        var component = (WorldUnitGearPartGAListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGAListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the listener list wholesale. This is the path that the single-listener helpers
    /// route through, so the replaced event fires on every add or remove.
    /// </summary>
    public void ReplaceWorldUnitGearPartGAListener(System.Collections.Generic.List<IWorldUnitGearPartGAListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGAListener;
        var component = (WorldUnitGearPartGAListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGAListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGAListener() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGAListener);
    }

    /// <summary>
    /// Appends a GA listener, reusing the current list when one exists or creating a new list
    /// otherwise. It then re-stores the list through Replace, so the call is valid on an entity
    /// without the component.
    /// </summary>
    public void AddWorldUnitGearPartGAListener(IWorldUnitGearPartGAListener value) {
        var listeners = hasWorldUnitGearPartGAListener
            ? worldUnitGearPartGAListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGAListener>();
        listeners.Add(value);
        ReplaceWorldUnitGearPartGAListener(listeners);
    }

    /// <summary>
    /// Removes one GA listener and, by default, removes the component once the list is empty. It
    /// requires the listener component to be present, or the getter throws.
    /// </summary>
    public void RemoveWorldUnitGearPartGAListener(IWorldUnitGearPartGAListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUnitGearPartGAListener.value;
        listeners.Remove(value);
        // The component is dropped only when both the flag allows it and no listeners remain. In
        // every other case the list is re-stored through Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGAListener();
        } else {
            ReplaceWorldUnitGearPartGAListener(listeners);
        }
    }

    /// <summary>
    /// Read-only access to the GB better-avail component. The component's Value field carries the
    /// bool set by the add and replace methods below.
    /// </summary>
    public World.Unit.GearPartGBBetterAvailComponent worldUnitGearPartGBBetterAvail { get { return (World.Unit.GearPartGBBetterAvailComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvail); } }
    public bool hasWorldUnitGearPartGBBetterAvail { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvail); } }

    /// <summary>
    /// Attaches the bool with AddComponent, which throws if the component is already there. A
    /// pooled instance's stale Value is overwritten first.
    /// </summary>
    public void AddWorldUnitGearPartGBBetterAvail(bool newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBBetterAvail;
        var component = (World.Unit.GearPartGBBetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGBBetterAvailComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the bool whether or not the component is present. Replacing true with true still raises
    /// the replaced event.
    /// </summary>
    public void ReplaceWorldUnitGearPartGBBetterAvail(bool newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBBetterAvail;
        var component = (World.Unit.GearPartGBBetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGBBetterAvailComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGBBetterAvail() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvail);
    }

    /// <summary>
    /// Holds the GB better-avail listener list. The add and remove helpers below keep mutating and
    /// re-storing this one list instance.
    /// </summary>
    public WorldUnitGearPartGBBetterAvailListenerComponent worldUnitGearPartGBBetterAvailListener { get { return (WorldUnitGearPartGBBetterAvailListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener); } }
    public bool hasWorldUnitGearPartGBBetterAvailListener { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener); } }

    public void AddWorldUnitGearPartGBBetterAvailListener(System.Collections.Generic.List<IWorldUnitGearPartGBBetterAvailListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener;
        var component = (WorldUnitGearPartGBBetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGBBetterAvailListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitGearPartGBBetterAvailListener(System.Collections.Generic.List<IWorldUnitGearPartGBBetterAvailListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener;
        var component = (WorldUnitGearPartGBBetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGBBetterAvailListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGBBetterAvailListener() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener);
    }

    /// <summary>
    /// Same flow as the GA helpers. For example, two adds give [x, y] on a single shared list, and
    /// the component is re-stored after each add.
    /// </summary>
    public void AddWorldUnitGearPartGBBetterAvailListener(IWorldUnitGearPartGBBetterAvailListener value) {
        var listeners = hasWorldUnitGearPartGBBetterAvailListener
            ? worldUnitGearPartGBBetterAvailListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGBBetterAvailListener>();
        listeners.Add(value);
        ReplaceWorldUnitGearPartGBBetterAvailListener(listeners);
    }

    /// <summary>
    /// Removing from an absent listener component throws via the getter. Removing the last listener
    /// detaches the component unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldUnitGearPartGBBetterAvailListener(IWorldUnitGearPartGBBetterAvailListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUnitGearPartGBBetterAvailListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGBBetterAvailListener();
        } else {
            ReplaceWorldUnitGearPartGBBetterAvailListener(listeners);
        }
    }

    /// <summary>
    /// Reads the GB component that carries a gear guid. Check hasWorldUnitGearPartGB before reading
    /// it.
    /// </summary>
    public World.Unit.GearPartGBComponent worldUnitGearPartGB { get { return (World.Unit.GearPartGBComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGB); } }
    public bool hasWorldUnitGearPartGB { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGB); } }

    /// <summary>
    /// Adds the GB component with the given guid. A second add on the same entity throws, which is
    /// why Replace exists.
    /// </summary>
    public void AddWorldUnitGearPartGB(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGB;
        var component = (World.Unit.GearPartGBComponent)CreateComponent(index, typeof(World.Unit.GearPartGBComponent));
        component.gearGuid = newGearGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the GB guid through a fresh component. The previous component object goes back to
    /// the Entitas pool and should not be kept by callers.
    /// </summary>
    public void ReplaceWorldUnitGearPartGB(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGB;
        var component = (World.Unit.GearPartGBComponent)CreateComponent(index, typeof(World.Unit.GearPartGBComponent));
        component.gearGuid = newGearGuid;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGB() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGB);
    }

    /// <summary>
    /// Holds the listener list for GB. Its value is the same List instance shared by the helpers
    /// below.
    /// </summary>
    public WorldUnitGearPartGBListenerComponent worldUnitGearPartGBListener { get { return (WorldUnitGearPartGBListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGBListener); } }
    public bool hasWorldUnitGearPartGBListener { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGBListener); } }

    public void AddWorldUnitGearPartGBListener(System.Collections.Generic.List<IWorldUnitGearPartGBListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBListener;
        var component = (WorldUnitGearPartGBListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGBListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitGearPartGBListener(System.Collections.Generic.List<IWorldUnitGearPartGBListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGBListener;
        var component = (WorldUnitGearPartGBListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGBListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGBListener() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGBListener);
    }

    /// <summary>
    /// Appends a GB listener to the existing list, or starts a new list, and re-stores it through
    /// Replace.
    /// </summary>
    public void AddWorldUnitGearPartGBListener(IWorldUnitGearPartGBListener value) {
        var listeners = hasWorldUnitGearPartGBListener
            ? worldUnitGearPartGBListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGBListener>();
        listeners.Add(value);
        ReplaceWorldUnitGearPartGBListener(listeners);
    }

    /// <summary>
    /// Removes only the first occurrence of the listener. When the list becomes empty and
    /// removeComponentWhenEmpty is true, the listener component is detached.
    /// </summary>
    public void RemoveWorldUnitGearPartGBListener(IWorldUnitGearPartGBListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUnitGearPartGBListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGBListener();
        } else {
            ReplaceWorldUnitGearPartGBListener(listeners);
        }
    }

    /// <summary>
    /// Reads the GC better-avail component, whose Value is a bool. The getter throws when the
    /// component is absent.
    /// </summary>
    public World.Unit.GearPartGCBetterAvailComponent worldUnitGearPartGCBetterAvail { get { return (World.Unit.GearPartGCBetterAvailComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvail); } }
    public bool hasWorldUnitGearPartGCBetterAvail { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvail); } }

    /// <summary>
    /// Attaches the GC bool. This must be the first attach; use
    /// ReplaceWorldUnitGearPartGCBetterAvail to update it.
    /// </summary>
    public void AddWorldUnitGearPartGCBetterAvail(bool newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCBetterAvail;
        var component = (World.Unit.GearPartGCBetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGCBetterAvailComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitGearPartGCBetterAvail(bool newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCBetterAvail;
        var component = (World.Unit.GearPartGCBetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGCBetterAvailComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGCBetterAvail() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvail);
    }

    /// <summary>
    /// Holds the GC better-avail listener list, shared by reference with the helpers below.
    /// </summary>
    public WorldUnitGearPartGCBetterAvailListenerComponent worldUnitGearPartGCBetterAvailListener { get { return (WorldUnitGearPartGCBetterAvailListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener); } }
    public bool hasWorldUnitGearPartGCBetterAvailListener { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener); } }

    public void AddWorldUnitGearPartGCBetterAvailListener(System.Collections.Generic.List<IWorldUnitGearPartGCBetterAvailListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener;
        var component = (WorldUnitGearPartGCBetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGCBetterAvailListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitGearPartGCBetterAvailListener(System.Collections.Generic.List<IWorldUnitGearPartGCBetterAvailListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener;
        var component = (WorldUnitGearPartGCBetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGCBetterAvailListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGCBetterAvailListener() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener);
    }

    /// <summary>
    /// Creates the list on the first add and reuses it after that. Each call ends in Replace so
    /// reactive systems see the change.
    /// </summary>
    public void AddWorldUnitGearPartGCBetterAvailListener(IWorldUnitGearPartGCBetterAvailListener value) {
        var listeners = hasWorldUnitGearPartGCBetterAvailListener
            ? worldUnitGearPartGCBetterAvailListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGCBetterAvailListener>();
        listeners.Add(value);
        ReplaceWorldUnitGearPartGCBetterAvailListener(listeners);
    }

    /// <summary>
    /// For example, with [p, q], removing p leaves [q] and replaces the component; then removing q
    /// empties the list and removes the component.
    /// </summary>
    public void RemoveWorldUnitGearPartGCBetterAvailListener(IWorldUnitGearPartGCBetterAvailListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUnitGearPartGCBetterAvailListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGCBetterAvailListener();
        } else {
            ReplaceWorldUnitGearPartGCBetterAvailListener(listeners);
        }
    }

    /// <summary>
    /// Reads the GC component that carries a gear guid.
    /// </summary>
    public World.Unit.GearPartGCComponent worldUnitGearPartGC { get { return (World.Unit.GearPartGCComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGC); } }
    public bool hasWorldUnitGearPartGC { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGC); } }

    public void AddWorldUnitGearPartGC(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGC;
        var component = (World.Unit.GearPartGCComponent)CreateComponent(index, typeof(World.Unit.GearPartGCComponent));
        component.gearGuid = newGearGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the GC component is present. Replace does not compare guids, so the
    /// same guid still triggers a replaced event.
    /// </summary>
    public void ReplaceWorldUnitGearPartGC(string newGearGuid) {
        var index = WorldComponentsLookup.WorldUnitGearPartGC;
        var component = (World.Unit.GearPartGCComponent)CreateComponent(index, typeof(World.Unit.GearPartGCComponent));
        component.gearGuid = newGearGuid;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGC() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGC);
    }

    /// <summary>
    /// Holds the GC listener list, which is mutated in place by the add and remove helpers.
    /// </summary>
    public WorldUnitGearPartGCListenerComponent worldUnitGearPartGCListener { get { return (WorldUnitGearPartGCListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitGearPartGCListener); } }
    public bool hasWorldUnitGearPartGCListener { get { return HasComponent(WorldComponentsLookup.WorldUnitGearPartGCListener); } }

    public void AddWorldUnitGearPartGCListener(System.Collections.Generic.List<IWorldUnitGearPartGCListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCListener;
        var component = (WorldUnitGearPartGCListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGCListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitGearPartGCListener(System.Collections.Generic.List<IWorldUnitGearPartGCListener> newValue) {
        var index = WorldComponentsLookup.WorldUnitGearPartGCListener;
        var component = (WorldUnitGearPartGCListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGCListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGearPartGCListener() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGearPartGCListener);
    }

    /// <summary>
    /// Appends a GC listener. Duplicates are kept, so a listener added twice is stored twice in the
    /// list.
    /// </summary>
    public void AddWorldUnitGearPartGCListener(IWorldUnitGearPartGCListener value) {
        var listeners = hasWorldUnitGearPartGCListener
            ? worldUnitGearPartGCListener.value
            : new System.Collections.Generic.List<IWorldUnitGearPartGCListener>();
        listeners.Add(value);
        ReplaceWorldUnitGearPartGCListener(listeners);
    }

    /// <summary>
    /// The getter on the next line requires the GC listener component. With the default flag,
    /// emptying the list removes the component.
    /// </summary>
    public void RemoveWorldUnitGearPartGCListener(IWorldUnitGearPartGCListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUnitGearPartGCListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUnitGearPartGCListener();
        } else {
            ReplaceWorldUnitGearPartGCListener(listeners);
        }
    }

    /// <summary>
    /// Reads the unit guid component. Its Value is a string and may be null if a caller passed
    /// null.
    /// </summary>
    public World.Unit.GuidComponent worldUnitGuid { get { return (World.Unit.GuidComponent)GetComponent(WorldComponentsLookup.WorldUnitGuid); } }
    public bool hasWorldUnitGuid { get { return HasComponent(WorldComponentsLookup.WorldUnitGuid); } }

    public void AddWorldUnitGuid(string newValue) {
        var index = WorldComponentsLookup.WorldUnitGuid;
        var component = (World.Unit.GuidComponent)CreateComponent(index, typeof(World.Unit.GuidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the unit guid in place of any existing one, attaching the component if none is
    /// present yet.
    /// </summary>
    public void ReplaceWorldUnitGuid(string newValue) {
        var index = WorldComponentsLookup.WorldUnitGuid;
        var component = (World.Unit.GuidComponent)CreateComponent(index, typeof(World.Unit.GuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitGuid() {
        RemoveComponent(WorldComponentsLookup.WorldUnitGuid);
    }

    /// <summary>
    /// Returns the component wrapping a World.UnitHelperService instance, exposed through its
    /// instance field.
    /// </summary>
    public World.UnitHelperServiceComponent worldUnitHelperService { get { return (World.UnitHelperServiceComponent)GetComponent(WorldComponentsLookup.WorldUnitHelperService); } }
    public bool hasWorldUnitHelperService { get { return HasComponent(WorldComponentsLookup.WorldUnitHelperService); } }

    /// <summary>
    /// Stores the service object by reference; the component does not copy it.
    /// </summary>
    public void AddWorldUnitHelperService(World.UnitHelperService newInstance) {
        var index = WorldComponentsLookup.WorldUnitHelperService;
        var component = (World.UnitHelperServiceComponent)CreateComponent(index, typeof(World.UnitHelperServiceComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitHelperService(World.UnitHelperService newInstance) {
        var index = WorldComponentsLookup.WorldUnitHelperService;
        var component = (World.UnitHelperServiceComponent)CreateComponent(index, typeof(World.UnitHelperServiceComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitHelperService() {
        RemoveComponent(WorldComponentsLookup.WorldUnitHelperService);
    }

    /// <summary>
    /// Reads the unit map component, whose HeroMapList field holds a list of FF.Res.UnitMap
    /// entries.
    /// </summary>
    public World.UnitMapComponent worldUnitMap { get { return (World.UnitMapComponent)GetComponent(WorldComponentsLookup.WorldUnitMap); } }
    public bool hasWorldUnitMap { get { return HasComponent(WorldComponentsLookup.WorldUnitMap); } }

    /// <summary>
    /// The list is stored by reference, so later changes to it made outside these methods do not
    /// raise any component event.
    /// </summary>
    public void AddWorldUnitMap(System.Collections.Generic.List<FF.Res.UnitMap> newHeroMapList) {
        var index = WorldComponentsLookup.WorldUnitMap;
        var component = (World.UnitMapComponent)CreateComponent(index, typeof(World.UnitMapComponent));
        component.HeroMapList = newHeroMapList;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitMap(System.Collections.Generic.List<FF.Res.UnitMap> newHeroMapList) {
        var index = WorldComponentsLookup.WorldUnitMap;
        var component = (World.UnitMapComponent)CreateComponent(index, typeof(World.UnitMapComponent));
        component.HeroMapList = newHeroMapList;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitMap() {
        RemoveComponent(WorldComponentsLookup.WorldUnitMap);
    }

    /// <summary>
    /// Reads the unit map id component, which holds its string in the Value field.
    /// </summary>
    public World.UnitMapIdComponent worldUnitMapId { get { return (World.UnitMapIdComponent)GetComponent(WorldComponentsLookup.WorldUnitMapId); } }
    public bool hasWorldUnitMapId { get { return HasComponent(WorldComponentsLookup.WorldUnitMapId); } }

    public void AddWorldUnitMapId(string newValue) {
        var index = WorldComponentsLookup.WorldUnitMapId;
        var component = (World.UnitMapIdComponent)CreateComponent(index, typeof(World.UnitMapIdComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the map id, or attaches it if it is missing.
    /// </summary>
    public void ReplaceWorldUnitMapId(string newValue) {
        var index = WorldComponentsLookup.WorldUnitMapId;
        var component = (World.UnitMapIdComponent)CreateComponent(index, typeof(World.UnitMapIdComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitMapId() {
        RemoveComponent(WorldComponentsLookup.WorldUnitMapId);
    }

    /// <summary>
    /// Reads the old-level component, which groups a unit guid, an old level and a last-changed
    /// time.
    /// </summary>
    public World.Unit.OldLevelComponent worldUnitOldLevel { get { return (World.Unit.OldLevelComponent)GetComponent(WorldComponentsLookup.WorldUnitOldLevel); } }
    public bool hasWorldUnitOldLevel { get { return HasComponent(WorldComponentsLookup.WorldUnitOldLevel); } }

    /// <summary>
    /// All three fields are set before attaching, because a pooled instance may still hold values
    /// from an earlier use.
    /// </summary>
    public void AddWorldUnitOldLevel(string newUnitGuid, int newOldLevel, double newLastChangedTime) {
        var index = WorldComponentsLookup.WorldUnitOldLevel;
        var component = (World.Unit.OldLevelComponent)CreateComponent(index, typeof(World.Unit.OldLevelComponent));
        component.UnitGuid = newUnitGuid;
        component.OldLevel = newOldLevel;
        component.LastChangedTime = newLastChangedTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole record at once. A caller that wants to change one field must pass the
    /// other two unchanged.
    /// </summary>
    public void ReplaceWorldUnitOldLevel(string newUnitGuid, int newOldLevel, double newLastChangedTime) {
        var index = WorldComponentsLookup.WorldUnitOldLevel;
        var component = (World.Unit.OldLevelComponent)CreateComponent(index, typeof(World.Unit.OldLevelComponent));
        component.UnitGuid = newUnitGuid;
        component.OldLevel = newOldLevel;
        component.LastChangedTime = newLastChangedTime;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitOldLevel() {
        RemoveComponent(WorldComponentsLookup.WorldUnitOldLevel);
    }

    /// <summary>
    /// Reads the rarity override component, whose Value is an ObscuredInt from the CodeStage
    /// anti-cheat library.
    /// </summary>
    public World.Unit.RarityOverrideComponent worldUnitRarityOverride { get { return (World.Unit.RarityOverrideComponent)GetComponent(WorldComponentsLookup.WorldUnitRarityOverride); } }
    public bool hasWorldUnitRarityOverride { get { return HasComponent(WorldComponentsLookup.WorldUnitRarityOverride); } }

    /// <summary>
    /// Attaches the override value; this throws if the component is already present.
    /// </summary>
    public void AddWorldUnitRarityOverride(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = WorldComponentsLookup.WorldUnitRarityOverride;
        var component = (World.Unit.RarityOverrideComponent)CreateComponent(index, typeof(World.Unit.RarityOverrideComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitRarityOverride(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = WorldComponentsLookup.WorldUnitRarityOverride;
        var component = (World.Unit.RarityOverrideComponent)CreateComponent(index, typeof(World.Unit.RarityOverrideComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitRarityOverride() {
        RemoveComponent(WorldComponentsLookup.WorldUnitRarityOverride);
    }

    /// <summary>
    /// Reads the stage gear override component, which holds a grade and an upgrade value, both
    /// ObscuredInt.
    /// </summary>
    public World.Unit.StageGearOverrideComponent worldUnitStageGearOverride { get { return (World.Unit.StageGearOverrideComponent)GetComponent(WorldComponentsLookup.WorldUnitStageGearOverride); } }
    public bool hasWorldUnitStageGearOverride { get { return HasComponent(WorldComponentsLookup.WorldUnitStageGearOverride); } }

    /// <summary>
    /// Both fields are assigned on each call, so a pooled component cannot keep a stale grade or
    /// upgrade.
    /// </summary>
    public void AddWorldUnitStageGearOverride(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newGearGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newGearUpgrade) {
        var index = WorldComponentsLookup.WorldUnitStageGearOverride;
        var component = (World.Unit.StageGearOverrideComponent)CreateComponent(index, typeof(World.Unit.StageGearOverrideComponent));
        component.GearGrade = newGearGrade;
        component.GearUpgrade = newGearUpgrade;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitStageGearOverride(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newGearGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newGearUpgrade) {
        var index = WorldComponentsLookup.WorldUnitStageGearOverride;
        var component = (World.Unit.StageGearOverrideComponent)CreateComponent(index, typeof(World.Unit.StageGearOverrideComponent));
        component.GearGrade = newGearGrade;
        component.GearUpgrade = newGearUpgrade;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitStageGearOverride() {
        RemoveComponent(WorldComponentsLookup.WorldUnitStageGearOverride);
    }

    /// <summary>
    /// Reads the stage stat rate component, which holds ObscuredFloat attack and HP rates.
    /// </summary>
    public World.Unit.StageStatRateComponent worldUnitStageStatRate { get { return (World.Unit.StageStatRateComponent)GetComponent(WorldComponentsLookup.WorldUnitStageStatRate); } }
    public bool hasWorldUnitStageStatRate { get { return HasComponent(WorldComponentsLookup.WorldUnitStageStatRate); } }

    /// <summary>
    /// Sets both rates before attaching. Use ReplaceWorldUnitStageStatRate when the component may
    /// already exist.
    /// </summary>
    public void AddWorldUnitStageStatRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAtkRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPRate) {
        var index = WorldComponentsLookup.WorldUnitStageStatRate;
        var component = (World.Unit.StageStatRateComponent)CreateComponent(index, typeof(World.Unit.StageStatRateComponent));
        component.AtkRate = newAtkRate;
        component.HPRate = newHPRate;
        AddComponent(index, component);
    }

    public void ReplaceWorldUnitStageStatRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAtkRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPRate) {
        var index = WorldComponentsLookup.WorldUnitStageStatRate;
        var component = (World.Unit.StageStatRateComponent)CreateComponent(index, typeof(World.Unit.StageStatRateComponent));
        component.AtkRate = newAtkRate;
        component.HPRate = newHPRate;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitStageStatRate() {
        RemoveComponent(WorldComponentsLookup.WorldUnitStageStatRate);
    }

    /// <summary>
    /// A flag for move being forbidden, with the same setter guard as the other flags: repeating
    /// the current value is a no-op and raises no event.
    /// </summary>
    public bool isWorldUnitTestBattleMoveForbidden {
        get { return HasComponent(WorldComponentsLookup.WorldUnitTestBattleMoveForbidden); }
        set {
            // Without this check, setting true twice would call AddComponent on a present
            // component, and setting false twice would remove a missing one; Entitas throws in
            // both cases.
            if (value != isWorldUnitTestBattleMoveForbidden) {
                var index = WorldComponentsLookup.WorldUnitTestBattleMoveForbidden;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldUnitTestBattleMoveForbiddenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// A flag for normal attack being forbidden. Reading it only checks presence; setting it adds a
    /// pooled or fallback instance, or removes the component.
    /// </summary>
    public bool isWorldUnitTestBattleNormalAtkForbidden {
        get { return HasComponent(WorldComponentsLookup.WorldUnitTestBattleNormalAtkForbidden); }
        set {
            if (value != isWorldUnitTestBattleNormalAtkForbidden) {
                var index = WorldComponentsLookup.WorldUnitTestBattleNormalAtkForbidden;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldUnitTestBattleNormalAtkForbiddenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the UI stat reference component, whose Dict maps string keys to ints.
    /// </summary>
    public World.Unit.UIStatRefComponent worldUnitUIStatRef { get { return (World.Unit.UIStatRefComponent)GetComponent(WorldComponentsLookup.WorldUnitUIStatRef); } }
    public bool hasWorldUnitUIStatRef { get { return HasComponent(WorldComponentsLookup.WorldUnitUIStatRef); } }

    /// <summary>
    /// The dictionary is stored by reference. Editing entries later changes what readers see
    /// without raising any component event.
    /// </summary>
    public void AddWorldUnitUIStatRef(System.Collections.Generic.Dictionary<string,int> newDict) {
        var index = WorldComponentsLookup.WorldUnitUIStatRef;
        var component = (World.Unit.UIStatRefComponent)CreateComponent(index, typeof(World.Unit.UIStatRefComponent));
        component.Dict = newDict;
        AddComponent(index, component);
    }

    /// <summary>
    /// To make reactive systems notice dictionary changes, the dictionary must be passed through
    /// this replace call.
    /// </summary>
    public void ReplaceWorldUnitUIStatRef(System.Collections.Generic.Dictionary<string,int> newDict) {
        var index = WorldComponentsLookup.WorldUnitUIStatRef;
        var component = (World.Unit.UIStatRefComponent)CreateComponent(index, typeof(World.Unit.UIStatRefComponent));
        component.Dict = newDict;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUnitUIStatRef() {
        RemoveComponent(WorldComponentsLookup.WorldUnitUIStatRef);
    }

    /// <summary>
    /// Reads the upper passive skill level component. As with every getter here, it throws if the
    /// component is absent, so check hasWorldUnitUpperPassiveSkillLevel first.
    /// </summary>
    public World.Unit.UpperPassiveSkillLevelComponent worldUnitUpperPassiveSkillLevel { get { return (World.Unit.UpperPassiveSkillLevelComponent)GetComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel); } }
    public bool hasWorldUnitUpperPassiveSkillLevel { get { return HasComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel); } }
}
