/*
 * Gives WorldEntity typed accessors for a block of Entitas components. The data components at
 * indices 9 to 20 hold one or two plain values. The listener components at indices 342 to 350 each
 * hold a List of observer interfaces. Every getter casts GetComponent(index) and every
 * has-property wraps HasComponent. Add, Replace and Remove build a component with CreateComponent,
 * fill its fields and pass it to AddComponent, ReplaceComponent or RemoveComponent. The
 * single-listener helpers share one list per entity: they change that list in place, then either
 * re-submit it through Replace or drop the component once the list is empty.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class WorldEntity {

    /// <summary>
    /// Removes the whole listener list at index 342 in one call. Entitas raises an error when the
    /// entity lacks that component, so check hasWorldAnyVaultValueListener first if it may be
    /// missing.
    /// </summary>
    public void RemoveWorldAnyVaultValueListener() {
        RemoveComponent(342);
    }

    /// <summary>
    /// Reuses the entity's existing list when index 342 is present, or else starts an empty one.
    /// The first listener therefore creates the component, and later listeners append to the same
    /// List instance. Nothing checks for duplicates, so adding the same listener twice stores it
    /// twice, and a single Remove call takes out only one copy.
    /// </summary>
    public void AddWorldAnyVaultValueListener(IWorldAnyVaultValueListener value) {
        var listeners = hasWorldAnyVaultValueListener
            ? worldAnyVaultValueListener.value
            : new System.Collections.Generic.List<IWorldAnyVaultValueListener>();
        listeners.Add(value);
        // Going through Replace rather than Add handles both cases with one call. ReplaceComponent
        // attaches the component when it is missing and swaps it when it exists.
        ReplaceWorldAnyVaultValueListener(listeners);
    }

    public void RemoveWorldAnyVaultValueListener(IWorldAnyVaultValueListener value, bool removeComponentWhenEmpty = true) {
        // Reads the list without a has-check, so the component at 342 must already exist before
        // any listener is removed.
        var listeners = worldAnyVaultValueListener.value;
        // List.Remove takes out only the first matching entry. It does nothing when the listener
        // is absent, so an unknown listener still leads to a Replace with the unchanged list.
        listeners.Remove(value);
        // Example: with listeners [a, b], removing a leaves Count 1 and the list is re-submitted.
        // Removing b then leaves Count 0 and index 342 is removed. With removeComponentWhenEmpty
        // set to false, the component stays and holds an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldAnyVaultValueListener();
        } else {
            ReplaceWorldAnyVaultValueListener(listeners);
        }
    }

    /// <summary>
    /// Casting getter for the rank at index 9. Entitas refuses GetComponent for an index the entity
    /// does not have, so test hasWorldArenaArenaRank before reading.
    /// </summary>
    public World.Arena.ArenaRankComponent worldArenaArenaRank { get { return (World.Arena.ArenaRankComponent)GetComponent(9); } }
    public bool hasWorldArenaArenaRank { get { return HasComponent(9); } }

    /// <summary>
    /// Only valid while index 9 is absent, because Entitas rejects a second AddComponent on an
    /// occupied index. Use ReplaceWorldArenaArenaRank to change a rank that is already set.
    /// </summary>
    public void AddWorldArenaArenaRank(int newValue) {
        var index = 9;
        // CreateComponent can return a pooled instance that still holds an old value. The field is
        // therefore assigned before the component is attached.
        var component = (World.Arena.ArenaRankComponent)CreateComponent(index, typeof(World.Arena.ArenaRankComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 9 is present: it adds the component when missing and otherwise
    /// swaps in this fresh one. Because the instance is new, the entity raises its replaced event
    /// even when the rank value has not changed.
    /// </summary>
    public void ReplaceWorldArenaArenaRank(int newValue) {
        var index = 9;
        var component = (World.Arena.ArenaRankComponent)CreateComponent(index, typeof(World.Arena.ArenaRankComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas raises an error if no rank component is attached, so guard with
    /// hasWorldArenaArenaRank when unsure.
    /// </summary>
    public void RemoveWorldArenaArenaRank() {
        RemoveComponent(9);
    }

    public World.Arena.LastMatchTimeComponent worldArenaLastMatchTime { get { return (World.Arena.LastMatchTimeComponent)GetComponent(10); } }
    public bool hasWorldArenaLastMatchTime { get { return HasComponent(10); } }

    /// <summary>
    /// The value is stored as a double exactly as given. No unit or time base is applied or checked
    /// here.
    /// </summary>
    public void AddWorldArenaLastMatchTime(double newValue) {
        var index = 10;
        var component = (World.Arena.LastMatchTimeComponent)CreateComponent(index, typeof(World.Arena.LastMatchTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Like the rank's Replace, this fires the replaced event on every call, even with an identical
    /// time.
    /// </summary>
    public void ReplaceWorldArenaLastMatchTime(double newValue) {
        var index = 10;
        var component = (World.Arena.LastMatchTimeComponent)CreateComponent(index, typeof(World.Arena.LastMatchTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArenaLastMatchTime() {
        RemoveComponent(10);
    }

    /// <summary>
    /// The listener list for this value sits at index 343, separate from the data slot at 10. Code
    /// that reads or writes the list must use the listener accessors, not the value accessors.
    /// </summary>
    public WorldArenaLastMatchTimeListenerComponent worldArenaLastMatchTimeListener { get { return (WorldArenaLastMatchTimeListenerComponent)GetComponent(343); } }
    public bool hasWorldArenaLastMatchTimeListener { get { return HasComponent(343); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy. Later single-listener Add and Remove
    /// calls change that same list object.
    /// </summary>
    public void AddWorldArenaLastMatchTimeListener(System.Collections.Generic.List<IWorldArenaLastMatchTimeListener> newValue) {
        var index = 343;
        var component = (WorldArenaLastMatchTimeListenerComponent)CreateComponent(index, typeof(WorldArenaLastMatchTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldArenaLastMatchTimeListener(System.Collections.Generic.List<IWorldArenaLastMatchTimeListener> newValue) {
        var index = 343;
        var component = (WorldArenaLastMatchTimeListenerComponent)CreateComponent(index, typeof(WorldArenaLastMatchTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArenaLastMatchTimeListener() {
        RemoveComponent(343);
    }

    /// <summary>
    /// Appends to the list already at index 343, or to a new list if there is none. It then
    /// re-submits the list through ReplaceWorldArenaLastMatchTimeListener, which wraps the same
    /// list object in a freshly created component.
    /// </summary>
    public void AddWorldArenaLastMatchTimeListener(IWorldArenaLastMatchTimeListener value) {
        var listeners = hasWorldArenaLastMatchTimeListener
            ? worldArenaLastMatchTimeListener.value
            : new System.Collections.Generic.List<IWorldArenaLastMatchTimeListener>();
        listeners.Add(value);
        ReplaceWorldArenaLastMatchTimeListener(listeners);
    }

    /// <summary>
    /// Requires index 343 to be present. With the default true, removing the last listener removes
    /// the component, and hasWorldArenaLastMatchTimeListener then reads false. Passing false keeps
    /// an empty list attached instead.
    /// </summary>
    public void RemoveWorldArenaLastMatchTimeListener(IWorldArenaLastMatchTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldArenaLastMatchTimeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldArenaLastMatchTimeListener();
        } else {
            ReplaceWorldArenaLastMatchTimeListener(listeners);
        }
    }

    /// <summary>
    /// Index 344 holds observers of the cold gear id. The data itself lives at index 12.
    /// </summary>
    public WorldArmoryAnyColdGearIDListenerComponent worldArmoryAnyColdGearIDListener { get { return (WorldArmoryAnyColdGearIDListenerComponent)GetComponent(344); } }
    public bool hasWorldArmoryAnyColdGearIDListener { get { return HasComponent(344); } }

    /// <summary>
    /// The list must not be null, because the single-listener helpers below call Add and Remove on
    /// it directly.
    /// </summary>
    public void AddWorldArmoryAnyColdGearIDListener(System.Collections.Generic.List<IWorldArmoryAnyColdGearIDListener> newValue) {
        var index = 344;
        var component = (WorldArmoryAnyColdGearIDListenerComponent)CreateComponent(index, typeof(WorldArmoryAnyColdGearIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldArmoryAnyColdGearIDListener(System.Collections.Generic.List<IWorldArmoryAnyColdGearIDListener> newValue) {
        var index = 344;
        var component = (WorldArmoryAnyColdGearIDListenerComponent)CreateComponent(index, typeof(WorldArmoryAnyColdGearIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArmoryAnyColdGearIDListener() {
        RemoveComponent(344);
    }

    /// <summary>
    /// Same in-place pattern as the other listener helpers: the list is reused if index 344 exists,
    /// and the listener is appended without a duplicate check.
    /// </summary>
    public void AddWorldArmoryAnyColdGearIDListener(IWorldArmoryAnyColdGearIDListener value) {
        var listeners = hasWorldArmoryAnyColdGearIDListener
            ? worldArmoryAnyColdGearIDListener.value
            : new System.Collections.Generic.List<IWorldArmoryAnyColdGearIDListener>();
        listeners.Add(value);
        ReplaceWorldArmoryAnyColdGearIDListener(listeners);
    }

    /// <summary>
    /// Reads index 344 without checking it, so it must be attached. An empty list is kept only when
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldArmoryAnyColdGearIDListener(IWorldArmoryAnyColdGearIDListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldArmoryAnyColdGearIDListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldArmoryAnyColdGearIDListener();
        } else {
            ReplaceWorldArmoryAnyColdGearIDListener(listeners);
        }
    }

    /// <summary>
    /// The gear count at index 11 is a plain int. Nothing here rejects negative values or limits
    /// the range.
    /// </summary>
    public World.Armory.ColdGearCountComponent worldArmoryColdGearCount { get { return (World.Armory.ColdGearCountComponent)GetComponent(11); } }
    public bool hasWorldArmoryColdGearCount { get { return HasComponent(11); } }

    /// <summary>
    /// Throws inside Entitas if index 11 is already set. Use ReplaceWorldArmoryColdGearCount for
    /// later updates.
    /// </summary>
    public void AddWorldArmoryColdGearCount(int newValue) {
        var index = 11;
        var component = (World.Armory.ColdGearCountComponent)CreateComponent(index, typeof(World.Armory.ColdGearCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldArmoryColdGearCount(int newValue) {
        var index = 11;
        var component = (World.Armory.ColdGearCountComponent)CreateComponent(index, typeof(World.Armory.ColdGearCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArmoryColdGearCount() {
        RemoveComponent(11);
    }

    /// <summary>
    /// Index 345 holds the observers of the gear count kept at index 11.
    /// </summary>
    public WorldArmoryColdGearCountListenerComponent worldArmoryColdGearCountListener { get { return (WorldArmoryColdGearCountListenerComponent)GetComponent(345); } }
    public bool hasWorldArmoryColdGearCountListener { get { return HasComponent(345); } }

    public void AddWorldArmoryColdGearCountListener(System.Collections.Generic.List<IWorldArmoryColdGearCountListener> newValue) {
        var index = 345;
        var component = (WorldArmoryColdGearCountListenerComponent)CreateComponent(index, typeof(WorldArmoryColdGearCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldArmoryColdGearCountListener(System.Collections.Generic.List<IWorldArmoryColdGearCountListener> newValue) {
        var index = 345;
        var component = (WorldArmoryColdGearCountListenerComponent)CreateComponent(index, typeof(WorldArmoryColdGearCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArmoryColdGearCountListener() {
        RemoveComponent(345);
    }

    /// <summary>
    /// Creates index 345 on the first call and appends to the existing list on later calls. The
    /// same listener added twice is stored twice.
    /// </summary>
    public void AddWorldArmoryColdGearCountListener(IWorldArmoryColdGearCountListener value) {
        var listeners = hasWorldArmoryColdGearCountListener
            ? worldArmoryColdGearCountListener.value
            : new System.Collections.Generic.List<IWorldArmoryColdGearCountListener>();
        listeners.Add(value);
        ReplaceWorldArmoryColdGearCountListener(listeners);
    }

    /// <summary>
    /// Example: with three listeners, each removal re-submits the shrinking list. Only the third
    /// removal empties it and, by default, removes index 345.
    /// </summary>
    public void RemoveWorldArmoryColdGearCountListener(IWorldArmoryColdGearCountListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldArmoryColdGearCountListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldArmoryColdGearCountListener();
        } else {
            ReplaceWorldArmoryColdGearCountListener(listeners);
        }
    }

    /// <summary>
    /// Stores the id string as given. Null or empty strings are accepted without a check.
    /// </summary>
    public World.Armory.ColdGearIDComponent worldArmoryColdGearID { get { return (World.Armory.ColdGearIDComponent)GetComponent(12); } }
    public bool hasWorldArmoryColdGearID { get { return HasComponent(12); } }

    public void AddWorldArmoryColdGearID(string newValue) {
        var index = 12;
        var component = (World.Armory.ColdGearIDComponent)CreateComponent(index, typeof(World.Armory.ColdGearIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldArmoryColdGearID(string newValue) {
        var index = 12;
        var component = (World.Armory.ColdGearIDComponent)CreateComponent(index, typeof(World.Armory.ColdGearIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArmoryColdGearID() {
        RemoveComponent(12);
    }

    /// <summary>
    /// This component pairs the typed id object with its gear data, and both are read through the
    /// one component at index 13.
    /// </summary>
    public World.Armory.ColdGearIDObjComponent worldArmoryColdGearIDObj { get { return (World.Armory.ColdGearIDObjComponent)GetComponent(13); } }
    public bool hasWorldArmoryColdGearIDObj { get { return HasComponent(13); } }

    /// <summary>
    /// Both fields are set together in one call. To change only one of them, pass both again
    /// through Replace, since Replace builds a new component instead of editing the current one.
    /// </summary>
    public void AddWorldArmoryColdGearIDObj(FF.Types.ColdGearID newCGIDObj, GameData.JsonObject.Gear newGDGear) {
        var index = 13;
        var component = (World.Armory.ColdGearIDObjComponent)CreateComponent(index, typeof(World.Armory.ColdGearIDObjComponent));
        component.CGIDObj = newCGIDObj;
        component.GDGear = newGDGear;
        AddComponent(index, component);
    }

    /// <summary>
    /// Reads nothing from the current component. Any field omitted from the arguments is simply
    /// what the caller passes, so pass the current other value explicitly to keep it.
    /// </summary>
    public void ReplaceWorldArmoryColdGearIDObj(FF.Types.ColdGearID newCGIDObj, GameData.JsonObject.Gear newGDGear) {
        var index = 13;
        var component = (World.Armory.ColdGearIDObjComponent)CreateComponent(index, typeof(World.Armory.ColdGearIDObjComponent));
        component.CGIDObj = newCGIDObj;
        component.GDGear = newGDGear;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldArmoryColdGearIDObj() {
        RemoveComponent(13);
    }

    /// <summary>
    /// A flag stored as a bool at index 14. An entity can hold it with false, which differs from
    /// not having the component at all.
    /// </summary>
    public World.Badge.AlertOnComponent worldBadgeAlertOn { get { return (World.Badge.AlertOnComponent)GetComponent(14); } }
    public bool hasWorldBadgeAlertOn { get { return HasComponent(14); } }

    /// <summary>
    /// Fails if index 14 is already attached. Use ReplaceWorldBadgeAlertOn to flip an existing
    /// flag.
    /// </summary>
    public void AddWorldBadgeAlertOn(bool newValue) {
        var index = 14;
        var component = (World.Badge.AlertOnComponent)CreateComponent(index, typeof(World.Badge.AlertOnComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeAlertOn(bool newValue) {
        var index = 14;
        var component = (World.Badge.AlertOnComponent)CreateComponent(index, typeof(World.Badge.AlertOnComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeAlertOn() {
        RemoveComponent(14);
    }

    /// <summary>
    /// Index 346 holds observers of the alert flag at index 14.
    /// </summary>
    public WorldBadgeAnyAlertOnListenerComponent worldBadgeAnyAlertOnListener { get { return (WorldBadgeAnyAlertOnListenerComponent)GetComponent(346); } }
    public bool hasWorldBadgeAnyAlertOnListener { get { return HasComponent(346); } }

    public void AddWorldBadgeAnyAlertOnListener(System.Collections.Generic.List<IWorldBadgeAnyAlertOnListener> newValue) {
        var index = 346;
        var component = (WorldBadgeAnyAlertOnListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyAlertOnListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeAnyAlertOnListener(System.Collections.Generic.List<IWorldBadgeAnyAlertOnListener> newValue) {
        var index = 346;
        var component = (WorldBadgeAnyAlertOnListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyAlertOnListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeAnyAlertOnListener() {
        RemoveComponent(346);
    }

    /// <summary>
    /// Reuses the list at index 346 when present. Re-submitting through Replace also raises the
    /// replaced event for that slot.
    /// </summary>
    public void AddWorldBadgeAnyAlertOnListener(IWorldBadgeAnyAlertOnListener value) {
        var listeners = hasWorldBadgeAnyAlertOnListener
            ? worldBadgeAnyAlertOnListener.value
            : new System.Collections.Generic.List<IWorldBadgeAnyAlertOnListener>();
        listeners.Add(value);
        ReplaceWorldBadgeAnyAlertOnListener(listeners);
    }

    /// <summary>
    /// Needs index 346 to be attached, because the list is read without a has-check.
    /// </summary>
    public void RemoveWorldBadgeAnyAlertOnListener(IWorldBadgeAnyAlertOnListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldBadgeAnyAlertOnListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldBadgeAnyAlertOnListener();
        } else {
            ReplaceWorldBadgeAnyAlertOnListener(listeners);
        }
    }

    /// <summary>
    /// Index 347 holds observers of the defer flag kept at index 15.
    /// </summary>
    public WorldBadgeAnyContDeferListenerComponent worldBadgeAnyContDeferListener { get { return (WorldBadgeAnyContDeferListenerComponent)GetComponent(347); } }
    public bool hasWorldBadgeAnyContDeferListener { get { return HasComponent(347); } }

    public void AddWorldBadgeAnyContDeferListener(System.Collections.Generic.List<IWorldBadgeAnyContDeferListener> newValue) {
        var index = 347;
        var component = (WorldBadgeAnyContDeferListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContDeferListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeAnyContDeferListener(System.Collections.Generic.List<IWorldBadgeAnyContDeferListener> newValue) {
        var index = 347;
        var component = (WorldBadgeAnyContDeferListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContDeferListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeAnyContDeferListener() {
        RemoveComponent(347);
    }

    /// <summary>
    /// Appends to the existing list or starts a new one, then re-submits it. The first call is what
    /// creates index 347.
    /// </summary>
    public void AddWorldBadgeAnyContDeferListener(IWorldBadgeAnyContDeferListener value) {
        var listeners = hasWorldBadgeAnyContDeferListener
            ? worldBadgeAnyContDeferListener.value
            : new System.Collections.Generic.List<IWorldBadgeAnyContDeferListener>();
        listeners.Add(value);
        ReplaceWorldBadgeAnyContDeferListener(listeners);
    }

    /// <summary>
    /// With the default true, an emptied list removes index 347, and a later Add starts over with a
    /// new List.
    /// </summary>
    public void RemoveWorldBadgeAnyContDeferListener(IWorldBadgeAnyContDeferListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldBadgeAnyContDeferListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldBadgeAnyContDeferListener();
        } else {
            ReplaceWorldBadgeAnyContDeferListener(listeners);
        }
    }

    /// <summary>
    /// Index 348 holds observers of the dirty flag kept at index 16.
    /// </summary>
    public WorldBadgeAnyContDirtyListenerComponent worldBadgeAnyContDirtyListener { get { return (WorldBadgeAnyContDirtyListenerComponent)GetComponent(348); } }
    public bool hasWorldBadgeAnyContDirtyListener { get { return HasComponent(348); } }

    public void AddWorldBadgeAnyContDirtyListener(System.Collections.Generic.List<IWorldBadgeAnyContDirtyListener> newValue) {
        var index = 348;
        var component = (WorldBadgeAnyContDirtyListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContDirtyListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeAnyContDirtyListener(System.Collections.Generic.List<IWorldBadgeAnyContDirtyListener> newValue) {
        var index = 348;
        var component = (WorldBadgeAnyContDirtyListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContDirtyListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeAnyContDirtyListener() {
        RemoveComponent(348);
    }

    /// <summary>
    /// Same reuse-then-Replace steps as the other listener helpers, here applied to index 348.
    /// </summary>
    public void AddWorldBadgeAnyContDirtyListener(IWorldBadgeAnyContDirtyListener value) {
        var listeners = hasWorldBadgeAnyContDirtyListener
            ? worldBadgeAnyContDirtyListener.value
            : new System.Collections.Generic.List<IWorldBadgeAnyContDirtyListener>();
        listeners.Add(value);
        ReplaceWorldBadgeAnyContDirtyListener(listeners);
    }

    /// <summary>
    /// Removing a listener that was never added leaves the count unchanged and still re-submits the
    /// list through Replace.
    /// </summary>
    public void RemoveWorldBadgeAnyContDirtyListener(IWorldBadgeAnyContDirtyListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldBadgeAnyContDirtyListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldBadgeAnyContDirtyListener();
        } else {
            ReplaceWorldBadgeAnyContDirtyListener(listeners);
        }
    }

    /// <summary>
    /// Index 349 holds observers of the int counter kept at index 17.
    /// </summary>
    public WorldBadgeAnyContNumListenerComponent worldBadgeAnyContNumListener { get { return (WorldBadgeAnyContNumListenerComponent)GetComponent(349); } }
    public bool hasWorldBadgeAnyContNumListener { get { return HasComponent(349); } }

    public void AddWorldBadgeAnyContNumListener(System.Collections.Generic.List<IWorldBadgeAnyContNumListener> newValue) {
        var index = 349;
        var component = (WorldBadgeAnyContNumListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContNumListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeAnyContNumListener(System.Collections.Generic.List<IWorldBadgeAnyContNumListener> newValue) {
        var index = 349;
        var component = (WorldBadgeAnyContNumListenerComponent)CreateComponent(index, typeof(WorldBadgeAnyContNumListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeAnyContNumListener() {
        RemoveComponent(349);
    }

    /// <summary>
    /// Builds or extends the list at index 349. Listeners stay in the order they were added,
    /// because List.Add appends at the end.
    /// </summary>
    public void AddWorldBadgeAnyContNumListener(IWorldBadgeAnyContNumListener value) {
        var listeners = hasWorldBadgeAnyContNumListener
            ? worldBadgeAnyContNumListener.value
            : new System.Collections.Generic.List<IWorldBadgeAnyContNumListener>();
        listeners.Add(value);
        ReplaceWorldBadgeAnyContNumListener(listeners);
    }

    /// <summary>
    /// Requires index 349 to be present. At Count 0 the default removes the component rather than
    /// keeping an empty list.
    /// </summary>
    public void RemoveWorldBadgeAnyContNumListener(IWorldBadgeAnyContNumListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldBadgeAnyContNumListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldBadgeAnyContNumListener();
        } else {
            ReplaceWorldBadgeAnyContNumListener(listeners);
        }
    }

    /// <summary>
    /// Having this component and holding true are two separate states. An entity can hold it with
    /// false.
    /// </summary>
    public World.Badge.ContDeferComponent worldBadgeContDefer { get { return (World.Badge.ContDeferComponent)GetComponent(15); } }
    public bool hasWorldBadgeContDefer { get { return HasComponent(15); } }

    public void AddWorldBadgeContDefer(bool newValue) {
        var index = 15;
        var component = (World.Badge.ContDeferComponent)CreateComponent(index, typeof(World.Badge.ContDeferComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds the component when it is missing, so it is the call to use when the current
    /// state is unknown.
    /// </summary>
    public void ReplaceWorldBadgeContDefer(bool newValue) {
        var index = 15;
        var component = (World.Badge.ContDeferComponent)CreateComponent(index, typeof(World.Badge.ContDeferComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeContDefer() {
        RemoveComponent(15);
    }

    /// <summary>
    /// A bool at index 16 whose changes are observed through the list at index 348.
    /// </summary>
    public World.Badge.ContDirtyComponent worldBadgeContDirty { get { return (World.Badge.ContDirtyComponent)GetComponent(16); } }
    public bool hasWorldBadgeContDirty { get { return HasComponent(16); } }

    public void AddWorldBadgeContDirty(bool newValue) {
        var index = 16;
        var component = (World.Badge.ContDirtyComponent)CreateComponent(index, typeof(World.Badge.ContDirtyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A fresh component is created on every call, so the replaced event fires even when the flag
    /// keeps the same value.
    /// </summary>
    public void ReplaceWorldBadgeContDirty(bool newValue) {
        var index = 16;
        var component = (World.Badge.ContDirtyComponent)CreateComponent(index, typeof(World.Badge.ContDirtyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeContDirty() {
        RemoveComponent(16);
    }

    /// <summary>
    /// An int at index 17. Nothing here checks for negative values or overflow.
    /// </summary>
    public World.Badge.ContNumComponent worldBadgeContNum { get { return (World.Badge.ContNumComponent)GetComponent(17); } }
    public bool hasWorldBadgeContNum { get { return HasComponent(17); } }

    public void AddWorldBadgeContNum(int newValue) {
        var index = 17;
        var component = (World.Badge.ContNumComponent)CreateComponent(index, typeof(World.Badge.ContNumComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole component. There is no increment helper, so the caller reads the current
    /// value, changes it and passes the result.
    /// </summary>
    public void ReplaceWorldBadgeContNum(int newValue) {
        var index = 17;
        var component = (World.Badge.ContNumComponent)CreateComponent(index, typeof(World.Badge.ContNumComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeContNum() {
        RemoveComponent(17);
    }

    /// <summary>
    /// Stores a target id string at index 18, unchecked for null or empty.
    /// </summary>
    public World.Badge.TargetIDComponent worldBadgeTargetID { get { return (World.Badge.TargetIDComponent)GetComponent(18); } }
    public bool hasWorldBadgeTargetID { get { return HasComponent(18); } }

    public void AddWorldBadgeTargetID(string newValue) {
        var index = 18;
        var component = (World.Badge.TargetIDComponent)CreateComponent(index, typeof(World.Badge.TargetIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldBadgeTargetID(string newValue) {
        var index = 18;
        var component = (World.Badge.TargetIDComponent)CreateComponent(index, typeof(World.Badge.TargetIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBadgeTargetID() {
        RemoveComponent(18);
    }

    /// <summary>
    /// Carries a battle name and a flag together in one component at index 19.
    /// </summary>
    public World.BattleStatusChangedEventComponent worldBattleStatusChangedEvent { get { return (World.BattleStatusChangedEventComponent)GetComponent(19); } }
    public bool hasWorldBattleStatusChangedEvent { get { return HasComponent(19); } }

    /// <summary>
    /// Attaching a second status change while one is still present fails in Entitas. Use Replace,
    /// or remove the first one once it has been handled.
    /// </summary>
    public void AddWorldBattleStatusChangedEvent(string newBattleName, bool newActivate) {
        var index = 19;
        var component = (World.BattleStatusChangedEventComponent)CreateComponent(index, typeof(World.BattleStatusChangedEventComponent));
        component.BattleName = newBattleName;
        component.Activate = newActivate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both fields at once, so a pending name and flag that have not been handled yet
    /// are lost.
    /// </summary>
    public void ReplaceWorldBattleStatusChangedEvent(string newBattleName, bool newActivate) {
        var index = 19;
        var component = (World.BattleStatusChangedEventComponent)CreateComponent(index, typeof(World.BattleStatusChangedEventComponent));
        component.BattleName = newBattleName;
        component.Activate = newActivate;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldBattleStatusChangedEvent() {
        RemoveComponent(19);
    }

    /// <summary>
    /// Index 20 records a unit id together with a battle name. Both strings are stored unchecked.
    /// </summary>
    public World.BattleUnitActiveSkillUsedComponent worldBattleUnitActiveSkillUsed { get { return (World.BattleUnitActiveSkillUsedComponent)GetComponent(20); } }
    public bool hasWorldBattleUnitActiveSkillUsed { get { return HasComponent(20); } }

    /// <summary>
    /// Fails if index 20 is already attached. Several uses that occur before the component is
    /// removed need Replace, and only the latest pair is kept.
    /// </summary>
    public void AddWorldBattleUnitActiveSkillUsed(string newUnitID, string newBattleName) {
        var index = 20;
        var component = (World.BattleUnitActiveSkillUsedComponent)CreateComponent(index, typeof(World.BattleUnitActiveSkillUsedComponent));
        component.UnitID = newUnitID;
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    public void ReplaceWorldBattleUnitActiveSkillUsed(string newUnitID, string newBattleName) {
        var index = 20;
        var component = (World.BattleUnitActiveSkillUsedComponent)CreateComponent(index, typeof(World.BattleUnitActiveSkillUsedComponent));
        component.UnitID = newUnitID;
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Raises an error if index 20 is absent, so check hasWorldBattleUnitActiveSkillUsed before
    /// removing it.
    /// </summary>
    public void RemoveWorldBattleUnitActiveSkillUsed() {
        RemoveComponent(20);
    }

    /// <summary>
    /// Index 350 holds the list of chat observers for this entity.
    /// </summary>
    public WorldChatAnyGuidListenerComponent worldChatAnyGuidListener { get { return (WorldChatAnyGuidListenerComponent)GetComponent(350); } }
    public bool hasWorldChatAnyGuidListener { get { return HasComponent(350); } }

    /// <summary>
    /// Attaches the caller's own list object, not a copy. It must not be null for later listener
    /// calls to work, and it fails if index 350 is already present.
    /// </summary>
    public void AddWorldChatAnyGuidListener(System.Collections.Generic.List<IWorldChatAnyGuidListener> newValue) {
        var index = 350;
        var component = (WorldChatAnyGuidListenerComponent)CreateComponent(index, typeof(WorldChatAnyGuidListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
