/*
 * Gives WorldEntity typed read, add, replace and remove members for a run of Entitas components,
 * each tied to a fixed integer slot index that every member for that component repeats. Value
 * components in slots 21 to 31 are built through CreateComponent, filled with the caller's value,
 * then passed to AddComponent or ReplaceComponent. Listener components from slot 350 up hold a
 * List of listener interfaces that single-listener helpers edit in place and then push back
 * through Replace so the change is reported. Slot 29 is a data-less flag toggled by a bool
 * property. Since Entitas AddComponent rejects a filled slot while ReplaceComponent also fills an
 * empty one, Add suits only a fresh slot and Replace any later update.
 */
using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend.Chat.TcpFormat.Message;

public sealed partial class WorldEntity : Entity, IIdEntity
{
    /// <summary>
    /// Swaps in a whole listener list for slot 350; if the slot is empty, Entitas ReplaceComponent
    /// adds it instead, so this also serves as the first-time setter for the single-listener helper
    /// below.
    /// </summary>
    public void ReplaceWorldChatAnyGuidListener(List<IWorldChatAnyGuidListener> newValue) {
        var index = 350;
        // CreateComponent hands back a pooled instance for this slot when one is free, or a new
        // one otherwise, so the field is assigned on every call rather than relied on from a
        // previous use.
        var component = (WorldChatAnyGuidListenerComponent)CreateComponent(index, typeof(WorldChatAnyGuidListenerComponent));
        component.value = newValue;
        // Replace, not Add, so repeated calls for an entity that already has slot 350 succeed and
        // raise the replaced event instead of failing.
        ReplaceComponent(index, component);
    }

    public void RemoveWorldChatAnyGuidListener() {
        // Slot 350 must match the index used by Replace above; Entitas RemoveComponent fails if
        // the entity lacks the component, so callers check hasWorldChatAnyGuidListener first when
        // unsure.
        RemoveComponent(350);
    }


    /// <summary>
    /// Appends one listener, creating the list on first use. List.Add keeps duplicates, so
    /// registering the same listener twice stores it twice and it must be removed twice.
    /// </summary>
    public void AddWorldChatAnyGuidListener(IWorldChatAnyGuidListener value) {
        // Reuses the stored list object when the component exists, so the Add below edits that
        // list in place before it is handed back to Replace.
        var list = hasWorldChatAnyGuidListener ? worldChatAnyGuidListener.value : new List<IWorldChatAnyGuidListener>();
        list.Add(value);
        // Routing through Replace (not Add) makes the first and later registrations take the same
        // path and notifies observers of slot 350 each time.
        ReplaceWorldChatAnyGuidListener(list);
    }

