public sealed partial class WorldEntity {
    public void AddWorldUIStatHPRestoreListener(System.Collections.Generic.List<IWorldUIStatHPRestoreListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPRestoreListener;
        var component = (WorldUIStatHPRestoreListenerComponent)CreateComponent(index, typeof(WorldUIStatHPRestoreListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatHPRestoreListener(System.Collections.Generic.List<IWorldUIStatHPRestoreListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPRestoreListener;
        var component = (WorldUIStatHPRestoreListenerComponent)CreateComponent(index, typeof(WorldUIStatHPRestoreListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole listener component and therefore every registered listener at once; use
    /// the overload that takes a listener to drop only one entry.
    /// </summary>
    public void RemoveWorldUIStatHPRestoreListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHPRestoreListener);
    }

    /// <summary>
    /// Appends one listener, working whether or not the listener component exists yet. If it
    /// exists, its current list object is reused and changed in place; otherwise a new empty list
    /// is made. Either way the list ends up on the entity through
    /// ReplaceWorldUIStatHPRestoreListener, never through AddWorldUIStatHPRestoreListener.
    /// </summary>
    public void AddWorldUIStatHPRestoreListener(IWorldUIStatHPRestoreListener value) {
        var listeners = hasWorldUIStatHPRestoreListener
            ? worldUIStatHPRestoreListener.value
            : new System.Collections.Generic.List<IWorldUIStatHPRestoreListener>();
        // No duplicate check is made, so registering the same listener twice stores it twice.
        // Example: adding a, then a again, gives [a, a], and one removal of a leaves [a].
        listeners.Add(value);
        // Replace runs even when the existing list was reused, so the slot is always given a newly
        // created component that holds the updated list.
        ReplaceWorldUIStatHPRestoreListener(listeners);
    }

    /// <summary>
    /// Reads the listener component without checking hasWorldUIStatHPRestoreListener first, so
    /// callers must only use it while the entity carries this component.
    /// </summary>
    public void RemoveWorldUIStatHPRestoreListener(IWorldUIStatHPRestoreListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatHPRestoreListener.value;
        // List.Remove takes out only the first matching entry and leaves the list unchanged when
        // the listener is not in it; the code below still runs in that case.
        listeners.Remove(value);
        // Example: with list [a], removing a leaves a count of 0, so the component is removed when
        // removeComponentWhenEmpty is true. With the flag false, the empty list stays on the
        // entity through the Replace branch.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatHPRestoreListener();
        } else {
            // Runs for a non-empty list, or for an empty one when the caller asked to keep the
            // component; the same, now shorter, list object is reattached.
            ReplaceWorldUIStatHPRestoreListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the HealInc slot: the stored component is cast to HealIncComponent. Check
    /// hasWorldUIStatHealInc first when it is not certain the component is present.
    /// </summary>
    public World.UIStat.HealIncComponent worldUIStatHealInc { get { return (World.UIStat.HealIncComponent)GetComponent(WorldComponentsLookup.WorldUIStatHealInc); } }
    /// <summary>
    /// True while the entity holds a component at the HealInc index of WorldComponentsLookup.
    /// </summary>
    public bool hasWorldUIStatHealInc { get { return HasComponent(WorldComponentsLookup.WorldUIStatHealInc); } }

    /// <summary>
    /// Builds a HealIncComponent, stores the given ObscuredFloat in its Value field, then attaches
    /// it with AddComponent.
    /// </summary>
    public void AddWorldUIStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHealInc;
        var component = (World.UIStat.HealIncComponent)CreateComponent(index, typeof(World.UIStat.HealIncComponent));
        // Value is assigned before the component is attached, so whatever reacts to AddComponent
        // sees the complete value.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates a new component rather than editing the one already attached, so the full new value
    /// must always be passed; nothing is read from the previous component.
    /// </summary>
    public void ReplaceWorldUIStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHealInc;
        var component = (World.UIStat.HealIncComponent)CreateComponent(index, typeof(World.UIStat.HealIncComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the HealInc component entirely; hasWorldUIStatHealInc is false afterwards until an Add
    /// or Replace puts it back.
    /// </summary>
    public void RemoveWorldUIStatHealInc() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHealInc);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the HealInc listener list holder; guard with hasWorldUIStatHealIncListener,
    /// since the remove-one-listener method below reads it without a check.
    /// </summary>
    public WorldUIStatHealIncListenerComponent worldUIStatHealIncListener {
        get { return (WorldUIStatHealIncListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatHealIncListener); }
    }

    public bool hasWorldUIStatHealIncListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatHealIncListener); }
    }

    /// <summary>
    /// Attaches a listener component holding the caller's list; unlike the single-listener
    /// overload, it does not merge with any list already on the entity.
    /// </summary>
    public void AddWorldUIStatHealIncListener(System.Collections.Generic.List<IWorldUIStatHealIncListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHealIncListener;
        var component = (WorldUIStatHealIncListenerComponent)CreateComponent(index, typeof(WorldUIStatHealIncListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new listener component holding the given list; the single-listener add and remove
    /// methods below both route through here.
    /// </summary>
    public void ReplaceWorldUIStatHealIncListener(System.Collections.Generic.List<IWorldUIStatHealIncListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHealIncListener;
        var component = (WorldUIStatHealIncListenerComponent)CreateComponent(index, typeof(WorldUIStatHealIncListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatHealIncListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHealIncListener);
    }

    /// <summary>
    /// Same flow as the HP-restore listener add: the existing list is reused if present, otherwise
    /// a new one is created, and Replace is called in both cases.
    /// </summary>
    public void AddWorldUIStatHealIncListener(IWorldUIStatHealIncListener value) {
        var listeners = hasWorldUIStatHealIncListener
            ? worldUIStatHealIncListener.value
            : new System.Collections.Generic.List<IWorldUIStatHealIncListener>();
        // The listener is appended at the end, so listeners stay in registration order, and the
        // same listener may appear more than once.
        listeners.Add(value);
        ReplaceWorldUIStatHealIncListener(listeners);
    }

    /// <summary>
    /// The listener component must be present before this is called; there is no has-check before
    /// its value is read.
    /// </summary>
    public void RemoveWorldUIStatHealIncListener(IWorldUIStatHealIncListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatHealIncListener.value;
        listeners.Remove(value);
        // Both conditions are needed to remove the component: the flag must be true and the list
        // must be empty after the removal.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatHealIncListener();
        } else {
            // The same list instance is handed to a new component; no copy is made here.
            ReplaceWorldUIStatHealIncListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the Info component, which carries two fields: OwnerUnitEID and PartyID.
    /// </summary>
    public World.UIStat.InfoComponent worldUIStatInfo { get { return (World.UIStat.InfoComponent)GetComponent(WorldComponentsLookup.WorldUIStatInfo); } }
    public bool hasWorldUIStatInfo { get { return HasComponent(WorldComponentsLookup.WorldUIStatInfo); } }

    /// <summary>
    /// Sets both OwnerUnitEID (a plain int) and PartyID (an ObscuredString) on the new component
    /// before attaching it with AddComponent.
    /// </summary>
    public void AddWorldUIStatInfo(int newOwnerUnitEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newPartyID) {
        var index = WorldComponentsLookup.WorldUIStatInfo;
        var component = (World.UIStat.InfoComponent)CreateComponent(index, typeof(World.UIStat.InfoComponent));
        component.OwnerUnitEID = newOwnerUnitEID;
        component.PartyID = newPartyID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Because a fresh component is built, both fields must be supplied even to change only one.
    /// Example: to change PartyID alone, pass the current OwnerUnitEID read from worldUIStatInfo
    /// together with the new PartyID.
    /// </summary>
    public void ReplaceWorldUIStatInfo(int newOwnerUnitEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newPartyID) {
        var index = WorldComponentsLookup.WorldUIStatInfo;
        var component = (World.UIStat.InfoComponent)CreateComponent(index, typeof(World.UIStat.InfoComponent));
        component.OwnerUnitEID = newOwnerUnitEID;
        component.PartyID = newPartyID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes both Info fields together, since they live in one component.
    /// </summary>
    public void RemoveWorldUIStatInfo() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatInfo);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the MoveSpeed slot; the getter itself does no presence check.
    /// </summary>
    public World.UIStat.MoveSpeedComponent worldUIStatMoveSpeed { get { return (World.UIStat.MoveSpeedComponent)GetComponent(WorldComponentsLookup.WorldUIStatMoveSpeed); } }
    public bool hasWorldUIStatMoveSpeed { get { return HasComponent(WorldComponentsLookup.WorldUIStatMoveSpeed); } }

    /// <summary>
    /// Stores the move-speed stat as an ObscuredFloat in Value and attaches the component with
    /// AddComponent.
    /// </summary>
    public void AddWorldUIStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatMoveSpeed;
        var component = (World.UIStat.MoveSpeedComponent)CreateComponent(index, typeof(World.UIStat.MoveSpeedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds and fills a new MoveSpeedComponent, then hands it to ReplaceComponent at the same
    /// lookup index.
    /// </summary>
    public void ReplaceWorldUIStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatMoveSpeed;
        var component = (World.UIStat.MoveSpeedComponent)CreateComponent(index, typeof(World.UIStat.MoveSpeedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the MoveSpeed component; the MoveSpeed listener component is separate and is not
    /// affected.
    /// </summary>
    public void RemoveWorldUIStatMoveSpeed() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatMoveSpeed);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// The listener holder for MoveSpeed occupies its own lookup index, separate from the MoveSpeed
    /// value component.
    /// </summary>
    public WorldUIStatMoveSpeedListenerComponent worldUIStatMoveSpeedListener {
        get { return (WorldUIStatMoveSpeedListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatMoveSpeedListener); }
    }

    public bool hasWorldUIStatMoveSpeedListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatMoveSpeedListener); }
    }

    /// <summary>
    /// Attaches the listener component with the given list as its value via AddComponent.
    /// </summary>
    public void AddWorldUIStatMoveSpeedListener(System.Collections.Generic.List<IWorldUIStatMoveSpeedListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatMoveSpeedListener;
        var component = (WorldUIStatMoveSpeedListenerComponent)CreateComponent(index, typeof(WorldUIStatMoveSpeedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatMoveSpeedListener(System.Collections.Generic.List<IWorldUIStatMoveSpeedListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatMoveSpeedListener;
        var component = (WorldUIStatMoveSpeedListenerComponent)CreateComponent(index, typeof(WorldUIStatMoveSpeedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatMoveSpeedListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatMoveSpeedListener);
    }

    /// <summary>
    /// Adds one move-speed listener; a missing listener component is handled by starting from an
    /// empty list.
    /// </summary>
    public void AddWorldUIStatMoveSpeedListener(IWorldUIStatMoveSpeedListener value) {
        var listeners = hasWorldUIStatMoveSpeedListener
            ? worldUIStatMoveSpeedListener.value
            : new System.Collections.Generic.List<IWorldUIStatMoveSpeedListener>();
        listeners.Add(value);
        ReplaceWorldUIStatMoveSpeedListener(listeners);
    }

    /// <summary>
    /// Removes one move-speed listener. By default the component itself goes away once the last
    /// listener is removed.
    /// </summary>
    public void RemoveWorldUIStatMoveSpeedListener(IWorldUIStatMoveSpeedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatMoveSpeedListener.value;
        listeners.Remove(value);
        // Example: from [a, b], removing a leaves [b], so the component is replaced; removing b
        // next leaves [] and the component is removed.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatMoveSpeedListener();
        } else {
            ReplaceWorldUIStatMoveSpeedListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalAmp slot.
    /// </summary>
    public World.UIStat.TotalAmpComponent worldUIStatTotalAmp { get { return (World.UIStat.TotalAmpComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalAmp); } }
    public bool hasWorldUIStatTotalAmp { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalAmp); } }

    /// <summary>
    /// Stores the TotalAmp stat as an ObscuredFloat in Value before AddComponent attaches the
    /// component.
    /// </summary>
    public void AddWorldUIStatTotalAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAmp;
        var component = (World.UIStat.TotalAmpComponent)CreateComponent(index, typeof(World.UIStat.TotalAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new TotalAmpComponent is created for each call; the value is never written into the
    /// component that is already attached.
    /// </summary>
    public void ReplaceWorldUIStatTotalAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAmp;
        var component = (World.UIStat.TotalAmpComponent)CreateComponent(index, typeof(World.UIStat.TotalAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the TotalAmp value component; any TotalAmp listener component stays on the entity.
    /// </summary>
    public void RemoveWorldUIStatTotalAmp() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalAmp);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalAmp; its value is the list of IWorldUIStatTotalAmpListener.
    /// </summary>
    public WorldUIStatTotalAmpListenerComponent worldUIStatTotalAmpListener {
        get { return (WorldUIStatTotalAmpListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalAmpListener); }
    }

    public bool hasWorldUIStatTotalAmpListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalAmpListener); }
    }

    /// <summary>
    /// Sets the entire TotalAmp listener list at once through AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalAmpListener(System.Collections.Generic.List<IWorldUIStatTotalAmpListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAmpListener;
        var component = (WorldUIStatTotalAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalAmpListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatTotalAmpListener(System.Collections.Generic.List<IWorldUIStatTotalAmpListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAmpListener;
        var component = (WorldUIStatTotalAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalAmpListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalAmpListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalAmpListener);
    }

    /// <summary>
    /// The has-check chooses between the entity's current list and a new one, so the first listener
    /// registered also creates the component.
    /// </summary>
    public void AddWorldUIStatTotalAmpListener(IWorldUIStatTotalAmpListener value) {
        var listeners = hasWorldUIStatTotalAmpListener
            ? worldUIStatTotalAmpListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalAmpListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalAmpListener(listeners);
    }

    /// <summary>
    /// Removes a single TotalAmp listener; the optional flag decides whether an emptied list
    /// removes the component or is kept.
    /// </summary>
    public void RemoveWorldUIStatTotalAmpListener(IWorldUIStatTotalAmpListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalAmpListener.value;
        // If the listener is registered twice, only its first entry is removed here.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatTotalAmpListener();
        } else {
            ReplaceWorldUIStatTotalAmpListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalAtk slot.
    /// </summary>
    public World.UIStat.TotalAtkComponent worldUIStatTotalAtk { get { return (World.UIStat.TotalAtkComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalAtk); } }
    public bool hasWorldUIStatTotalAtk { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalAtk); } }

    /// <summary>
    /// Stores the TotalAtk stat in Value, then attaches the component with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalAtk(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAtk;
        var component = (World.UIStat.TotalAtkComponent)CreateComponent(index, typeof(World.UIStat.TotalAtkComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new TotalAtkComponent and hands it to ReplaceComponent; the full new value is
    /// needed because nothing is read from the old component.
    /// </summary>
    public void ReplaceWorldUIStatTotalAtk(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAtk;
        var component = (World.UIStat.TotalAtkComponent)CreateComponent(index, typeof(World.UIStat.TotalAtkComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only the TotalAtk value component.
    /// </summary>
    public void RemoveWorldUIStatTotalAtk() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalAtk);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalAtk, read by the single-listener add and remove methods below.
    /// </summary>
    public WorldUIStatTotalAtkListenerComponent worldUIStatTotalAtkListener {
        get { return (WorldUIStatTotalAtkListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalAtkListener); }
    }

    public bool hasWorldUIStatTotalAtkListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalAtkListener); }
    }

    /// <summary>
    /// Attaches the caller's list as the TotalAtk listener list with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalAtkListener(System.Collections.Generic.List<IWorldUIStatTotalAtkListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAtkListener;
        var component = (WorldUIStatTotalAtkListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalAtkListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the TotalAtk listener component with a new one holding the given list.
    /// </summary>
    public void ReplaceWorldUIStatTotalAtkListener(System.Collections.Generic.List<IWorldUIStatTotalAtkListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalAtkListener;
        var component = (WorldUIStatTotalAtkListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalAtkListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalAtkListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalAtkListener);
    }

    /// <summary>
    /// The list is reused in place when present, so the list object held by the current component
    /// is the one that grows.
    /// </summary>
    public void AddWorldUIStatTotalAtkListener(IWorldUIStatTotalAtkListener value) {
        var listeners = hasWorldUIStatTotalAtkListener
            ? worldUIStatTotalAtkListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalAtkListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalAtkListener(listeners);
    }

    /// <summary>
    /// There is no presence check, so the TotalAtk listener component must already exist when this
    /// is called.
    /// </summary>
    public void RemoveWorldUIStatTotalAtkListener(IWorldUIStatTotalAtkListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalAtkListener.value;
        listeners.Remove(value);
        // An empty list is removed only when the flag is true; otherwise the else branch keeps an
        // empty listener component on the entity.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatTotalAtkListener();
        } else {
            ReplaceWorldUIStatTotalAtkListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalDef slot.
    /// </summary>
    public World.UIStat.TotalDefComponent worldUIStatTotalDef { get { return (World.UIStat.TotalDefComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDef); } }
    public bool hasWorldUIStatTotalDef { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDef); } }

    /// <summary>
    /// Stores the TotalDef stat in Value, then attaches the component with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDef;
        var component = (World.UIStat.TotalDefComponent)CreateComponent(index, typeof(World.UIStat.TotalDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same construction as the Add method; only ReplaceComponent at the end differs.
    /// </summary>
    public void ReplaceWorldUIStatTotalDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDef;
        var component = (World.UIStat.TotalDefComponent)CreateComponent(index, typeof(World.UIStat.TotalDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the TotalDef value component and leaves its listener component alone.
    /// </summary>
    public void RemoveWorldUIStatTotalDef() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDef);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalDef.
    /// </summary>
    public WorldUIStatTotalDefListenerComponent worldUIStatTotalDefListener {
        get { return (WorldUIStatTotalDefListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDefListener); }
    }

    public bool hasWorldUIStatTotalDefListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDefListener); }
    }

    /// <summary>
    /// Attaches a whole list of TotalDef listeners with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalDefListener(System.Collections.Generic.List<IWorldUIStatTotalDefListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDefListener;
        var component = (WorldUIStatTotalDefListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDefListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatTotalDefListener(System.Collections.Generic.List<IWorldUIStatTotalDefListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDefListener;
        var component = (WorldUIStatTotalDefListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDefListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalDefListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDefListener);
    }

    /// <summary>
    /// Adds one TotalDef listener and always finishes through ReplaceWorldUIStatTotalDefListener.
    /// </summary>
    public void AddWorldUIStatTotalDefListener(IWorldUIStatTotalDefListener value) {
        var listeners = hasWorldUIStatTotalDefListener
            ? worldUIStatTotalDefListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalDefListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalDefListener(listeners);
    }

    /// <summary>
    /// Removes one TotalDef listener. Example: the list [a] with removeComponentWhenEmpty set to
    /// false becomes [], and the component stays on the entity.
    /// </summary>
    public void RemoveWorldUIStatTotalDefListener(IWorldUIStatTotalDefListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalDefListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatTotalDefListener();
        } else {
            ReplaceWorldUIStatTotalDefListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalDmgReduce slot.
    /// </summary>
    public World.UIStat.TotalDmgReduceComponent worldUIStatTotalDmgReduce { get { return (World.UIStat.TotalDmgReduceComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduce); } }
    public bool hasWorldUIStatTotalDmgReduce { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduce); } }

    /// <summary>
    /// Stores the TotalDmgReduce stat as an ObscuredFloat in Value before attaching the component.
    /// </summary>
    public void AddWorldUIStatTotalDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDmgReduce;
        var component = (World.UIStat.TotalDmgReduceComponent)CreateComponent(index, typeof(World.UIStat.TotalDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates a new TotalDmgReduceComponent on every call and passes it to ReplaceComponent.
    /// </summary>
    public void ReplaceWorldUIStatTotalDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDmgReduce;
        var component = (World.UIStat.TotalDmgReduceComponent)CreateComponent(index, typeof(World.UIStat.TotalDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the TotalDmgReduce value component.
    /// </summary>
    public void RemoveWorldUIStatTotalDmgReduce() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduce);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalDmgReduce.
    /// </summary>
    public WorldUIStatTotalDmgReduceListenerComponent worldUIStatTotalDmgReduceListener {
        get { return (WorldUIStatTotalDmgReduceListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduceListener); }
    }

    public bool hasWorldUIStatTotalDmgReduceListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduceListener); }
    }

    /// <summary>
    /// Attaches the TotalDmgReduce listener list through AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalDmgReduceListener(System.Collections.Generic.List<IWorldUIStatTotalDmgReduceListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDmgReduceListener;
        var component = (WorldUIStatTotalDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDmgReduceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatTotalDmgReduceListener(System.Collections.Generic.List<IWorldUIStatTotalDmgReduceListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDmgReduceListener;
        var component = (WorldUIStatTotalDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDmgReduceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalDmgReduceListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDmgReduceListener);
    }

    /// <summary>
    /// Reuses the current TotalDmgReduce listener list when one exists, otherwise starts an empty
    /// one, and then appends the listener.
    /// </summary>
    public void AddWorldUIStatTotalDmgReduceListener(IWorldUIStatTotalDmgReduceListener value) {
        var listeners = hasWorldUIStatTotalDmgReduceListener
            ? worldUIStatTotalDmgReduceListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalDmgReduceListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalDmgReduceListener(listeners);
    }

    /// <summary>
    /// Requires the TotalDmgReduce listener component to be present; removes the first matching
    /// entry.
    /// </summary>
    public void RemoveWorldUIStatTotalDmgReduceListener(IWorldUIStatTotalDmgReduceListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalDmgReduceListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatTotalDmgReduceListener();
        } else {
            ReplaceWorldUIStatTotalDmgReduceListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalDod slot.
    /// </summary>
    public World.UIStat.TotalDodComponent worldUIStatTotalDod { get { return (World.UIStat.TotalDodComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDod); } }
    public bool hasWorldUIStatTotalDod { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDod); } }

    /// <summary>
    /// Stores the TotalDod stat in Value and attaches the component with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDod;
        var component = (World.UIStat.TotalDodComponent)CreateComponent(index, typeof(World.UIStat.TotalDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new TotalDodComponent and hands it to ReplaceComponent at the TotalDod index.
    /// </summary>
    public void ReplaceWorldUIStatTotalDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDod;
        var component = (World.UIStat.TotalDodComponent)CreateComponent(index, typeof(World.UIStat.TotalDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the TotalDod value component.
    /// </summary>
    public void RemoveWorldUIStatTotalDod() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDod);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalDod.
    /// </summary>
    public WorldUIStatTotalDodListenerComponent worldUIStatTotalDodListener {
        get { return (WorldUIStatTotalDodListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalDodListener); }
    }

    public bool hasWorldUIStatTotalDodListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalDodListener); }
    }

    /// <summary>
    /// Sets the full TotalDod listener list with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalDodListener(System.Collections.Generic.List<IWorldUIStatTotalDodListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDodListener;
        var component = (WorldUIStatTotalDodListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDodListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatTotalDodListener(System.Collections.Generic.List<IWorldUIStatTotalDodListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalDodListener;
        var component = (WorldUIStatTotalDodListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalDodListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalDodListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalDodListener);
    }

    /// <summary>
    /// Adds a single TotalDod listener; duplicates are not filtered out.
    /// </summary>
    public void AddWorldUIStatTotalDodListener(IWorldUIStatTotalDodListener value) {
        var listeners = hasWorldUIStatTotalDodListener
            ? worldUIStatTotalDodListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalDodListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalDodListener(listeners);
    }

    /// <summary>
    /// Removes a single TotalDod listener and, by default, the component as well once the list is
    /// empty.
    /// </summary>
    public void RemoveWorldUIStatTotalDodListener(IWorldUIStatTotalDodListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalDodListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatTotalDodListener();
        } else {
            ReplaceWorldUIStatTotalDodListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalHit slot.
    /// </summary>
    public World.UIStat.TotalHitComponent worldUIStatTotalHit { get { return (World.UIStat.TotalHitComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalHit); } }
    public bool hasWorldUIStatTotalHit { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalHit); } }

    /// <summary>
    /// Stores the TotalHit stat in Value, then attaches the component with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalHit;
        var component = (World.UIStat.TotalHitComponent)CreateComponent(index, typeof(World.UIStat.TotalHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new TotalHitComponent is filled and passed to ReplaceComponent; the previous component is
    /// not edited.
    /// </summary>
    public void ReplaceWorldUIStatTotalHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalHit;
        var component = (World.UIStat.TotalHitComponent)CreateComponent(index, typeof(World.UIStat.TotalHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the TotalHit value component.
    /// </summary>
    public void RemoveWorldUIStatTotalHit() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalHit);
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Listener holder for TotalHit.
    /// </summary>
    public WorldUIStatTotalHitListenerComponent worldUIStatTotalHitListener {
        get { return (WorldUIStatTotalHitListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalHitListener); }
    }

    public bool hasWorldUIStatTotalHitListener {
        get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalHitListener); }
    }

    /// <summary>
    /// Attaches the TotalHit listener list with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalHitListener(System.Collections.Generic.List<IWorldUIStatTotalHitListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalHitListener;
        var component = (WorldUIStatTotalHitListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalHitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatTotalHitListener(System.Collections.Generic.List<IWorldUIStatTotalHitListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalHitListener;
        var component = (WorldUIStatTotalHitListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalHitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatTotalHitListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatTotalHitListener);
    }

    /// <summary>
    /// Adds one TotalHit listener, creating the list on first use and always ending in Replace.
    /// </summary>
    public void AddWorldUIStatTotalHitListener(IWorldUIStatTotalHitListener value) {
        var listeners = hasWorldUIStatTotalHitListener
            ? worldUIStatTotalHitListener.value
            : new System.Collections.Generic.List<IWorldUIStatTotalHitListener>();
        listeners.Add(value);
        ReplaceWorldUIStatTotalHitListener(listeners);
    }

    /// <summary>
    /// Removes one TotalHit listener; the listener component must be present when this is called.
    /// </summary>
    public void RemoveWorldUIStatTotalHitListener(IWorldUIStatTotalHitListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatTotalHitListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            // Reached only when the flag is true and the list has just become empty.
            RemoveWorldUIStatTotalHitListener();
        } else {
            ReplaceWorldUIStatTotalHitListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {
    /// <summary>
    /// Typed read of the TotalIgnoreDef slot; check hasWorldUIStatTotalIgnoreDef before reading it
    /// when presence is uncertain.
    /// </summary>
    public World.UIStat.TotalIgnoreDefComponent worldUIStatTotalIgnoreDef { get { return (World.UIStat.TotalIgnoreDefComponent)GetComponent(WorldComponentsLookup.WorldUIStatTotalIgnoreDef); } }
    /// <summary>
    /// True while a component sits at the TotalIgnoreDef index.
    /// </summary>
    public bool hasWorldUIStatTotalIgnoreDef { get { return HasComponent(WorldComponentsLookup.WorldUIStatTotalIgnoreDef); } }

    /// <summary>
    /// Builds a TotalIgnoreDefComponent, stores the given ObscuredFloat in Value, and attaches it
    /// with AddComponent.
    /// </summary>
    public void AddWorldUIStatTotalIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatTotalIgnoreDef;
        var component = (World.UIStat.TotalIgnoreDefComponent)CreateComponent(index, typeof(World.UIStat.TotalIgnoreDefComponent));
        // Value is filled before AddComponent so the attached component already holds the stat.
        component.Value = newValue;
        AddComponent(index, component);
    }
}
