public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    public void AddWorldEmbassyRegionLvSyncListener(IWorldEmbassyRegionLvSyncListener value) {
        // Registers one listener by appending it to the list held in the listener component.
        // Nothing filters repeats, so passing the same object twice leaves it in the list twice.
        var listeners = hasWorldEmbassyRegionLvSyncListener
            ? worldEmbassyRegionLvSyncListener.value
            : new System.Collections.Generic.List<IWorldEmbassyRegionLvSyncListener>();
        // When the component was absent the list is new and empty. Otherwise the existing list
        // object is mutated in place, so any code already holding that list sees the new entry at
        // once.
        listeners.Add(value);
        // Replace is used rather than Add because it covers both cases: Entitas adds the component
        // when it is missing, and otherwise stores a fresh component carrying the same list and
        // raises the replaced event so groups and reactive systems notice the change.
        ReplaceWorldEmbassyRegionLvSyncListener(listeners);
    }

    /// <summary>
    /// Unregisters one listener. The listener component must already be present, because reading it
    /// through the getter throws in Entitas when it is missing; calling this before any Add fails.
    /// </summary>
    public void RemoveWorldEmbassyRegionLvSyncListener(IWorldEmbassyRegionLvSyncListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEmbassyRegionLvSyncListener.value;
        // List.Remove drops only the first matching entry. It returns false without error when the
        // listener is not in the list, and the branch below still runs either way.
        listeners.Remove(value);
        // Example: with listeners [a, b], removing a leaves [b] and takes the else branch.
        // Removing b then leaves a count of 0, so the component is removed and the next Add starts
        // from a new list. Passing false keeps an attached empty list instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEmbassyRegionLvSyncListener();
        } else {
            // Replacing with the same list object still raises the replaced event, so observers
            // learn of the removal even though the reference held by the component is unchanged.
            ReplaceWorldEmbassyRegionLvSyncListener(listeners);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Casts whatever component sits at this lookup index. Entitas throws when the entity lacks it,
    /// so test hasWorldEmbassyRegionRegionID first whenever presence is not certain.
    /// </summary>
    public World.Embassy.Region.RegionIDComponent worldEmbassyRegionRegionID { get { return (World.Embassy.Region.RegionIDComponent)GetComponent(WorldComponentsLookup.WorldEmbassyRegionRegionID); } }
    public bool hasWorldEmbassyRegionRegionID { get { return HasComponent(WorldComponentsLookup.WorldEmbassyRegionRegionID); } }

    /// <summary>
    /// Attaches the component for the first time. Entitas throws if the entity already has one at
    /// this index or is no longer enabled, so use Replace when the component may already exist.
    /// </summary>
    public void AddWorldEmbassyRegionRegionID(string newValue) {
        var index = WorldComponentsLookup.WorldEmbassyRegionRegionID;
        // CreateComponent returns a recycled instance from the pool for this index when one is
        // available, or a new one otherwise. Every field must therefore be assigned before
        // attaching, or values left by its previous owner would survive.
        var component = (World.Embassy.Region.RegionIDComponent)CreateComponent(index, typeof(World.Embassy.Region.RegionIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the value whether or not the component exists. Entitas adds it when absent; otherwise
    /// it stores the new instance, returns the old one to the pool and raises the replaced event
    /// even if the string is unchanged.
    /// </summary>
    public void ReplaceWorldEmbassyRegionRegionID(string newValue) {
        var index = WorldComponentsLookup.WorldEmbassyRegionRegionID;
        var component = (World.Embassy.Region.RegionIDComponent)CreateComponent(index, typeof(World.Embassy.Region.RegionIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when the component is absent. On success the removed instance goes back to
    /// the pool and may be handed out by a later CreateComponent.
    /// </summary>
    public void RemoveWorldEmbassyRegionRegionID() {
        RemoveComponent(WorldComponentsLookup.WorldEmbassyRegionRegionID);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// The component carries three independent string fields, Key, Region and Skill; this getter
    /// throws in Entitas when the component is missing.
    /// </summary>
    public World.Embassy.Skill.KeyComponent worldEmbassySkillKey { get { return (World.Embassy.Skill.KeyComponent)GetComponent(WorldComponentsLookup.WorldEmbassySkillKey); } }
    public bool hasWorldEmbassySkillKey { get { return HasComponent(WorldComponentsLookup.WorldEmbassySkillKey); } }

    /// <summary>
    /// All three strings are written together and there is no overload that changes just one. A
    /// caller updating a single field must first read worldEmbassySkillKey and pass the other two
    /// values back unchanged.
    /// </summary>
    public void AddWorldEmbassySkillKey(string newKey, string newRegion, string newSkill) {
        var index = WorldComponentsLookup.WorldEmbassySkillKey;
        // The pooled instance may still hold strings from an earlier use, which is why all three
        // fields are overwritten below before the component is attached.
        var component = (World.Embassy.Skill.KeyComponent)CreateComponent(index, typeof(World.Embassy.Skill.KeyComponent));
        component.Key = newKey;
        component.Region = newRegion;
        component.Skill = newSkill;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike Add, this succeeds whether or not the entity already has the component. It always
    /// installs a new component instance rather than editing the old one, so a reference obtained
    /// earlier from worldEmbassySkillKey keeps the old values and is returned to the pool.
    /// </summary>
    public void ReplaceWorldEmbassySkillKey(string newKey, string newRegion, string newSkill) {
        var index = WorldComponentsLookup.WorldEmbassySkillKey;
        var component = (World.Embassy.Skill.KeyComponent)CreateComponent(index, typeof(World.Embassy.Skill.KeyComponent));
        component.Key = newKey;
        component.Region = newRegion;
        component.Skill = newSkill;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if the key component is not present; check hasWorldEmbassySkillKey first
    /// when unsure.
    /// </summary>
    public void RemoveWorldEmbassySkillKey() {
        RemoveComponent(WorldComponentsLookup.WorldEmbassySkillKey);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// Returns the component holding the level as an int. Reading it without the component attached
    /// throws, so pair it with hasWorldEmbassySkillLevel.
    /// </summary>
    public World.Embassy.Skill.LevelComponent worldEmbassySkillLevel { get { return (World.Embassy.Skill.LevelComponent)GetComponent(WorldComponentsLookup.WorldEmbassySkillLevel); } }
    public bool hasWorldEmbassySkillLevel { get { return HasComponent(WorldComponentsLookup.WorldEmbassySkillLevel); } }

    /// <summary>
    /// Entitas throws when a level component is already attached, so a second call on the same
    /// entity fails; use ReplaceWorldEmbassySkillLevel to change an existing level.
    /// </summary>
    public void AddWorldEmbassySkillLevel(int newValue) {
        var index = WorldComponentsLookup.WorldEmbassySkillLevel;
        var component = (World.Embassy.Skill.LevelComponent)CreateComponent(index, typeof(World.Embassy.Skill.LevelComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: an entity whose level component holds 3, updated with 4, gets a new instance
    /// holding 4 while the old instance returns to the pool. Replacing 3 with 3 still raises the
    /// replaced event, because no equality check is made here.
    /// </summary>
    public void ReplaceWorldEmbassySkillLevel(int newValue) {
        var index = WorldComponentsLookup.WorldEmbassySkillLevel;
        var component = (World.Embassy.Skill.LevelComponent)CreateComponent(index, typeof(World.Embassy.Skill.LevelComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the level component; Entitas throws if it is already absent.
    /// </summary>
    public void RemoveWorldEmbassySkillLevel() {
        RemoveComponent(WorldComponentsLookup.WorldEmbassySkillLevel);
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// The component wraps a List of listeners in its value field; this getter throws in Entitas
    /// when no listener has been registered.
    /// </summary>
    public WorldEmbassySkillLevelListenerComponent worldEmbassySkillLevelListener { get { return (WorldEmbassySkillLevelListenerComponent)GetComponent(WorldComponentsLookup.WorldEmbassySkillLevelListener); } }
    public bool hasWorldEmbassySkillLevelListener { get { return HasComponent(WorldComponentsLookup.WorldEmbassySkillLevelListener); } }

    /// <summary>
    /// Stores the caller's list reference itself, not a copy, so later changes made to that list
    /// through either the caller or the single-listener methods are shared by both.
    /// </summary>
    public void AddWorldEmbassySkillLevelListener(System.Collections.Generic.List<IWorldEmbassySkillLevelListener> newValue) {
        var index = WorldComponentsLookup.WorldEmbassySkillLevelListener;
        var component = (WorldEmbassySkillLevelListenerComponent)CreateComponent(index, typeof(WorldEmbassySkillLevelListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing a different list here swaps out every registered listener in one step; passing the
    /// same list only raises the replaced event.
    /// </summary>
    public void ReplaceWorldEmbassySkillLevelListener(System.Collections.Generic.List<IWorldEmbassySkillLevelListener> newValue) {
        var index = WorldComponentsLookup.WorldEmbassySkillLevelListener;
        var component = (WorldEmbassySkillLevelListenerComponent)CreateComponent(index, typeof(WorldEmbassySkillLevelListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener list at once, whatever it contains, and throws in Entitas if the
    /// component is not attached.
    /// </summary>
    public void RemoveWorldEmbassySkillLevelListener() {
        RemoveComponent(WorldComponentsLookup.WorldEmbassySkillLevelListener);
    }

    /// <summary>
    /// Appends one listener to the existing list or to a new one when the component is missing,
    /// then re-attaches the list through Replace so the change is announced.
    /// </summary>
    public void AddWorldEmbassySkillLevelListener(IWorldEmbassySkillLevelListener value) {
        var listeners = hasWorldEmbassySkillLevelListener
            ? worldEmbassySkillLevelListener.value
            : new System.Collections.Generic.List<IWorldEmbassySkillLevelListener>();
        // Duplicates are allowed, so registering the same listener twice leaves two entries in the
        // list.
        listeners.Add(value);
        ReplaceWorldEmbassySkillLevelListener(listeners);
    }

    /// <summary>
    /// Requires the listener component to be present, since the getter below throws otherwise. By
    /// default the component is removed as soon as its list becomes empty.
    /// </summary>
    public void RemoveWorldEmbassySkillLevelListener(IWorldEmbassySkillLevelListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEmbassySkillLevelListener.value;
        listeners.Remove(value);
        // Example: a list [x] with x removed reaches count 0; when removeComponentWhenEmpty is
        // true the component is detached, otherwise an empty list stays attached and
        // hasWorldEmbassySkillLevelListener remains true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEmbassySkillLevelListener();
        } else {
            ReplaceWorldEmbassySkillLevelListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the battle-status listener component; the cast target is fixed by the lookup index,
    /// and a missing component makes Entitas throw.
    /// </summary>
    public WorldEntryBattleAnyStatusListenerComponent worldEntryBattleAnyStatusListener { get { return (WorldEntryBattleAnyStatusListenerComponent)GetComponent(WorldComponentsLookup.WorldEntryBattleAnyStatusListener); } }
    public bool hasWorldEntryBattleAnyStatusListener { get { return HasComponent(WorldComponentsLookup.WorldEntryBattleAnyStatusListener); } }

    /// <summary>
    /// Attaches a caller-supplied list directly. Entitas throws if this listener component is
    /// already present, which happens after any earlier single-listener Add that was not followed
    /// by removal of every listener.
    /// </summary>
    public void AddWorldEntryBattleAnyStatusListener(System.Collections.Generic.List<IWorldEntryBattleAnyStatusListener> newValue) {
        var index = WorldComponentsLookup.WorldEntryBattleAnyStatusListener;
        var component = (WorldEntryBattleAnyStatusListenerComponent)CreateComponent(index, typeof(WorldEntryBattleAnyStatusListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component exists, installing a fresh pooled instance that points at
    /// the given list.
    /// </summary>
    public void ReplaceWorldEntryBattleAnyStatusListener(System.Collections.Generic.List<IWorldEntryBattleAnyStatusListener> newValue) {
        var index = WorldComponentsLookup.WorldEntryBattleAnyStatusListener;
        var component = (WorldEntryBattleAnyStatusListenerComponent)CreateComponent(index, typeof(WorldEntryBattleAnyStatusListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEntryBattleAnyStatusListener() {
        RemoveComponent(WorldComponentsLookup.WorldEntryBattleAnyStatusListener);
    }

    /// <summary>
    /// The first call creates the list; later calls reuse and mutate the list already stored on the
    /// component.
    /// </summary>
    public void AddWorldEntryBattleAnyStatusListener(IWorldEntryBattleAnyStatusListener value) {
        var listeners = hasWorldEntryBattleAnyStatusListener
            ? worldEntryBattleAnyStatusListener.value
            : new System.Collections.Generic.List<IWorldEntryBattleAnyStatusListener>();
        listeners.Add(value);
        ReplaceWorldEntryBattleAnyStatusListener(listeners);
    }

    /// <summary>
    /// Removing a listener that was never registered still runs the count check, so an
    /// already-empty list with the default flag causes the component to be removed.
    /// </summary>
    public void RemoveWorldEntryBattleAnyStatusListener(IWorldEntryBattleAnyStatusListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEntryBattleAnyStatusListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEntryBattleAnyStatusListener();
        } else {
            ReplaceWorldEntryBattleAnyStatusListener(listeners);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// The status component carries two strings, BattleName and BattleID, and this getter throws in
    /// Entitas when it is absent.
    /// </summary>
    public World.EntryBattle.StatusComponent worldEntryBattleStatus { get { return (World.EntryBattle.StatusComponent)GetComponent(WorldComponentsLookup.WorldEntryBattleStatus); } }
    public bool hasWorldEntryBattleStatus { get { return HasComponent(WorldComponentsLookup.WorldEntryBattleStatus); } }

    /// <summary>
    /// Both strings are set before AddComponent because the instance may come from the pool with
    /// stale values. Entitas throws if a status is already attached.
    /// </summary>
    public void AddWorldEntryBattleStatus(string newBattleName, string newBattleID) {
        var index = WorldComponentsLookup.WorldEntryBattleStatus;
        var component = (World.EntryBattle.StatusComponent)CreateComponent(index, typeof(World.EntryBattle.StatusComponent));
        component.BattleName = newBattleName;
        component.BattleID = newBattleID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to change the status of an entity that may already have one; both fields must be
    /// supplied every time.
    /// </summary>
    public void ReplaceWorldEntryBattleStatus(string newBattleName, string newBattleID) {
        var index = WorldComponentsLookup.WorldEntryBattleStatus;
        var component = (World.EntryBattle.StatusComponent)CreateComponent(index, typeof(World.EntryBattle.StatusComponent));
        component.BattleName = newBattleName;
        component.BattleID = newBattleID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if no status component is present.
    /// </summary>
    public void RemoveWorldEntryBattleStatus() {
        RemoveComponent(WorldComponentsLookup.WorldEntryBattleStatus);
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the listener list component for close-loading-window notifications; throws when it is
    /// absent.
    /// </summary>
    public WorldEventAnyCloseLoadingWindowListenerComponent worldEventAnyCloseLoadingWindowListener { get { return (WorldEventAnyCloseLoadingWindowListenerComponent)GetComponent(WorldComponentsLookup.WorldEventAnyCloseLoadingWindowListener); } }
    public bool hasWorldEventAnyCloseLoadingWindowListener { get { return HasComponent(WorldComponentsLookup.WorldEventAnyCloseLoadingWindowListener); } }

    /// <summary>
    /// Attaching fails in Entitas when the component already exists, so the single-listener
    /// overload below, which goes through Replace, is the form that works repeatedly.
    /// </summary>
    public void AddWorldEventAnyCloseLoadingWindowListener(System.Collections.Generic.List<IWorldEventAnyCloseLoadingWindowListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyCloseLoadingWindowListener;
        var component = (WorldEventAnyCloseLoadingWindowListenerComponent)CreateComponent(index, typeof(WorldEventAnyCloseLoadingWindowListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds the component when missing or swaps in a new instance, returning the previous
    /// one to the pool.
    /// </summary>
    public void ReplaceWorldEventAnyCloseLoadingWindowListener(System.Collections.Generic.List<IWorldEventAnyCloseLoadingWindowListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyCloseLoadingWindowListener;
        var component = (WorldEventAnyCloseLoadingWindowListenerComponent)CreateComponent(index, typeof(WorldEventAnyCloseLoadingWindowListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventAnyCloseLoadingWindowListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventAnyCloseLoadingWindowListener);
    }

    /// <summary>
    /// Same pattern as the other listener registrations: reuse the stored list if present,
    /// otherwise start a new one, then Replace to publish the change.
    /// </summary>
    public void AddWorldEventAnyCloseLoadingWindowListener(IWorldEventAnyCloseLoadingWindowListener value) {
        var listeners = hasWorldEventAnyCloseLoadingWindowListener
            ? worldEventAnyCloseLoadingWindowListener.value
            : new System.Collections.Generic.List<IWorldEventAnyCloseLoadingWindowListener>();
        listeners.Add(value);
        ReplaceWorldEventAnyCloseLoadingWindowListener(listeners);
    }

    /// <summary>
    /// Needs the listener component attached; with the default flag, removing the last listener
    /// detaches the component entirely.
    /// </summary>
    public void RemoveWorldEventAnyCloseLoadingWindowListener(IWorldEventAnyCloseLoadingWindowListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventAnyCloseLoadingWindowListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventAnyCloseLoadingWindowListener();
        } else {
            ReplaceWorldEventAnyCloseLoadingWindowListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the fade listener component; reading without the component attached throws in Entitas.
    /// </summary>
    public WorldEventAnyFadeListenerComponent worldEventAnyFadeListener { get { return (WorldEventAnyFadeListenerComponent)GetComponent(WorldComponentsLookup.WorldEventAnyFadeListener); } }
    public bool hasWorldEventAnyFadeListener { get { return HasComponent(WorldComponentsLookup.WorldEventAnyFadeListener); } }

    /// <summary>
    /// Stores the given list by reference, so the caller and the component share one list
    /// afterwards.
    /// </summary>
    public void AddWorldEventAnyFadeListener(System.Collections.Generic.List<IWorldEventAnyFadeListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyFadeListener;
        var component = (WorldEventAnyFadeListenerComponent)CreateComponent(index, typeof(WorldEventAnyFadeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always installs a new component instance, even when newValue is the list already held.
    /// </summary>
    public void ReplaceWorldEventAnyFadeListener(System.Collections.Generic.List<IWorldEventAnyFadeListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyFadeListener;
        var component = (WorldEventAnyFadeListenerComponent)CreateComponent(index, typeof(WorldEventAnyFadeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventAnyFadeListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventAnyFadeListener);
    }

    /// <summary>
    /// Example: with no component, adding listener f creates [f] and Replace adds the component;
    /// adding g afterwards mutates that list to [f, g] and Replace raises the replaced event.
    /// </summary>
    public void AddWorldEventAnyFadeListener(IWorldEventAnyFadeListener value) {
        var listeners = hasWorldEventAnyFadeListener
            ? worldEventAnyFadeListener.value
            : new System.Collections.Generic.List<IWorldEventAnyFadeListener>();
        listeners.Add(value);
        ReplaceWorldEventAnyFadeListener(listeners);
    }

    /// <summary>
    /// Continuing the example, removing f leaves [g] and the component stays; removing g empties
    /// the list and the component is removed unless the flag is false.
    /// </summary>
    public void RemoveWorldEventAnyFadeListener(IWorldEventAnyFadeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventAnyFadeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventAnyFadeListener();
        } else {
            ReplaceWorldEventAnyFadeListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the open-loading-window listener component; check
    /// hasWorldEventAnyOpenLoadingWindowListener first if it may be missing.
    /// </summary>
    public WorldEventAnyOpenLoadingWindowListenerComponent worldEventAnyOpenLoadingWindowListener { get { return (WorldEventAnyOpenLoadingWindowListenerComponent)GetComponent(WorldComponentsLookup.WorldEventAnyOpenLoadingWindowListener); } }
    public bool hasWorldEventAnyOpenLoadingWindowListener { get { return HasComponent(WorldComponentsLookup.WorldEventAnyOpenLoadingWindowListener); } }

    /// <summary>
    /// Entitas throws if this component is already attached or the entity is not enabled.
    /// </summary>
    public void AddWorldEventAnyOpenLoadingWindowListener(System.Collections.Generic.List<IWorldEventAnyOpenLoadingWindowListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyOpenLoadingWindowListener;
        var component = (WorldEventAnyOpenLoadingWindowListenerComponent)CreateComponent(index, typeof(WorldEventAnyOpenLoadingWindowListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing raises the replaced event even when the list content is identical.
    /// </summary>
    public void ReplaceWorldEventAnyOpenLoadingWindowListener(System.Collections.Generic.List<IWorldEventAnyOpenLoadingWindowListener> newValue) {
        var index = WorldComponentsLookup.WorldEventAnyOpenLoadingWindowListener;
        var component = (WorldEventAnyOpenLoadingWindowListenerComponent)CreateComponent(index, typeof(WorldEventAnyOpenLoadingWindowListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventAnyOpenLoadingWindowListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventAnyOpenLoadingWindowListener);
    }

    /// <summary>
    /// A listener registered twice occupies two list slots, and a single removal later drops only
    /// one of them.
    /// </summary>
    public void AddWorldEventAnyOpenLoadingWindowListener(IWorldEventAnyOpenLoadingWindowListener value) {
        var listeners = hasWorldEventAnyOpenLoadingWindowListener
            ? worldEventAnyOpenLoadingWindowListener.value
            : new System.Collections.Generic.List<IWorldEventAnyOpenLoadingWindowListener>();
        listeners.Add(value);
        ReplaceWorldEventAnyOpenLoadingWindowListener(listeners);
    }

    /// <summary>
    /// Throws through the getter when no listener component is present; List.Remove itself does not
    /// throw when the value is missing.
    /// </summary>
    public void RemoveWorldEventAnyOpenLoadingWindowListener(IWorldEventAnyOpenLoadingWindowListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventAnyOpenLoadingWindowListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventAnyOpenLoadingWindowListener();
        } else {
            ReplaceWorldEventAnyOpenLoadingWindowListener(listeners);
        }
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// The component holds a single OpenerID string; the getter throws in Entitas when the
    /// component is absent.
    /// </summary>
    public World.Event.CloseLoadingWindow worldEventCloseLoadingWindow { get { return (World.Event.CloseLoadingWindow)GetComponent(WorldComponentsLookup.WorldEventCloseLoadingWindow); } }
    public bool hasWorldEventCloseLoadingWindow { get { return HasComponent(WorldComponentsLookup.WorldEventCloseLoadingWindow); } }

    /// <summary>
    /// The OpenerID is assigned before attaching because pooled instances may carry an earlier
    /// value. A second Add on the same entity throws.
    /// </summary>
    public void AddWorldEventCloseLoadingWindow(string newOpenerID) {
        var index = WorldComponentsLookup.WorldEventCloseLoadingWindow;
        var component = (World.Event.CloseLoadingWindow)CreateComponent(index, typeof(World.Event.CloseLoadingWindow));
        component.OpenerID = newOpenerID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets a new OpenerID whether or not the component exists, returning any previous instance to
    /// the pool.
    /// </summary>
    public void ReplaceWorldEventCloseLoadingWindow(string newOpenerID) {
        var index = WorldComponentsLookup.WorldEventCloseLoadingWindow;
        var component = (World.Event.CloseLoadingWindow)CreateComponent(index, typeof(World.Event.CloseLoadingWindow));
        component.OpenerID = newOpenerID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the component; calling it when already absent throws in Entitas.
    /// </summary>
    public void RemoveWorldEventCloseLoadingWindow() {
        RemoveComponent(WorldComponentsLookup.WorldEventCloseLoadingWindow);
    }
}
public sealed partial class WorldEntity {

    /// <summary>
    /// The fade component carries a bool FadeOut and a string BattleName; reading it without the
    /// component throws.
    /// </summary>
    public World.Event.FadeComponent worldEventFade { get { return (World.Event.FadeComponent)GetComponent(WorldComponentsLookup.WorldEventFade); } }
    public bool hasWorldEventFade { get { return HasComponent(WorldComponentsLookup.WorldEventFade); } }

    /// <summary>
    /// Both fields are written on every call, so a pooled instance never keeps a FadeOut or
    /// BattleName from an earlier use.
    /// </summary>
    public void AddWorldEventFade(bool newFadeOut, string newBattleName) {
        var index = WorldComponentsLookup.WorldEventFade;
        var component = (World.Event.FadeComponent)CreateComponent(index, typeof(World.Event.FadeComponent));
        component.FadeOut = newFadeOut;
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields together; to flip only FadeOut, pass the current BattleName back in.
    /// </summary>
    public void ReplaceWorldEventFade(bool newFadeOut, string newBattleName) {
        var index = WorldComponentsLookup.WorldEventFade;
        var component = (World.Event.FadeComponent)CreateComponent(index, typeof(World.Event.FadeComponent));
        component.FadeOut = newFadeOut;
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas when no fade component is attached.
    /// </summary>
    public void RemoveWorldEventFade() {
        RemoveComponent(WorldComponentsLookup.WorldEventFade);
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the connection-time listener component; absent components make Entitas throw.
    /// </summary>
    public WorldEventMgrAnyConnTimeEventListenerComponent worldEventMgrAnyConnTimeEventListener { get { return (WorldEventMgrAnyConnTimeEventListenerComponent)GetComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventListener); } }
    public bool hasWorldEventMgrAnyConnTimeEventListener { get { return HasComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventListener); } }

    /// <summary>
    /// Holds the caller's list by reference; Entitas throws if the component already exists.
    /// </summary>
    public void AddWorldEventMgrAnyConnTimeEventListener(System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyConnTimeEventListener;
        var component = (WorldEventMgrAnyConnTimeEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyConnTimeEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when missing, otherwise installs a new instance and pools the old one.
    /// </summary>
    public void ReplaceWorldEventMgrAnyConnTimeEventListener(System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyConnTimeEventListener;
        var component = (WorldEventMgrAnyConnTimeEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyConnTimeEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrAnyConnTimeEventListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventListener);
    }

    /// <summary>
    /// Reuses the stored list when present and re-attaches it with Replace, so the first
    /// registration also creates the component.
    /// </summary>
    public void AddWorldEventMgrAnyConnTimeEventListener(IWorldEventMgrAnyConnTimeEventListener value) {
        var listeners = hasWorldEventMgrAnyConnTimeEventListener
            ? worldEventMgrAnyConnTimeEventListener.value
            : new System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyConnTimeEventListener(listeners);
    }

    /// <summary>
    /// Requires the component to be attached. With removeComponentWhenEmpty false, an empty list
    /// remains attached after the last removal.
    /// </summary>
    public void RemoveWorldEventMgrAnyConnTimeEventListener(IWorldEventMgrAnyConnTimeEventListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventMgrAnyConnTimeEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyConnTimeEventListener();
        } else {
            ReplaceWorldEventMgrAnyConnTimeEventListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the listener component that tracks today's connection-time events; throws when absent.
    /// </summary>
    public WorldEventMgrAnyConnTimeEventTodayListenerComponent worldEventMgrAnyConnTimeEventTodayListener { get { return (WorldEventMgrAnyConnTimeEventTodayListenerComponent)GetComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventTodayListener); } }
    public bool hasWorldEventMgrAnyConnTimeEventTodayListener { get { return HasComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventTodayListener); } }

    /// <summary>
    /// Attaching twice throws in Entitas; prefer Replace or the single-listener overload.
    /// </summary>
    public void AddWorldEventMgrAnyConnTimeEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventTodayListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyConnTimeEventTodayListener;
        var component = (WorldEventMgrAnyConnTimeEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyConnTimeEventTodayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call stores a new pooled instance referencing newValue and raises the replaced event.
    /// </summary>
    public void ReplaceWorldEventMgrAnyConnTimeEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventTodayListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyConnTimeEventTodayListener;
        var component = (WorldEventMgrAnyConnTimeEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyConnTimeEventTodayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrAnyConnTimeEventTodayListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventMgrAnyConnTimeEventTodayListener);
    }

    /// <summary>
    /// Mutates the existing list in place, so earlier readers of
    /// worldEventMgrAnyConnTimeEventTodayListener.value see the added listener too.
    /// </summary>
    public void AddWorldEventMgrAnyConnTimeEventTodayListener(IWorldEventMgrAnyConnTimeEventTodayListener value) {
        var listeners = hasWorldEventMgrAnyConnTimeEventTodayListener
            ? worldEventMgrAnyConnTimeEventTodayListener.value
            : new System.Collections.Generic.List<IWorldEventMgrAnyConnTimeEventTodayListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyConnTimeEventTodayListener(listeners);
    }

    /// <summary>
    /// Removing the last entry with the default flag detaches the component, after which
    /// hasWorldEventMgrAnyConnTimeEventTodayListener is false.
    /// </summary>
    public void RemoveWorldEventMgrAnyConnTimeEventTodayListener(IWorldEventMgrAnyConnTimeEventTodayListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventMgrAnyConnTimeEventTodayListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyConnTimeEventTodayListener();
        } else {
            ReplaceWorldEventMgrAnyConnTimeEventTodayListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the daily-event-ID listener component; the getter throws in Entitas when it is
    /// missing.
    /// </summary>
    public WorldEventMgrAnyDailyEventEventIDListenerComponent worldEventMgrAnyDailyEventEventIDListener { get { return (WorldEventMgrAnyDailyEventEventIDListenerComponent)GetComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventEventIDListener); } }
    public bool hasWorldEventMgrAnyDailyEventEventIDListener { get { return HasComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventEventIDListener); } }

    /// <summary>
    /// Entitas throws if the component is already attached; the given list is stored without
    /// copying.
    /// </summary>
    public void AddWorldEventMgrAnyDailyEventEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventEventIDListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventEventIDListener;
        var component = (WorldEventMgrAnyDailyEventEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventEventIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present, always installing a fresh component instance.
    /// </summary>
    public void ReplaceWorldEventMgrAnyDailyEventEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventEventIDListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventEventIDListener;
        var component = (WorldEventMgrAnyDailyEventEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventEventIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrAnyDailyEventEventIDListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventEventIDListener);
    }

    /// <summary>
    /// Creates a list on first registration, appends, then publishes through Replace.
    /// </summary>
    public void AddWorldEventMgrAnyDailyEventEventIDListener(IWorldEventMgrAnyDailyEventEventIDListener value) {
        var listeners = hasWorldEventMgrAnyDailyEventEventIDListener
            ? worldEventMgrAnyDailyEventEventIDListener.value
            : new System.Collections.Generic.List<IWorldEventMgrAnyDailyEventEventIDListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyDailyEventEventIDListener(listeners);
    }

    /// <summary>
    /// Example: with [p, q, p], removing p leaves [q, p] because only the first match is dropped;
    /// the count is 2, so the component is replaced, not removed.
    /// </summary>
    public void RemoveWorldEventMgrAnyDailyEventEventIDListener(IWorldEventMgrAnyDailyEventEventIDListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventMgrAnyDailyEventEventIDListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyDailyEventEventIDListener();
        } else {
            ReplaceWorldEventMgrAnyDailyEventEventIDListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the daily-event listener component; throws when the component is absent.
    /// </summary>
    public WorldEventMgrAnyDailyEventListenerComponent worldEventMgrAnyDailyEventListener { get { return (WorldEventMgrAnyDailyEventListenerComponent)GetComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventListener); } }
    public bool hasWorldEventMgrAnyDailyEventListener { get { return HasComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventListener); } }

    /// <summary>
    /// Attaching throws if the component already exists or the entity is disabled.
    /// </summary>
    public void AddWorldEventMgrAnyDailyEventListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventListener;
        var component = (WorldEventMgrAnyDailyEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacement pools the old instance and raises the replaced event, even for the same list.
    /// </summary>
    public void ReplaceWorldEventMgrAnyDailyEventListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventListener;
        var component = (WorldEventMgrAnyDailyEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrAnyDailyEventListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventListener);
    }

    /// <summary>
    /// The same listener added twice appears twice in the list.
    /// </summary>
    public void AddWorldEventMgrAnyDailyEventListener(IWorldEventMgrAnyDailyEventListener value) {
        var listeners = hasWorldEventMgrAnyDailyEventListener
            ? worldEventMgrAnyDailyEventListener.value
            : new System.Collections.Generic.List<IWorldEventMgrAnyDailyEventListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyDailyEventListener(listeners);
    }

    /// <summary>
    /// The component must be attached before calling. An empty list removes it unless the flag is
    /// false.
    /// </summary>
    public void RemoveWorldEventMgrAnyDailyEventListener(IWorldEventMgrAnyDailyEventListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldEventMgrAnyDailyEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyDailyEventListener();
        } else {
            ReplaceWorldEventMgrAnyDailyEventListener(listeners);
        }
    }
}
public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the today's-daily-event listener component; throws in Entitas when it is absent.
    /// </summary>
    public WorldEventMgrAnyDailyEventTodayListenerComponent worldEventMgrAnyDailyEventTodayListener { get { return (WorldEventMgrAnyDailyEventTodayListenerComponent)GetComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventTodayListener); } }
    public bool hasWorldEventMgrAnyDailyEventTodayListener { get { return HasComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventTodayListener); } }

    /// <summary>
    /// Stores the given list reference; Entitas throws if this component is already present.
    /// </summary>
    public void AddWorldEventMgrAnyDailyEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventTodayListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventTodayListener;
        var component = (WorldEventMgrAnyDailyEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventTodayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when missing, otherwise swaps in a new instance and returns the old one
    /// to the pool.
    /// </summary>
    public void ReplaceWorldEventMgrAnyDailyEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyDailyEventTodayListener> newValue) {
        var index = WorldComponentsLookup.WorldEventMgrAnyDailyEventTodayListener;
        var component = (WorldEventMgrAnyDailyEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyDailyEventTodayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole listener list at once; Entitas throws if the component is not attached.
    /// </summary>
    public void RemoveWorldEventMgrAnyDailyEventTodayListener() {
        RemoveComponent(WorldComponentsLookup.WorldEventMgrAnyDailyEventTodayListener);
    }
}