    /// <summary>
    /// Detaches one listener; reading worldChatAnyGuidListener needs the component present, since
    /// Entitas GetComponent on an absent slot throws.
    /// </summary>
    public void RemoveWorldChatAnyGuidListener(IWorldChatAnyGuidListener value, bool removeComponentWhenEmpty = true) {
        var list = worldChatAnyGuidListener.value;
        // List.Remove drops only the first match and does nothing if the listener is absent; the
        // component is still replaced afterwards, or removed if the list is now empty.
        list.Remove(value);
        // Example: list [A, B], remove A gives [B] with Count 1, so Replace; remove B gives Count
        // 0, so slot 350 is removed. Passing false instead keeps the component holding an empty
        // list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldChatAnyGuidListener();
        } else {
            ReplaceWorldChatAnyGuidListener(list);
        }
    }

    /// <summary>
    /// Casts whatever sits in slot 21 to the guid component; call hasWorldChatGuid first, because
    /// reading an absent slot throws in Entitas.
    /// </summary>
    public World.Chat.GuidComponent   worldChatGuid { get { return (World.Chat.GuidComponent)GetComponent(21); } }
    public bool hasWorldChatGuid { get { return HasComponent(21); } }

    /// <summary>
    /// Sets slot 21 for the first time; calling it when hasWorldChatGuid is already true makes
    /// Entitas throw, so use ReplaceWorldChatGuid for updates.
    /// </summary>
    public void AddWorldChatGuid(string newValue) {
        var index = 21;
        var component = (World.Chat.GuidComponent)CreateComponent(index, typeof(World.Chat.GuidComponent));
        // The string goes in as given; no null or empty check is made here.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 21 is filled, and raises the replaced event each time even if the
    /// new string equals the old one.
    /// </summary>
    public void ReplaceWorldChatGuid(string newValue) {
        var index = 21;
        var component = (World.Chat.GuidComponent)CreateComponent(index, typeof(World.Chat.GuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldChatGuid() {
        RemoveComponent(21);
    }

    /// <summary>
    /// Returns the chat message held in slot 22; like the other getters it requires the component
    /// to be present.
    /// </summary>
    public World.Chat.MessageComponent   worldChatMessage { get { return (World.Chat.MessageComponent)GetComponent(22); } }
    public bool hasWorldChatMessage { get { return HasComponent(22); } }

    /// <summary>
    /// First-time setter for slot 22; the incoming message object is assigned to Value with no
    /// validation.
    /// </summary>
    public void AddWorldChatMessage(FENVOLIA.Backend.Chat.TcpFormat.Message.ChatMsgInChannel newValue) {
        var index = 22;
        var component = (World.Chat.MessageComponent)CreateComponent(index, typeof(World.Chat.MessageComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacement for slot 22 that also serves as an add when the slot is empty.
    /// </summary>
    public void ReplaceWorldChatMessage(FENVOLIA.Backend.Chat.TcpFormat.Message.ChatMsgInChannel newValue) {
        var index = 22;
        var component = (World.Chat.MessageComponent)CreateComponent(index, typeof(World.Chat.MessageComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldChatMessage() {
        RemoveComponent(22);
    }


    /// <summary>
    /// Listener list for slot 351; same add/replace/remove pattern as slot 350 with its own
    /// interface type.
    /// </summary>
    public WorldColBookAnyUnitOpenRewardListenerComponent   worldColBookAnyUnitOpenRewardListener { get { return (WorldColBookAnyUnitOpenRewardListenerComponent)GetComponent(351); } }
    public bool hasWorldColBookAnyUnitOpenRewardListener { get { return HasComponent(351); } }

    /// <summary>
    /// Add with a full list throws if slot 351 is already filled; the single-listener overload
    /// below avoids that by going through Replace.
    /// </summary>
    public void AddWorldColBookAnyUnitOpenRewardListener(List<IWorldColBookAnyUnitOpenRewardListener> newValue) {
        var index = 351;
        var component = (WorldColBookAnyUnitOpenRewardListenerComponent)CreateComponent(index, typeof(WorldColBookAnyUnitOpenRewardListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldColBookAnyUnitOpenRewardListener(List<IWorldColBookAnyUnitOpenRewardListener> newValue) {
        var index = 351;
        var component = (WorldColBookAnyUnitOpenRewardListenerComponent)CreateComponent(index, typeof(WorldColBookAnyUnitOpenRewardListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldColBookAnyUnitOpenRewardListener() {
        RemoveComponent(351);
    }


    /// <summary>
    /// Starts a new list when slot 351 is empty, otherwise appends to the stored one, then
    /// replaces.
    /// </summary>
    public void AddWorldColBookAnyUnitOpenRewardListener(IWorldColBookAnyUnitOpenRewardListener value) {
        var list = hasWorldColBookAnyUnitOpenRewardListener ? worldColBookAnyUnitOpenRewardListener.value : new List<IWorldColBookAnyUnitOpenRewardListener>();
        list.Add(value);
        ReplaceWorldColBookAnyUnitOpenRewardListener(list);
    }

    /// <summary>
    /// Requires slot 351 to be present; with removeComponentWhenEmpty true the slot disappears once
    /// its last listener is gone.
    /// </summary>
    public void RemoveWorldColBookAnyUnitOpenRewardListener(IWorldColBookAnyUnitOpenRewardListener value, bool removeComponentWhenEmpty = true) {
        var list = worldColBookAnyUnitOpenRewardListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldColBookAnyUnitOpenRewardListener();
        } else {
            ReplaceWorldColBookAnyUnitOpenRewardListener(list);
        }
    }

    /// <summary>
    /// Reads the set of unit IDs in slot 23; requires the component to be present.
    /// </summary>
    public World.ColBook.UnitOpenRewardComponent   worldColBookUnitOpenReward { get { return (World.ColBook.UnitOpenRewardComponent)GetComponent(23); } }
    public bool hasWorldColBookUnitOpenReward { get { return HasComponent(23); } }

    /// <summary>
    /// The HashSet is assigned as passed, so the caller's set object becomes the component's value;
    /// HashSet itself ignores duplicate IDs.
    /// </summary>
    public void AddWorldColBookUnitOpenReward(HashSet<string> newUnitIDs) {
        var index = 23;
        var component = (World.ColBook.UnitOpenRewardComponent)CreateComponent(index, typeof(World.ColBook.UnitOpenRewardComponent));
        component.UnitIDs = newUnitIDs;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use for later updates to slot 23; Replace both fires the replaced event and adds the slot if
    /// absent.
    /// </summary>
    public void ReplaceWorldColBookUnitOpenReward(HashSet<string> newUnitIDs) {
        var index = 23;
        var component = (World.ColBook.UnitOpenRewardComponent)CreateComponent(index, typeof(World.ColBook.UnitOpenRewardComponent));
        component.UnitIDs = newUnitIDs;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldColBookUnitOpenReward() {
        RemoveComponent(23);
    }

    /// <summary>
    /// Bool value in slot 24; hasWorldConfLocked tells whether the component exists, which differs
    /// from its Value being false.
    /// </summary>
    public World.Conf.LockedComponent   worldConfLocked { get { return (World.Conf.LockedComponent)GetComponent(24); } }
    public bool hasWorldConfLocked { get { return HasComponent(24); } }

    /// <summary>
    /// An entity can hold slot 24 with Value false, so presence and value are two separate checks
    /// for readers.
    /// </summary>
    public void AddWorldConfLocked(bool newValue) {
        var index = 24;
        var component = (World.Conf.LockedComponent)CreateComponent(index, typeof(World.Conf.LockedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same bool still goes through ReplaceComponent and reports a change.
    /// </summary>
    public void ReplaceWorldConfLocked(bool newValue) {
        var index = 24;
        var component = (World.Conf.LockedComponent)CreateComponent(index, typeof(World.Conf.LockedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConfLocked() {
        RemoveComponent(24);
    }


    /// <summary>
    /// Listener list for slot 352, paired with the bool in slot 24 by name only; nothing here links
    /// the two slots.
    /// </summary>
    public WorldConfLockedListenerComponent   worldConfLockedListener { get { return (WorldConfLockedListenerComponent)GetComponent(352); } }
    public bool hasWorldConfLockedListener { get { return HasComponent(352); } }

    public void AddWorldConfLockedListener(List<IWorldConfLockedListener> newValue) {
        var index = 352;
        var component = (WorldConfLockedListenerComponent)CreateComponent(index, typeof(WorldConfLockedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldConfLockedListener(List<IWorldConfLockedListener> newValue) {
        var index = 352;
        var component = (WorldConfLockedListenerComponent)CreateComponent(index, typeof(WorldConfLockedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConfLockedListener() {
        RemoveComponent(352);
    }


    /// <summary>
    /// Creates or extends the slot 352 list, then replaces so observers of this slot see the
    /// change.
    /// </summary>
    public void AddWorldConfLockedListener(IWorldConfLockedListener value) {
        var list = hasWorldConfLockedListener ? worldConfLockedListener.value : new List<IWorldConfLockedListener>();
        list.Add(value);
        ReplaceWorldConfLockedListener(list);
    }

    /// <summary>
    /// Needs slot 352 present before reading its list; removes the slot when the list empties
    /// unless told not to.
    /// </summary>
    public void RemoveWorldConfLockedListener(IWorldConfLockedListener value, bool removeComponentWhenEmpty = true) {
        var list = worldConfLockedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldConfLockedListener();
        } else {
            ReplaceWorldConfLockedListener(list);
        }
    }

    /// <summary>
    /// Bool in slot 25; as with slot 24, having the component and its Value being true are
    /// different states.
    /// </summary>
    public World.Conf.NewAddedComponent   worldConfNewAdded { get { return (World.Conf.NewAddedComponent)GetComponent(25); } }
    public bool hasWorldConfNewAdded { get { return HasComponent(25); } }

    /// <summary>
    /// First-time setter for slot 25; fails in Entitas if the slot is already filled.
    /// </summary>
    public void AddWorldConfNewAdded(bool newValue) {
        var index = 25;
        var component = (World.Conf.NewAddedComponent)CreateComponent(index, typeof(World.Conf.NewAddedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldConfNewAdded(bool newValue) {
        var index = 25;
        var component = (World.Conf.NewAddedComponent)CreateComponent(index, typeof(World.Conf.NewAddedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConfNewAdded() {
        RemoveComponent(25);
    }


    /// <summary>
    /// Listener list for slot 353, edited by the helpers below.
    /// </summary>
    public WorldConfNewAddedListenerComponent   worldConfNewAddedListener { get { return (WorldConfNewAddedListenerComponent)GetComponent(353); } }
    public bool hasWorldConfNewAddedListener { get { return HasComponent(353); } }

    public void AddWorldConfNewAddedListener(List<IWorldConfNewAddedListener> newValue) {
        var index = 353;
        var component = (WorldConfNewAddedListenerComponent)CreateComponent(index, typeof(WorldConfNewAddedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldConfNewAddedListener(List<IWorldConfNewAddedListener> newValue) {
        var index = 353;
        var component = (WorldConfNewAddedListenerComponent)CreateComponent(index, typeof(WorldConfNewAddedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConfNewAddedListener() {
        RemoveComponent(353);
    }


    /// <summary>
    /// Same in-place append and Replace sequence as the other listener slots, for slot 353.
    /// </summary>
    public void AddWorldConfNewAddedListener(IWorldConfNewAddedListener value) {
        var list = hasWorldConfNewAddedListener ? worldConfNewAddedListener.value : new List<IWorldConfNewAddedListener>();
        list.Add(value);
        ReplaceWorldConfNewAddedListener(list);
    }

    /// <summary>
    /// Example: one listener stored, removing it leaves Count 0 and, by default, removes slot 353
    /// entirely.
    /// </summary>
    public void RemoveWorldConfNewAddedListener(IWorldConfNewAddedListener value, bool removeComponentWhenEmpty = true) {
        var list = worldConfNewAddedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldConfNewAddedListener();
        } else {
            ReplaceWorldConfNewAddedListener(list);
        }
    }

    /// <summary>
    /// Double value in slot 26; no range or sign check is done by these members.
    /// </summary>
    public World.ConnTimeNetPendComponent   worldConnTimeNetPend { get { return (World.ConnTimeNetPendComponent)GetComponent(26); } }
    public bool hasWorldConnTimeNetPend { get { return HasComponent(26); } }

    /// <summary>
    /// Stores the double as given, including negative or NaN values; Add fails if slot 26 already
    /// exists.
    /// </summary>
    public void AddWorldConnTimeNetPend(double newValue) {
        var index = 26;
        var component = (World.ConnTimeNetPendComponent)CreateComponent(index, typeof(World.ConnTimeNetPendComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldConnTimeNetPend(double newValue) {
        var index = 26;
        var component = (World.ConnTimeNetPendComponent)CreateComponent(index, typeof(World.ConnTimeNetPendComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConnTimeNetPend() {
        RemoveComponent(26);
    }

    /// <summary>
    /// Double in slot 27, with the same getter, add and replace shape as slot 26 but its own index.
    /// </summary>
    public World.ConnTimeNowComponent   worldConnTimeNow { get { return (World.ConnTimeNowComponent)GetComponent(27); } }
    public bool hasWorldConnTimeNow { get { return HasComponent(27); } }

    /// <summary>
    /// First-time setter for slot 27.
    /// </summary>
    public void AddWorldConnTimeNow(double newValue) {
        var index = 27;
        var component = (World.ConnTimeNowComponent)CreateComponent(index, typeof(World.ConnTimeNowComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Later updates to slot 27 go here; each call raises the replaced event.
    /// </summary>
    public void ReplaceWorldConnTimeNow(double newValue) {
        var index = 27;
        var component = (World.ConnTimeNowComponent)CreateComponent(index, typeof(World.ConnTimeNowComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConnTimeNow() {
        RemoveComponent(27);
    }

    /// <summary>
    /// Double in slot 28; reading it requires presence, checked with hasWorldConnTimeToAdd.
    /// </summary>
    public World.ConnTimeToAddComponent   worldConnTimeToAdd { get { return (World.ConnTimeToAddComponent)GetComponent(28); } }
    public bool hasWorldConnTimeToAdd { get { return HasComponent(28); } }

    /// <summary>
    /// First-time setter for slot 28.
    /// </summary>
    public void AddWorldConnTimeToAdd(double newValue) {
        var index = 28;
        var component = (World.ConnTimeToAddComponent)CreateComponent(index, typeof(World.ConnTimeToAddComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Update or first set for slot 28 through ReplaceComponent.
    /// </summary>
    public void ReplaceWorldConnTimeToAdd(double newValue) {
        var index = 28;
        var component = (World.ConnTimeToAddComponent)CreateComponent(index, typeof(World.ConnTimeToAddComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConnTimeToAdd() {
        RemoveComponent(28);
    }


    /// <summary>
    /// Listener list for slot 354.
    /// </summary>
    public WorldConsumableAnyValueUpdatedListenerComponent   worldConsumableAnyValueUpdatedListener { get { return (WorldConsumableAnyValueUpdatedListenerComponent)GetComponent(354); } }
    public bool hasWorldConsumableAnyValueUpdatedListener { get { return HasComponent(354); } }

    public void AddWorldConsumableAnyValueUpdatedListener(List<IWorldConsumableAnyValueUpdatedListener> newValue) {
        var index = 354;
        var component = (WorldConsumableAnyValueUpdatedListenerComponent)CreateComponent(index, typeof(WorldConsumableAnyValueUpdatedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldConsumableAnyValueUpdatedListener(List<IWorldConsumableAnyValueUpdatedListener> newValue) {
        var index = 354;
        var component = (WorldConsumableAnyValueUpdatedListenerComponent)CreateComponent(index, typeof(WorldConsumableAnyValueUpdatedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConsumableAnyValueUpdatedListener() {
        RemoveComponent(354);
    }


    /// <summary>
    /// Builds or extends the slot 354 list and pushes it back with Replace.
    /// </summary>
    public void AddWorldConsumableAnyValueUpdatedListener(IWorldConsumableAnyValueUpdatedListener value) {
        var list = hasWorldConsumableAnyValueUpdatedListener ? worldConsumableAnyValueUpdatedListener.value : new List<IWorldConsumableAnyValueUpdatedListener>();
        list.Add(value);
        ReplaceWorldConsumableAnyValueUpdatedListener(list);
    }

    /// <summary>
    /// Requires slot 354 present; List.Remove on an unknown listener leaves the list as is but
    /// still triggers Replace or removal.
    /// </summary>
    public void RemoveWorldConsumableAnyValueUpdatedListener(IWorldConsumableAnyValueUpdatedListener value, bool removeComponentWhenEmpty = true) {
        var list = worldConsumableAnyValueUpdatedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldConsumableAnyValueUpdatedListener();
        } else {
            ReplaceWorldConsumableAnyValueUpdatedListener(list);
        }
    }

    /// <summary>
    /// Flag for slot 29: true means the component is present, false means absent; it carries no
    /// value.
    /// </summary>
    public bool isWorldConsumableUpdateTarget {
        get { return HasComponent(29); }
        set {
            // Acting only on a real change keeps AddComponent from being called on a filled slot,
            // which would throw, and keeps RemoveComponent off an empty one.
            if (value != isWorldConsumableUpdateTarget) {
                var index = 29;
                if (value) {
                    // Takes a pooled instance for slot 29 if one is stacked there; otherwise the
                    // worldConsumableUpdateTargetComponent instance is used.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : worldConsumableUpdateTargetComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component so that HasComponent(29) returns
                    // false afterwards.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the Updated flag in slot 30; the component's presence and its Updated value are
    /// separate states.
    /// </summary>
    public World.Consumable.ValueUpdated   worldConsumableValueUpdated { get { return (World.Consumable.ValueUpdated)GetComponent(30); } }
    public bool hasWorldConsumableValueUpdated { get { return HasComponent(30); } }

    /// <summary>
    /// First-time setter for slot 30, storing the bool in Updated rather than a Value field.
    /// </summary>
    public void AddWorldConsumableValueUpdated(bool newUpdated) {
        var index = 30;
        var component = (World.Consumable.ValueUpdated)CreateComponent(index, typeof(World.Consumable.ValueUpdated));
        component.Updated = newUpdated;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces slot 30 or adds it if absent, reporting the change either way.
    /// </summary>
    public void ReplaceWorldConsumableValueUpdated(bool newUpdated) {
        var index = 30;
        var component = (World.Consumable.ValueUpdated)CreateComponent(index, typeof(World.Consumable.ValueUpdated));
        component.Updated = newUpdated;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldConsumableValueUpdated() {
        RemoveComponent(30);
    }


    /// <summary>
    /// Listener list for slot 355.
    /// </summary>
    public WorldContOpenAnyAsmtMisCntListenerComponent   worldContOpenAnyAsmtMisCntListener { get { return (WorldContOpenAnyAsmtMisCntListenerComponent)GetComponent(355); } }
    public bool hasWorldContOpenAnyAsmtMisCntListener { get { return HasComponent(355); } }

    /// <summary>
    /// Add with a full list fails if slot 355 already exists; prefer Replace or the single-listener
    /// overload.
    /// </summary>
    public void AddWorldContOpenAnyAsmtMisCntListener(List<IWorldContOpenAnyAsmtMisCntListener> newValue) {
        var index = 355;
        var component = (WorldContOpenAnyAsmtMisCntListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyAsmtMisCntListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldContOpenAnyAsmtMisCntListener(List<IWorldContOpenAnyAsmtMisCntListener> newValue) {
        var index = 355;
        var component = (WorldContOpenAnyAsmtMisCntListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyAsmtMisCntListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldContOpenAnyAsmtMisCntListener() {
        RemoveComponent(355);
    }


    /// <summary>
    /// Appends to the existing slot 355 list or a new one, then replaces.
    /// </summary>
    public void AddWorldContOpenAnyAsmtMisCntListener(IWorldContOpenAnyAsmtMisCntListener value) {
        var list = hasWorldContOpenAnyAsmtMisCntListener ? worldContOpenAnyAsmtMisCntListener.value : new List<IWorldContOpenAnyAsmtMisCntListener>();
        list.Add(value);
        ReplaceWorldContOpenAnyAsmtMisCntListener(list);
    }

    /// <summary>
    /// Requires slot 355 present; drops the slot when its last listener goes unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldContOpenAnyAsmtMisCntListener(IWorldContOpenAnyAsmtMisCntListener value, bool removeComponentWhenEmpty = true) {
        var list = worldContOpenAnyAsmtMisCntListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldContOpenAnyAsmtMisCntListener();
        } else {
            ReplaceWorldContOpenAnyAsmtMisCntListener(list);
        }
    }


    /// <summary>
    /// Listener list for slot 356.
    /// </summary>
    public WorldContOpenAnyPlayCountListenerComponent   worldContOpenAnyPlayCountListener { get { return (WorldContOpenAnyPlayCountListenerComponent)GetComponent(356); } }
    public bool hasWorldContOpenAnyPlayCountListener { get { return HasComponent(356); } }

    public void AddWorldContOpenAnyPlayCountListener(List<IWorldContOpenAnyPlayCountListener> newValue) {
        var index = 356;
        var component = (WorldContOpenAnyPlayCountListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyPlayCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldContOpenAnyPlayCountListener(List<IWorldContOpenAnyPlayCountListener> newValue) {
        var index = 356;
        var component = (WorldContOpenAnyPlayCountListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyPlayCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldContOpenAnyPlayCountListener() {
        RemoveComponent(356);
    }


    /// <summary>
    /// Appends one slot 356 listener and routes the list through Replace.
    /// </summary>
    public void AddWorldContOpenAnyPlayCountListener(IWorldContOpenAnyPlayCountListener value) {
        var list = hasWorldContOpenAnyPlayCountListener ? worldContOpenAnyPlayCountListener.value : new List<IWorldContOpenAnyPlayCountListener>();
        list.Add(value);
        ReplaceWorldContOpenAnyPlayCountListener(list);
    }

    /// <summary>
    /// Example: [A, A] after two registrations of A, one removal leaves [A] with Count 1, so the
    /// slot stays.
    /// </summary>
    public void RemoveWorldContOpenAnyPlayCountListener(IWorldContOpenAnyPlayCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldContOpenAnyPlayCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldContOpenAnyPlayCountListener();
        } else {
            ReplaceWorldContOpenAnyPlayCountListener(list);
        }
    }


    /// <summary>
    /// Listener list for slot 357.
    /// </summary>
    public WorldContOpenAnyQuestPointListenerComponent   worldContOpenAnyQuestPointListener { get { return (WorldContOpenAnyQuestPointListenerComponent)GetComponent(357); } }
    public bool hasWorldContOpenAnyQuestPointListener { get { return HasComponent(357); } }

    public void AddWorldContOpenAnyQuestPointListener(List<IWorldContOpenAnyQuestPointListener> newValue) {
        var index = 357;
        var component = (WorldContOpenAnyQuestPointListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyQuestPointListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldContOpenAnyQuestPointListener(List<IWorldContOpenAnyQuestPointListener> newValue) {
        var index = 357;
        var component = (WorldContOpenAnyQuestPointListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyQuestPointListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldContOpenAnyQuestPointListener() {
        RemoveComponent(357);
    }


    /// <summary>
    /// Creates or extends the slot 357 list, then replaces.
    /// </summary>
    public void AddWorldContOpenAnyQuestPointListener(IWorldContOpenAnyQuestPointListener value) {
        var list = hasWorldContOpenAnyQuestPointListener ? worldContOpenAnyQuestPointListener.value : new List<IWorldContOpenAnyQuestPointListener>();
        list.Add(value);
        ReplaceWorldContOpenAnyQuestPointListener(list);
    }

    /// <summary>
    /// Requires slot 357 present before reading its list.
    /// </summary>
    public void RemoveWorldContOpenAnyQuestPointListener(IWorldContOpenAnyQuestPointListener value, bool removeComponentWhenEmpty = true) {
        var list = worldContOpenAnyQuestPointListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldContOpenAnyQuestPointListener();
        } else {
            ReplaceWorldContOpenAnyQuestPointListener(list);
        }
    }


    /// <summary>
    /// Listener list for slot 358.
    /// </summary>
    public WorldContOpenAnyQuestTabListenerComponent   worldContOpenAnyQuestTabListener { get { return (WorldContOpenAnyQuestTabListenerComponent)GetComponent(358); } }
    public bool hasWorldContOpenAnyQuestTabListener { get { return HasComponent(358); } }

    public void AddWorldContOpenAnyQuestTabListener(List<IWorldContOpenAnyQuestTabListener> newValue) {
        var index = 358;
        var component = (WorldContOpenAnyQuestTabListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyQuestTabListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldContOpenAnyQuestTabListener(List<IWorldContOpenAnyQuestTabListener> newValue) {
        var index = 358;
        var component = (WorldContOpenAnyQuestTabListenerComponent)CreateComponent(index, typeof(WorldContOpenAnyQuestTabListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldContOpenAnyQuestTabListener() {
        RemoveComponent(358);
    }


    /// <summary>
    /// Appends one slot 358 listener through the usual Replace path.
    /// </summary>
    public void AddWorldContOpenAnyQuestTabListener(IWorldContOpenAnyQuestTabListener value) {
        var list = hasWorldContOpenAnyQuestTabListener ? worldContOpenAnyQuestTabListener.value : new List<IWorldContOpenAnyQuestTabListener>();
        list.Add(value);
        ReplaceWorldContOpenAnyQuestTabListener(list);
    }

    /// <summary>
    /// Removes one slot 358 listener; with the default true flag the component goes once the list
    /// is empty.
    /// </summary>
    public void RemoveWorldContOpenAnyQuestTabListener(IWorldContOpenAnyQuestTabListener value, bool removeComponentWhenEmpty = true) {
        var list = worldContOpenAnyQuestTabListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldContOpenAnyQuestTabListener();
        } else {
            ReplaceWorldContOpenAnyQuestTabListener(list);
        }
    }

    /// <summary>
    /// Holds two longs in slot 31; reading requires the component present.
    /// </summary>
    public World.ContOpen.AsmtCountComponent   worldContOpenAsmtCount { get { return (World.ContOpen.AsmtCountComponent)GetComponent(31); } }
    public bool hasWorldContOpenAsmtCount { get { return HasComponent(31); } }

    /// <summary>
    /// Both counts are stored as given; nothing here ties CurrCnt to MaxCnt, so a pair such as 5
    /// and 3 is kept unchanged.
    /// </summary>
    public void AddWorldContOpenAsmtCount(long newCurrCnt, long newMaxCnt) {
        var index = 31;
        var component = (World.ContOpen.AsmtCountComponent)CreateComponent(index, typeof(World.ContOpen.AsmtCountComponent));
        component.CurrCnt = newCurrCnt;
        component.MaxCnt = newMaxCnt;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are set on every call because CreateComponent may return a pooled instance
    /// holding old counts.
    /// </summary>
    public void ReplaceWorldContOpenAsmtCount(long newCurrCnt, long newMaxCnt) {
        var index = 31;
        var component = (World.ContOpen.AsmtCountComponent)CreateComponent(index, typeof(World.ContOpen.AsmtCountComponent));
        component.CurrCnt = newCurrCnt;
        component.MaxCnt = newMaxCnt;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldContOpenAsmtCount() {
        RemoveComponent(31);
    }


    /// <summary>
    /// Reads slot 359 as its listener component; hasWorldContOpenAsmtCountListener should be
    /// checked first, since an absent slot throws on read.
    /// </summary>
    public WorldContOpenAsmtCountListenerComponent   worldContOpenAsmtCountListener { get { return (WorldContOpenAsmtCountListenerComponent)GetComponent(359); } }
    public bool hasWorldContOpenAsmtCountListener { get { return HasComponent(359); } }
}
