public sealed partial class WorldEntity {

    /// <summary>
    /// Reads the APRes slot at WorldComponentsLookup.WorldUIStatAPRes and casts the stored object
    /// to APResComponent. The index and the cast type must name the same component, or the cast
    /// throws InvalidCastException. Check hasWorldUIStatAPRes first wherever the component may be
    /// absent.
    /// </summary>
    public World.UIStat.APResComponent worldUIStatAPRes { get { return (World.UIStat.APResComponent)GetComponent(WorldComponentsLookup.WorldUIStatAPRes); } }
    /// <summary>
    /// Tests the same lookup index that the getter and the Add, Replace and Remove methods below
    /// use, so all of them stay in step only while they share that index.
    /// </summary>
    public bool hasWorldUIStatAPRes { get { return HasComponent(WorldComponentsLookup.WorldUIStatAPRes); } }

    /// <summary>
    /// Fills the APRes slot with a component carrying newValue. The component comes from
    /// CreateComponent with the lookup index and the concrete type, and its Value is set before it
    /// is handed to AddComponent, so whatever reacts to the addition already sees the value in
    /// place.
    /// </summary>
    public void AddWorldUIStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAPRes;
        var component = (World.UIStat.APResComponent)CreateComponent(index, typeof(World.UIStat.APResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds the component the same way as AddWorldUIStatAPRes but passes it to ReplaceComponent,
    /// which swaps it in for whatever the slot held. Each call requests its own component from
    /// CreateComponent instead of writing into the one already attached.
    /// </summary>
    public void ReplaceWorldUIStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAPRes;
        var component = (World.UIStat.APResComponent)CreateComponent(index, typeof(World.UIStat.APResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the APRes slot by index. The listener list for this stat sits in a separate slot and
    /// is left untouched here.
    /// </summary>
    public void RemoveWorldUIStatAPRes() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAPRes);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Listener counterpart of the APRes slot. Its component keeps a List of
    /// IWorldUIStatAPResListener in the lowercase value field, whereas the stat components use
    /// Value.
    /// </summary>
    public WorldUIStatAPResListenerComponent worldUIStatAPResListener { get { return (WorldUIStatAPResListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatAPResListener); } }
    public bool hasWorldUIStatAPResListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatAPResListener); } }

    /// <summary>
    /// Attaches a whole listener list at once. The list reference itself is stored, so later
    /// changes to that list object, including those made by the single-listener helpers below, show
    /// through this component.
    /// </summary>
    public void AddWorldUIStatAPResListener(System.Collections.Generic.List<IWorldUIStatAPResListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAPResListener;
        var component = (WorldUIStatAPResListenerComponent)CreateComponent(index, typeof(WorldUIStatAPResListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in newValue as the stored list through ReplaceComponent. The single-listener Add and
    /// Remove helpers below route their changes through this method.
    /// </summary>
    public void ReplaceWorldUIStatAPResListener(System.Collections.Generic.List<IWorldUIStatAPResListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAPResListener;
        var component = (WorldUIStatAPResListenerComponent)CreateComponent(index, typeof(WorldUIStatAPResListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the listener component along with its whole list. To detach just one listener, use the
    /// overload that takes an IWorldUIStatAPResListener.
    /// </summary>
    public void RemoveWorldUIStatAPResListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAPResListener);
    }

    /// <summary>
    /// Adds one listener by reusing the current list if the component exists, or starting an empty
    /// list if not, then appending value and committing through ReplaceWorldUIStatAPResListener.
    /// The first-listener case also goes through Replace rather than Add, so it relies on
    /// ReplaceComponent accepting an empty slot. No duplicate check is made: adding the same
    /// listener twice stores it twice.
    /// </summary>
    public void AddWorldUIStatAPResListener(IWorldUIStatAPResListener value) {
        var list = hasWorldUIStatAPResListener
            ? worldUIStatAPResListener.value
            : new System.Collections.Generic.List<IWorldUIStatAPResListener>();
        // When the component already exists, this mutates the list it holds before the replacement
        // happens, so the old and new components end up sharing one list object.
        list.Add(value);
        ReplaceWorldUIStatAPResListener(list);
    }

    /// <summary>
    /// Detaches one listener. The getter is read without a presence check, so call this only while
    /// hasWorldUIStatAPResListener is true.
    /// </summary>
    public void RemoveWorldUIStatAPResListener(IWorldUIStatAPResListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatAPResListener.value;
        // List.Remove takes out only the first matching entry and does nothing if value is absent,
        // so a listener added twice needs two calls.
        list.Remove(value);
        // Example: a list holding one listener loses it, so Count is 0 and, with the default true,
        // the whole component is removed. With removeComponentWhenEmpty false, the empty list is
        // kept and committed again through Replace instead.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatAPResListener();
        } else {
            ReplaceWorldUIStatAPResListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the AtkDelay slot, indexed by WorldComponentsLookup.WorldUIStatAtkDelay. If
    /// that slot holds some other component type, the cast throws.
    /// </summary>
    public World.UIStat.AtkDelayComponent worldUIStatAtkDelay { get { return (World.UIStat.AtkDelayComponent)GetComponent(WorldComponentsLookup.WorldUIStatAtkDelay); } }
    public bool hasWorldUIStatAtkDelay { get { return HasComponent(WorldComponentsLookup.WorldUIStatAtkDelay); } }

    /// <summary>
    /// Value is assigned before AddComponent, so the component is never attached without it.
    /// </summary>
    public void AddWorldUIStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkDelay;
        var component = (World.UIStat.AtkDelayComponent)CreateComponent(index, typeof(World.UIStat.AtkDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// No comparison with the current value is made, so calling this twice with the same number
    /// still performs two replacements.
    /// </summary>
    public void ReplaceWorldUIStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkDelay;
        var component = (World.UIStat.AtkDelayComponent)CreateComponent(index, typeof(World.UIStat.AtkDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only the stat component. Listeners registered for AtkDelay stay in their own slot.
    /// </summary>
    public void RemoveWorldUIStatAtkDelay() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAtkDelay);
    }
}
public sealed partial class WorldEntity {

    public WorldUIStatAtkDelayListenerComponent worldUIStatAtkDelayListener { get { return (WorldUIStatAtkDelayListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatAtkDelayListener); } }
    public bool hasWorldUIStatAtkDelayListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatAtkDelayListener); } }

    /// <summary>
    /// The list passed in is stored by reference, not copied.
    /// </summary>
    public void AddWorldUIStatAtkDelayListener(System.Collections.Generic.List<IWorldUIStatAtkDelayListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkDelayListener;
        var component = (WorldUIStatAtkDelayListenerComponent)CreateComponent(index, typeof(WorldUIStatAtkDelayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both the list-level API and the per-listener helpers end up here when the component already
    /// exists.
    /// </summary>
    public void ReplaceWorldUIStatAtkDelayListener(System.Collections.Generic.List<IWorldUIStatAtkDelayListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkDelayListener;
        var component = (WorldUIStatAtkDelayListenerComponent)CreateComponent(index, typeof(WorldUIStatAtkDelayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAtkDelayListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAtkDelayListener);
    }

    /// <summary>
    /// Example: with no listener component yet, adding A creates the list [A], and adding B then
    /// gives [A, B]. List.Add appends, so entries keep call order.
    /// </summary>
    public void AddWorldUIStatAtkDelayListener(IWorldUIStatAtkDelayListener value) {
        var list = hasWorldUIStatAtkDelayListener
            ? worldUIStatAtkDelayListener.value
            : new System.Collections.Generic.List<IWorldUIStatAtkDelayListener>();
        list.Add(value);
        ReplaceWorldUIStatAtkDelayListener(list);
    }

    /// <summary>
    /// Requires the AtkDelay listener component to be present, because its getter is read
    /// unchecked.
    /// </summary>
    public void RemoveWorldUIStatAtkDelayListener(IWorldUIStatAtkDelayListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatAtkDelayListener.value;
        list.Remove(value);
        // Example: from [A, B], removing A leaves Count 1, so control falls to Replace and the
        // component stays with [B]. Removing B next gives Count 0, and under the default flag the
        // component is removed.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatAtkDelayListener();
        } else {
            ReplaceWorldUIStatAtkDelayListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Getter for the AtkRange slot. It follows the same index-then-cast pattern as the other stat
    /// accessors here, so it is only meaningful while hasWorldUIStatAtkRange holds.
    /// </summary>
    public World.UIStat.AtkRangeComponent worldUIStatAtkRange { get { return (World.UIStat.AtkRangeComponent)GetComponent(WorldComponentsLookup.WorldUIStatAtkRange); } }
    public bool hasWorldUIStatAtkRange { get { return HasComponent(WorldComponentsLookup.WorldUIStatAtkRange); } }

    /// <summary>
    /// Creates the component for the WorldUIStatAtkRange index, sets Value from newValue, then
    /// attaches it.
    /// </summary>
    public void AddWorldUIStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkRange;
        var component = (World.UIStat.AtkRangeComponent)CreateComponent(index, typeof(World.UIStat.AtkRangeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces rather than adds, so it can be used whether or not an AtkRange component is already
    /// present, given ReplaceComponent's handling of an empty slot.
    /// </summary>
    public void ReplaceWorldUIStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkRange;
        var component = (World.UIStat.AtkRangeComponent)CreateComponent(index, typeof(World.UIStat.AtkRangeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAtkRange() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAtkRange);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Reads the AtkRange listener component, whose value field holds the list of
    /// IWorldUIStatAtkRangeListener.
    /// </summary>
    public WorldUIStatAtkRangeListenerComponent worldUIStatAtkRangeListener { get { return (WorldUIStatAtkRangeListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatAtkRangeListener); } }
    public bool hasWorldUIStatAtkRangeListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatAtkRangeListener); } }

    /// <summary>
    /// Stores newValue itself. A caller that keeps and later edits this list changes what the
    /// component holds.
    /// </summary>
    public void AddWorldUIStatAtkRangeListener(System.Collections.Generic.List<IWorldUIStatAtkRangeListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkRangeListener;
        var component = (WorldUIStatAtkRangeListenerComponent)CreateComponent(index, typeof(WorldUIStatAtkRangeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAtkRangeListener(System.Collections.Generic.List<IWorldUIStatAtkRangeListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatAtkRangeListener;
        var component = (WorldUIStatAtkRangeListenerComponent)CreateComponent(index, typeof(WorldUIStatAtkRangeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAtkRangeListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatAtkRangeListener);
    }

    /// <summary>
    /// Appends to the existing list in place when there is one, or starts a fresh list otherwise,
    /// then commits through ReplaceWorldUIStatAtkRangeListener.
    /// </summary>
    public void AddWorldUIStatAtkRangeListener(IWorldUIStatAtkRangeListener value) {
        var list = hasWorldUIStatAtkRangeListener
            ? worldUIStatAtkRangeListener.value
            : new System.Collections.Generic.List<IWorldUIStatAtkRangeListener>();
        list.Add(value);
        ReplaceWorldUIStatAtkRangeListener(list);
    }

    /// <summary>
    /// Precondition: the AtkRange listener component must exist, since its value is read directly.
    /// </summary>
    public void RemoveWorldUIStatAtkRangeListener(IWorldUIStatAtkRangeListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatAtkRangeListener.value;
        list.Remove(value);
        // The flag is checked first, so with removeComponentWhenEmpty false even an emptied list
        // is kept and the component stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatAtkRangeListener();
        } else {
            ReplaceWorldUIStatAtkRangeListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the Cooltime slot at WorldComponentsLookup.WorldUIStatCooltime. Pair reads
    /// with hasWorldUIStatCooltime when presence is uncertain.
    /// </summary>
    public World.UIStat.CooltimeComponent worldUIStatCooltime { get { return (World.UIStat.CooltimeComponent)GetComponent(WorldComponentsLookup.WorldUIStatCooltime); } }
    public bool hasWorldUIStatCooltime { get { return HasComponent(WorldComponentsLookup.WorldUIStatCooltime); } }

    /// <summary>
    /// Builds and attaches a Cooltime component carrying newValue, setting the value before the
    /// component is attached.
    /// </summary>
    public void AddWorldUIStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCooltime;
        var component = (World.UIStat.CooltimeComponent)CreateComponent(index, typeof(World.UIStat.CooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call passes ReplaceComponent a separately created component, even if newValue matches
    /// what is stored.
    /// </summary>
    public void ReplaceWorldUIStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCooltime;
        var component = (World.UIStat.CooltimeComponent)CreateComponent(index, typeof(World.UIStat.CooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCooltime() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCooltime);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Listener slot for Cooltime, separate from the Cooltime value slot, so each can be present
    /// without the other.
    /// </summary>
    public WorldUIStatCooltimeListenerComponent worldUIStatCooltimeListener { get { return (WorldUIStatCooltimeListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatCooltimeListener); } }
    public bool hasWorldUIStatCooltimeListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatCooltimeListener); } }

    public void AddWorldUIStatCooltimeListener(System.Collections.Generic.List<IWorldUIStatCooltimeListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCooltimeListener;
        var component = (WorldUIStatCooltimeListenerComponent)CreateComponent(index, typeof(WorldUIStatCooltimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Commits a Cooltime listener list. The per-listener helpers pass back the same list object
    /// they read from the component.
    /// </summary>
    public void ReplaceWorldUIStatCooltimeListener(System.Collections.Generic.List<IWorldUIStatCooltimeListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCooltimeListener;
        var component = (WorldUIStatCooltimeListenerComponent)CreateComponent(index, typeof(WorldUIStatCooltimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCooltimeListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCooltimeListener);
    }

    /// <summary>
    /// Example: adding the same listener L twice yields [L, L], since nothing filters duplicates,
    /// and a later single remove leaves [L].
    /// </summary>
    public void AddWorldUIStatCooltimeListener(IWorldUIStatCooltimeListener value) {
        var list = hasWorldUIStatCooltimeListener
            ? worldUIStatCooltimeListener.value
            : new System.Collections.Generic.List<IWorldUIStatCooltimeListener>();
        list.Add(value);
        ReplaceWorldUIStatCooltimeListener(list);
    }

    /// <summary>
    /// Reads the list without checking hasWorldUIStatCooltimeListener, so the component must
    /// already be attached.
    /// </summary>
    public void RemoveWorldUIStatCooltimeListener(IWorldUIStatCooltimeListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatCooltimeListener.value;
        list.Remove(value);
        // Count is checked after the removal, so removing the last listener triggers full removal
        // of the component under the default flag.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatCooltimeListener();
        } else {
            ReplaceWorldUIStatCooltimeListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the CriDmg slot. It is distinct from the CriDmg_P slot further down, which
    /// has its own lookup index and component type.
    /// </summary>
    public World.UIStat.CriDmgComponent worldUIStatCriDmg { get { return (World.UIStat.CriDmgComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriDmg); } }
    public bool hasWorldUIStatCriDmg { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriDmg); } }

    /// <summary>
    /// Creates a CriDmg component at WorldComponentsLookup.WorldUIStatCriDmg, assigns newValue,
    /// then attaches it.
    /// </summary>
    public void AddWorldUIStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg;
        var component = (World.UIStat.CriDmgComponent)CreateComponent(index, typeof(World.UIStat.CriDmgComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same construction as the Add method, but ReplaceComponent swaps out any existing CriDmg
    /// component.
    /// </summary>
    public void ReplaceWorldUIStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg;
        var component = (World.UIStat.CriDmgComponent)CreateComponent(index, typeof(World.UIStat.CriDmgComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriDmg() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriDmg);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Getter for the CriDmg listener list component.
    /// </summary>
    public WorldUIStatCriDmgListenerComponent worldUIStatCriDmgListener { get { return (WorldUIStatCriDmgListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriDmgListener); } }
    public bool hasWorldUIStatCriDmgListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriDmgListener); } }

    public void AddWorldUIStatCriDmgListener(System.Collections.Generic.List<IWorldUIStatCriDmgListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmgListener;
        var component = (WorldUIStatCriDmgListenerComponent)CreateComponent(index, typeof(WorldUIStatCriDmgListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatCriDmgListener(System.Collections.Generic.List<IWorldUIStatCriDmgListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmgListener;
        var component = (WorldUIStatCriDmgListenerComponent)CreateComponent(index, typeof(WorldUIStatCriDmgListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriDmgListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriDmgListener);
    }

    /// <summary>
    /// Reuses the attached list if there is one, so the new listener goes to the end after those
    /// already registered.
    /// </summary>
    public void AddWorldUIStatCriDmgListener(IWorldUIStatCriDmgListener value) {
        var list = hasWorldUIStatCriDmgListener
            ? worldUIStatCriDmgListener.value
            : new System.Collections.Generic.List<IWorldUIStatCriDmgListener>();
        list.Add(value);
        ReplaceWorldUIStatCriDmgListener(list);
    }

    /// <summary>
    /// Assumes hasWorldUIStatCriDmgListener is true, because the getter is read without a check.
    /// </summary>
    public void RemoveWorldUIStatCriDmgListener(IWorldUIStatCriDmgListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatCriDmgListener.value;
        list.Remove(value);
        // With the default flag, an emptied list removes the whole CriDmg listener component.
        // Otherwise the list, now possibly empty, is committed back.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatCriDmgListener();
        } else {
            ReplaceWorldUIStatCriDmgListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for CriDmg_P, keyed by its own index WorldComponentsLookup.WorldUIStatCriDmg_P.
    /// </summary>
    public World.UIStat.CriDmg_PComponent worldUIStatCriDmg_P { get { return (World.UIStat.CriDmg_PComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriDmg_P); } }
    public bool hasWorldUIStatCriDmg_P { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriDmg_P); } }

    /// <summary>
    /// Attaches a CriDmg_P component whose Value is set from newValue before AddComponent runs.
    /// </summary>
    public void AddWorldUIStatCriDmg_P(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg_P;
        var component = (World.UIStat.CriDmg_PComponent)CreateComponent(index, typeof(World.UIStat.CriDmg_PComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the CriDmg_P component with a newly built one carrying newValue.
    /// </summary>
    public void ReplaceWorldUIStatCriDmg_P(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg_P;
        var component = (World.UIStat.CriDmg_PComponent)CreateComponent(index, typeof(World.UIStat.CriDmg_PComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriDmg_P() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriDmg_P);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Listener component for CriDmg_P, holding its list in the value field.
    /// </summary>
    public WorldUIStatCriDmg_PListenerComponent worldUIStatCriDmg_PListener { get { return (WorldUIStatCriDmg_PListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriDmg_PListener); } }
    public bool hasWorldUIStatCriDmg_PListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriDmg_PListener); } }

    public void AddWorldUIStatCriDmg_PListener(System.Collections.Generic.List<IWorldUIStatCriDmg_PListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg_PListener;
        var component = (WorldUIStatCriDmg_PListenerComponent)CreateComponent(index, typeof(WorldUIStatCriDmg_PListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatCriDmg_PListener(System.Collections.Generic.List<IWorldUIStatCriDmg_PListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriDmg_PListener;
        var component = (WorldUIStatCriDmg_PListenerComponent)CreateComponent(index, typeof(WorldUIStatCriDmg_PListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriDmg_PListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriDmg_PListener);
    }

    /// <summary>
    /// Example: if the listener component is absent, a new one-entry list is created and committed
    /// through Replace. If it is present with two entries, the list grows to three in place.
    /// </summary>
    public void AddWorldUIStatCriDmg_PListener(IWorldUIStatCriDmg_PListener value) {
        var list = hasWorldUIStatCriDmg_PListener
            ? worldUIStatCriDmg_PListener.value
            : new System.Collections.Generic.List<IWorldUIStatCriDmg_PListener>();
        list.Add(value);
        ReplaceWorldUIStatCriDmg_PListener(list);
    }

    /// <summary>
    /// The listener component must exist before this is called, since its value is read unchecked.
    /// </summary>
    public void RemoveWorldUIStatCriDmg_PListener(IWorldUIStatCriDmg_PListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatCriDmg_PListener.value;
        list.Remove(value);
        // Example: removing a listener that was never added leaves Count unchanged. With one other
        // entry present, Count stays 1 and the list is simply replaced.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatCriDmg_PListener();
        } else {
            ReplaceWorldUIStatCriDmg_PListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the CriRate slot. It is only valid while hasWorldUIStatCriRate is true.
    /// </summary>
    public World.UIStat.CriRateComponent worldUIStatCriRate { get { return (World.UIStat.CriRateComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriRate); } }
    public bool hasWorldUIStatCriRate { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriRate); } }

    /// <summary>
    /// Sets Value from newValue on the CriRate component built by CreateComponent, then attaches
    /// it.
    /// </summary>
    public void AddWorldUIStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriRate;
        var component = (World.UIStat.CriRateComponent)CreateComponent(index, typeof(World.UIStat.CriRateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call hands ReplaceComponent a separately built CriRate component.
    /// </summary>
    public void ReplaceWorldUIStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriRate;
        var component = (World.UIStat.CriRateComponent)CreateComponent(index, typeof(World.UIStat.CriRateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriRate() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriRate);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Reads the CriRate listener component and its list.
    /// </summary>
    public WorldUIStatCriRateListenerComponent worldUIStatCriRateListener { get { return (WorldUIStatCriRateListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatCriRateListener); } }
    public bool hasWorldUIStatCriRateListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatCriRateListener); } }

    public void AddWorldUIStatCriRateListener(System.Collections.Generic.List<IWorldUIStatCriRateListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriRateListener;
        var component = (WorldUIStatCriRateListenerComponent)CreateComponent(index, typeof(WorldUIStatCriRateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatCriRateListener(System.Collections.Generic.List<IWorldUIStatCriRateListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCriRateListener;
        var component = (WorldUIStatCriRateListenerComponent)CreateComponent(index, typeof(WorldUIStatCriRateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCriRateListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCriRateListener);
    }

    /// <summary>
    /// Mutates the existing CriRate list in place when present, then commits it through
    /// ReplaceWorldUIStatCriRateListener so the replacement step runs even though the list object
    /// is the same.
    /// </summary>
    public void AddWorldUIStatCriRateListener(IWorldUIStatCriRateListener value) {
        var list = hasWorldUIStatCriRateListener
            ? worldUIStatCriRateListener.value
            : new System.Collections.Generic.List<IWorldUIStatCriRateListener>();
        list.Add(value);
        ReplaceWorldUIStatCriRateListener(list);
    }

    /// <summary>
    /// Requires the CriRate listener component to be attached.
    /// </summary>
    public void RemoveWorldUIStatCriRateListener(IWorldUIStatCriRateListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatCriRateListener.value;
        list.Remove(value);
        // Example: one listener removed gives Count 0 and the component is removed. Two listeners
        // with one removed give Count 1 and a Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatCriRateListener();
        } else {
            ReplaceWorldUIStatCriRateListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the CridRes slot at WorldComponentsLookup.WorldUIStatCridRes.
    /// </summary>
    public World.UIStat.CridResComponent worldUIStatCridRes { get { return (World.UIStat.CridResComponent)GetComponent(WorldComponentsLookup.WorldUIStatCridRes); } }
    public bool hasWorldUIStatCridRes { get { return HasComponent(WorldComponentsLookup.WorldUIStatCridRes); } }

    /// <summary>
    /// Builds a CridRes component, assigns newValue, then attaches it.
    /// </summary>
    public void AddWorldUIStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCridRes;
        var component = (World.UIStat.CridResComponent)CreateComponent(index, typeof(World.UIStat.CridResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a newly built CridRes component through ReplaceComponent.
    /// </summary>
    public void ReplaceWorldUIStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatCridRes;
        var component = (World.UIStat.CridResComponent)CreateComponent(index, typeof(World.UIStat.CridResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCridRes() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCridRes);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Getter for the CridRes listener component, whose value field is the listener list.
    /// </summary>
    public WorldUIStatCridResListenerComponent worldUIStatCridResListener { get { return (WorldUIStatCridResListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatCridResListener); } }
    public bool hasWorldUIStatCridResListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatCridResListener); } }

    public void AddWorldUIStatCridResListener(System.Collections.Generic.List<IWorldUIStatCridResListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCridResListener;
        var component = (WorldUIStatCridResListenerComponent)CreateComponent(index, typeof(WorldUIStatCridResListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatCridResListener(System.Collections.Generic.List<IWorldUIStatCridResListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatCridResListener;
        var component = (WorldUIStatCridResListenerComponent)CreateComponent(index, typeof(WorldUIStatCridResListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatCridResListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatCridResListener);
    }

    /// <summary>
    /// Appends value to the existing CridRes list, or to a new list if none is attached, then
    /// commits it through Replace.
    /// </summary>
    public void AddWorldUIStatCridResListener(IWorldUIStatCridResListener value) {
        var list = hasWorldUIStatCridResListener
            ? worldUIStatCridResListener.value
            : new System.Collections.Generic.List<IWorldUIStatCridResListener>();
        list.Add(value);
        ReplaceWorldUIStatCridResListener(list);
    }

    /// <summary>
    /// The CridRes listener component must be attached, since its getter is read directly.
    /// </summary>
    public void RemoveWorldUIStatCridResListener(IWorldUIStatCridResListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatCridResListener.value;
        list.Remove(value);
        // Under the default flag an emptied list removes the component. Otherwise the list is
        // committed again even when nothing matched value.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatCridResListener();
        } else {
            ReplaceWorldUIStatCridResListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the HP slot. HP and HPRestore use separate lookup indices and component
    /// types.
    /// </summary>
    public World.UIStat.HPComponent worldUIStatHP { get { return (World.UIStat.HPComponent)GetComponent(WorldComponentsLookup.WorldUIStatHP); } }
    public bool hasWorldUIStatHP { get { return HasComponent(WorldComponentsLookup.WorldUIStatHP); } }

    /// <summary>
    /// Creates an HP component at WorldComponentsLookup.WorldUIStatHP, assigns newValue, then
    /// attaches it.
    /// </summary>
    public void AddWorldUIStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHP;
        var component = (World.UIStat.HPComponent)CreateComponent(index, typeof(World.UIStat.HPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call gives ReplaceComponent a separately built HP component, with no check against the
    /// stored value.
    /// </summary>
    public void ReplaceWorldUIStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHP;
        var component = (World.UIStat.HPComponent)CreateComponent(index, typeof(World.UIStat.HPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatHP() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHP);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Reads the HP listener component, whose value field holds the list of IWorldUIStatHPListener.
    /// </summary>
    public WorldUIStatHPListenerComponent worldUIStatHPListener { get { return (WorldUIStatHPListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatHPListener); } }
    public bool hasWorldUIStatHPListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatHPListener); } }

    public void AddWorldUIStatHPListener(System.Collections.Generic.List<IWorldUIStatHPListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPListener;
        var component = (WorldUIStatHPListenerComponent)CreateComponent(index, typeof(WorldUIStatHPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatHPListener(System.Collections.Generic.List<IWorldUIStatHPListener> newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPListener;
        var component = (WorldUIStatHPListenerComponent)CreateComponent(index, typeof(WorldUIStatHPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatHPListener() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHPListener);
    }

    /// <summary>
    /// Example: with listeners [A] attached, adding B grows that same list to [A, B] and then
    /// commits it through ReplaceWorldUIStatHPListener.
    /// </summary>
    public void AddWorldUIStatHPListener(IWorldUIStatHPListener value) {
        var list = hasWorldUIStatHPListener
            ? worldUIStatHPListener.value
            : new System.Collections.Generic.List<IWorldUIStatHPListener>();
        list.Add(value);
        ReplaceWorldUIStatHPListener(list);
    }

    /// <summary>
    /// The HP listener component must already be present, since its getter is read without a check.
    /// </summary>
    public void RemoveWorldUIStatHPListener(IWorldUIStatHPListener value, bool removeComponentWhenEmpty = true) {
        var list = worldUIStatHPListener.value;
        list.Remove(value);
        // With removeComponentWhenEmpty true and nothing left in the list, the component is
        // removed outright instead of keeping an empty list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldUIStatHPListener();
        } else {
            ReplaceWorldUIStatHPListener(list);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the HPRestore slot at WorldComponentsLookup.WorldUIStatHPRestore.
    /// </summary>
    public World.UIStat.HPRestoreComponent worldUIStatHPRestore { get { return (World.UIStat.HPRestoreComponent)GetComponent(WorldComponentsLookup.WorldUIStatHPRestore); } }
    public bool hasWorldUIStatHPRestore { get { return HasComponent(WorldComponentsLookup.WorldUIStatHPRestore); } }

    /// <summary>
    /// Builds an HPRestore component, sets Value from newValue, then attaches it.
    /// </summary>
    public void AddWorldUIStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPRestore;
        var component = (World.UIStat.HPRestoreComponent)CreateComponent(index, typeof(World.UIStat.HPRestoreComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the HPRestore component with a newly built one carrying newValue.
    /// </summary>
    public void ReplaceWorldUIStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = WorldComponentsLookup.WorldUIStatHPRestore;
        var component = (World.UIStat.HPRestoreComponent)CreateComponent(index, typeof(World.UIStat.HPRestoreComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the HPRestore value component. The HPRestore listener slot is separate and stays as
    /// it is.
    /// </summary>
    public void RemoveWorldUIStatHPRestore() {
        RemoveComponent(WorldComponentsLookup.WorldUIStatHPRestore);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Cast getter for the HPRestore listener slot. The cast throws if the slot holds a different
    /// component type.
    /// </summary>
    public WorldUIStatHPRestoreListenerComponent worldUIStatHPRestoreListener { get { return (WorldUIStatHPRestoreListenerComponent)GetComponent(WorldComponentsLookup.WorldUIStatHPRestoreListener); } }
    /// <summary>
    /// Test this before reading worldUIStatHPRestoreListener wherever the listener component may be
    /// absent.
    /// </summary>
    public bool hasWorldUIStatHPRestoreListener { get { return HasComponent(WorldComponentsLookup.WorldUIStatHPRestoreListener); } }
}
