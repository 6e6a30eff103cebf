public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Builds this listener-list component and stores the caller's list by reference, so later
    /// edits to that same list object show through the component. It goes through AddComponent,
    /// which in Entitas rejects an entity that already holds the component. The single-listener
    /// AddWorldIncidentAnyIDListener(value) below avoids that by always going through Replace.
    /// </summary>
    public void AddWorldIncidentAnyIDListener(System.Collections.Generic.List<IWorldIncidentAnyIDListener> newValue) {
        var index = WorldComponentsLookup.WorldIncidentAnyIDListener;
        // CreateComponent hands back a pooled instance for this index when the pool has one, or
        // else a new instance of the given type. That is why every field is assigned before the
        // component is attached: a recycled instance may still carry an earlier value.
        var component = (WorldIncidentAnyIDListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same construction as the Add variant, but ReplaceComponent works whether the component is
    /// present or not. A new component object is built on each call instead of editing the old one
    /// in place.
    /// </summary>
    public void ReplaceWorldIncidentAnyIDListener(System.Collections.Generic.List<IWorldIncidentAnyIDListener> newValue) {
        var index = WorldComponentsLookup.WorldIncidentAnyIDListener;
        var component = (WorldIncidentAnyIDListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener list in one step. It does not check how many listeners remain,
    /// unlike the per-listener remove further down.
    /// </summary>
    public void RemoveWorldIncidentAnyIDListener() {
        RemoveComponent(WorldComponentsLookup.WorldIncidentAnyIDListener);
    }

    /// <summary>
    /// Appends one listener. It reuses the list already on the component, or starts a new list when
    /// the component is absent, then sends the result through Replace. The change therefore takes
    /// the normal replace path even when the list object is unchanged. List.Add does no duplicate
    /// check, so adding the same listener twice leaves two entries.
    /// </summary>
    public void AddWorldIncidentAnyIDListener(IWorldIncidentAnyIDListener value) {
        var list = hasWorldIncidentAnyIDListener ? worldIncidentAnyIDListener.value : new System.Collections.Generic.List<IWorldIncidentAnyIDListener>();
        list.Add(value);
        ReplaceWorldIncidentAnyIDListener(list);
    }

    /// <summary>
    /// Removes one listener and reads the component directly, so the component must already be on
    /// the entity. List.Remove drops only the first matching entry and does nothing if the listener
    /// is absent. Example: with [A, B], removing A leaves [B], which is written back through
    /// Replace. Removing B next leaves a count of 0, so with the default flag the component itself
    /// is removed.
    /// </summary>
    public void RemoveWorldIncidentAnyIDListener(IWorldIncidentAnyIDListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIncidentAnyIDListener.value;
        list.Remove(value);
        // Both conditions must hold. An empty list is dropped only when the caller allows it. A
        // non-empty list is always written back, even when Remove found nothing to take out.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIncidentAnyIDListener();
        } else {
            ReplaceWorldIncidentAnyIDListener(list);
        }
    }

    /// <summary>
    /// Casts whatever is stored under this lookup index. The index in WorldComponentsLookup and the
    /// component type named here must therefore refer to the same component.
    /// </summary>
    public WorldIncidentAnyRecordListenerComponent worldIncidentAnyRecordListener { get { return (WorldIncidentAnyRecordListenerComponent)GetComponent(WorldComponentsLookup.WorldIncidentAnyRecordListener); } }
    public bool hasWorldIncidentAnyRecordListener { get { return HasComponent(WorldComponentsLookup.WorldIncidentAnyRecordListener); } }

    /// <summary>
    /// Attaches a caller-built list of record listeners as a new component. Calling it a second
    /// time without removing the component first is rejected by AddComponent.
    /// </summary>
    public void AddWorldIncidentAnyRecordListener(System.Collections.Generic.List<IWorldIncidentAnyRecordListener> newValue) {
        var index = WorldComponentsLookup.WorldIncidentAnyRecordListener;
        var component = (WorldIncidentAnyRecordListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyRecordListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to overwrite the record-listener list whether or not one is already present. The
    /// list passed in becomes the stored value by reference.
    /// </summary>
    public void ReplaceWorldIncidentAnyRecordListener(System.Collections.Generic.List<IWorldIncidentAnyRecordListener> newValue) {
        var index = WorldComponentsLookup.WorldIncidentAnyRecordListener;
        var component = (WorldIncidentAnyRecordListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyRecordListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIncidentAnyRecordListener() {
        RemoveComponent(WorldComponentsLookup.WorldIncidentAnyRecordListener);
    }

    /// <summary>
    /// On an entity without this component, the first listener creates both the list and the
    /// component in a single Replace call. Later listeners are appended to that same list.
    /// </summary>
    public void AddWorldIncidentAnyRecordListener(IWorldIncidentAnyRecordListener value) {
        var list = hasWorldIncidentAnyRecordListener ? worldIncidentAnyRecordListener.value : new System.Collections.Generic.List<IWorldIncidentAnyRecordListener>();
        list.Add(value);
        ReplaceWorldIncidentAnyRecordListener(list);
    }

    /// <summary>
    /// With removeComponentWhenEmpty set to false, removing the last listener keeps an attached
    /// component holding an empty list. hasWorldIncidentAnyRecordListener then stays true.
    /// </summary>
    public void RemoveWorldIncidentAnyRecordListener(IWorldIncidentAnyRecordListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIncidentAnyRecordListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIncidentAnyRecordListener();
        } else {
            ReplaceWorldIncidentAnyRecordListener(list);
        }
    }

    /// <summary>
    /// The ID component's only field shown here is RoomID. The add and replace methods below write
    /// their string argument into it.
    /// </summary>
    public World.Incident.IDComponent worldIncidentID { get { return (World.Incident.IDComponent)GetComponent(WorldComponentsLookup.WorldIncidentID); } }
    public bool hasWorldIncidentID { get { return HasComponent(WorldComponentsLookup.WorldIncidentID); } }

    /// <summary>
    /// Stores the given string as RoomID on a new incident ID component. An entity that already has
    /// one must use ReplaceWorldIncidentID instead.
    /// </summary>
    public void AddWorldIncidentID(string newRoomID) {
        var index = WorldComponentsLookup.WorldIncidentID;
        var component = (World.Incident.IDComponent)CreateComponent(index, typeof(World.Incident.IDComponent));
        component.RoomID = newRoomID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component rather than editing the current one in place, so the old RoomID is
    /// not changed on the previous component instance.
    /// </summary>
    public void ReplaceWorldIncidentID(string newRoomID) {
        var index = WorldComponentsLookup.WorldIncidentID;
        var component = (World.Incident.IDComponent)CreateComponent(index, typeof(World.Incident.IDComponent));
        component.RoomID = newRoomID;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIncidentID() {
        RemoveComponent(WorldComponentsLookup.WorldIncidentID);
    }

    /// <summary>
    /// Returns the incident record component. Its integer lives in the Record field, written only
    /// through the add and replace methods below.
    /// </summary>
    public World.Incident.RecordComponent worldIncidentRecord { get { return (World.Incident.RecordComponent)GetComponent(WorldComponentsLookup.WorldIncidentRecord); } }
    public bool hasWorldIncidentRecord { get { return HasComponent(WorldComponentsLookup.WorldIncidentRecord); } }

    /// <summary>
    /// Attaches a new record component carrying the integer; AddComponent rejects it if the entity
    /// already holds one.
    /// </summary>
    public void AddWorldIncidentRecord(int newRecord) {
        var index = WorldComponentsLookup.WorldIncidentRecord;
        var component = (World.Incident.RecordComponent)CreateComponent(index, typeof(World.Incident.RecordComponent));
        component.Record = newRecord;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same number as before still goes through ReplaceComponent with a newly
    /// created component.
    /// </summary>
    public void ReplaceWorldIncidentRecord(int newRecord) {
        var index = WorldComponentsLookup.WorldIncidentRecord;
        var component = (World.Incident.RecordComponent)CreateComponent(index, typeof(World.Incident.RecordComponent));
        component.Record = newRecord;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIncidentRecord() {
        RemoveComponent(WorldComponentsLookup.WorldIncidentRecord);
    }

    /// <summary>
    /// The abyss buff component holds its buffs as a List in the Buffs field, set by reference from
    /// the add and replace methods.
    /// </summary>
    public World.InfiDgn.AbyssBuffComponent worldInfiDgnAbyssBuff { get { return (World.InfiDgn.AbyssBuffComponent)GetComponent(WorldComponentsLookup.WorldInfiDgnAbyssBuff); } }
    public bool hasWorldInfiDgnAbyssBuff { get { return HasComponent(WorldComponentsLookup.WorldInfiDgnAbyssBuff); } }

    /// <summary>
    /// Stores the caller's buff list by reference. Editing that list afterwards changes what the
    /// component holds, but no ReplaceComponent call is made, so nothing is notified of the edit.
    /// </summary>
    public void AddWorldInfiDgnAbyssBuff(System.Collections.Generic.List<FF.Res.RoomMgr.InfiDgn.Buff> newBuffs) {
        var index = WorldComponentsLookup.WorldInfiDgnAbyssBuff;
        var component = (World.InfiDgn.AbyssBuffComponent)CreateComponent(index, typeof(World.InfiDgn.AbyssBuffComponent));
        component.Buffs = newBuffs;
        AddComponent(index, component);
    }

    /// <summary>
    /// Calling Replace after building or changing a buff list is what routes the update through the
    /// entity's replace path.
    /// </summary>
    public void ReplaceWorldInfiDgnAbyssBuff(System.Collections.Generic.List<FF.Res.RoomMgr.InfiDgn.Buff> newBuffs) {
        var index = WorldComponentsLookup.WorldInfiDgnAbyssBuff;
        var component = (World.InfiDgn.AbyssBuffComponent)CreateComponent(index, typeof(World.InfiDgn.AbyssBuffComponent));
        component.Buffs = newBuffs;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInfiDgnAbyssBuff() {
        RemoveComponent(WorldComponentsLookup.WorldInfiDgnAbyssBuff);
    }

    /// <summary>
    /// The abyss component carries two integers, Number and Level. They are always set together by
    /// the methods below.
    /// </summary>
    public World.InfiDgn.AbyssComponent worldInfiDgnAbyss { get { return (World.InfiDgn.AbyssComponent)GetComponent(WorldComponentsLookup.WorldInfiDgnAbyss); } }
    public bool hasWorldInfiDgnAbyss { get { return HasComponent(WorldComponentsLookup.WorldInfiDgnAbyss); } }

    /// <summary>
    /// Both values are required on every add. There is no method here that sets only one of them.
    /// </summary>
    public void AddWorldInfiDgnAbyss(int newNumber, int newLevel) {
        var index = WorldComponentsLookup.WorldInfiDgnAbyss;
        var component = (World.InfiDgn.AbyssComponent)CreateComponent(index, typeof(World.InfiDgn.AbyssComponent));
        component.Number = newNumber;
        component.Level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change a single value, pass the other one unchanged. Example: moving Level from 3 to 4
    /// while Number stays 2 means calling ReplaceWorldInfiDgnAbyss(2, 4).
    /// </summary>
    public void ReplaceWorldInfiDgnAbyss(int newNumber, int newLevel) {
        var index = WorldComponentsLookup.WorldInfiDgnAbyss;
        var component = (World.InfiDgn.AbyssComponent)CreateComponent(index, typeof(World.InfiDgn.AbyssComponent));
        component.Number = newNumber;
        component.Level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInfiDgnAbyss() {
        RemoveComponent(WorldComponentsLookup.WorldInfiDgnAbyss);
    }

    /// <summary>
    /// Accessor for the listener list tied to the abyss buff component above. It follows the same
    /// list-in-a-component pattern as the incident listeners.
    /// </summary>
    public WorldInfiDgnAnyAbyssBuffListenerComponent worldInfiDgnAnyAbyssBuffListener { get { return (WorldInfiDgnAnyAbyssBuffListenerComponent)GetComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssBuffListener); } }
    public bool hasWorldInfiDgnAnyAbyssBuffListener { get { return HasComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssBuffListener); } }

    /// <summary>
    /// Attaches a full list of abyss-buff listeners at once. It requires that the component is not
    /// yet on the entity.
    /// </summary>
    public void AddWorldInfiDgnAnyAbyssBuffListener(System.Collections.Generic.List<IWorldInfiDgnAnyAbyssBuffListener> newValue) {
        var index = WorldComponentsLookup.WorldInfiDgnAnyAbyssBuffListener;
        var component = (WorldInfiDgnAnyAbyssBuffListenerComponent)CreateComponent(index, typeof(WorldInfiDgnAnyAbyssBuffListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldInfiDgnAnyAbyssBuffListener(System.Collections.Generic.List<IWorldInfiDgnAnyAbyssBuffListener> newValue) {
        var index = WorldComponentsLookup.WorldInfiDgnAnyAbyssBuffListener;
        var component = (WorldInfiDgnAnyAbyssBuffListenerComponent)CreateComponent(index, typeof(WorldInfiDgnAnyAbyssBuffListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInfiDgnAnyAbyssBuffListener() {
        RemoveComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssBuffListener);
    }

    /// <summary>
    /// Adds one abyss-buff listener, creating the list on first use and routing the update through
    /// Replace.
    /// </summary>
    public void AddWorldInfiDgnAnyAbyssBuffListener(IWorldInfiDgnAnyAbyssBuffListener value) {
        var list = hasWorldInfiDgnAnyAbyssBuffListener ? worldInfiDgnAnyAbyssBuffListener.value : new System.Collections.Generic.List<IWorldInfiDgnAnyAbyssBuffListener>();
        list.Add(value);
        ReplaceWorldInfiDgnAnyAbyssBuffListener(list);
    }

    /// <summary>
    /// Expects the listener component to exist. The entity loses it only when the list becomes
    /// empty and the flag is left at its default of true.
    /// </summary>
    public void RemoveWorldInfiDgnAnyAbyssBuffListener(IWorldInfiDgnAnyAbyssBuffListener value, bool removeComponentWhenEmpty = true) {
        var list = worldInfiDgnAnyAbyssBuffListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldInfiDgnAnyAbyssBuffListener();
        } else {
            ReplaceWorldInfiDgnAnyAbyssBuffListener(list);
        }
    }

    /// <summary>
    /// Accessor for the listener list paired with the abyss Number/Level component.
    /// </summary>
    public WorldInfiDgnAnyAbyssListenerComponent worldInfiDgnAnyAbyssListener { get { return (WorldInfiDgnAnyAbyssListenerComponent)GetComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssListener); } }
    public bool hasWorldInfiDgnAnyAbyssListener { get { return HasComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssListener); } }

    /// <summary>
    /// Attaches the caller's abyss-listener list by reference as a new component.
    /// </summary>
    public void AddWorldInfiDgnAnyAbyssListener(System.Collections.Generic.List<IWorldInfiDgnAnyAbyssListener> newValue) {
        var index = WorldComponentsLookup.WorldInfiDgnAnyAbyssListener;
        var component = (WorldInfiDgnAnyAbyssListenerComponent)CreateComponent(index, typeof(WorldInfiDgnAnyAbyssListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldInfiDgnAnyAbyssListener(System.Collections.Generic.List<IWorldInfiDgnAnyAbyssListener> newValue) {
        var index = WorldComponentsLookup.WorldInfiDgnAnyAbyssListener;
        var component = (WorldInfiDgnAnyAbyssListenerComponent)CreateComponent(index, typeof(WorldInfiDgnAnyAbyssListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInfiDgnAnyAbyssListener() {
        RemoveComponent(WorldComponentsLookup.WorldInfiDgnAnyAbyssListener);
    }

    /// <summary>
    /// Same grow-or-create step as the other listener adds. A listener already in the list is
    /// appended again rather than ignored.
    /// </summary>
    public void AddWorldInfiDgnAnyAbyssListener(IWorldInfiDgnAnyAbyssListener value) {
        var list = hasWorldInfiDgnAnyAbyssListener ? worldInfiDgnAnyAbyssListener.value : new System.Collections.Generic.List<IWorldInfiDgnAnyAbyssListener>();
        list.Add(value);
        ReplaceWorldInfiDgnAnyAbyssListener(list);
    }

    /// <summary>
    /// Example: three copies of one listener need three calls before the count reaches 0, because
    /// each Remove takes out only the first match.
    /// </summary>
    public void RemoveWorldInfiDgnAnyAbyssListener(IWorldInfiDgnAnyAbyssListener value, bool removeComponentWhenEmpty = true) {
        var list = worldInfiDgnAnyAbyssListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldInfiDgnAnyAbyssListener();
        } else {
            ReplaceWorldInfiDgnAnyAbyssListener(list);
        }
    }

    /// <summary>
    /// Accessor for listeners of the inventory item count component defined further down.
    /// </summary>
    public WorldInvenAnyItemCountListenerComponent worldInvenAnyItemCountListener { get { return (WorldInvenAnyItemCountListenerComponent)GetComponent(WorldComponentsLookup.WorldInvenAnyItemCountListener); } }
    public bool hasWorldInvenAnyItemCountListener { get { return HasComponent(WorldComponentsLookup.WorldInvenAnyItemCountListener); } }

    /// <summary>
    /// Sets up the item-count listener list in one call. The list object becomes shared between the
    /// caller and the component.
    /// </summary>
    public void AddWorldInvenAnyItemCountListener(System.Collections.Generic.List<IWorldInvenAnyItemCountListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemCountListener;
        var component = (WorldInvenAnyItemCountListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldInvenAnyItemCountListener(System.Collections.Generic.List<IWorldInvenAnyItemCountListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemCountListener;
        var component = (WorldInvenAnyItemCountListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInvenAnyItemCountListener() {
        RemoveComponent(WorldComponentsLookup.WorldInvenAnyItemCountListener);
    }

    /// <summary>
    /// The list is created on demand here, so callers do not need to attach an empty list before
    /// adding the first listener.
    /// </summary>
    public void AddWorldInvenAnyItemCountListener(IWorldInvenAnyItemCountListener value) {
        var list = hasWorldInvenAnyItemCountListener ? worldInvenAnyItemCountListener.value : new System.Collections.Generic.List<IWorldInvenAnyItemCountListener>();
        list.Add(value);
        ReplaceWorldInvenAnyItemCountListener(list);
    }

    /// <summary>
    /// Removes a single item-count listener and drops the component when none remain, unless the
    /// caller passes false.
    /// </summary>
    public void RemoveWorldInvenAnyItemCountListener(IWorldInvenAnyItemCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldInvenAnyItemCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldInvenAnyItemCountListener();
        } else {
            ReplaceWorldInvenAnyItemCountListener(list);
        }
    }

    /// <summary>
    /// Accessor for listeners of the item-for-inventory flag further down.
    /// </summary>
    public WorldInvenAnyItemForInvenListenerComponent worldInvenAnyItemForInvenListener { get { return (WorldInvenAnyItemForInvenListenerComponent)GetComponent(WorldComponentsLookup.WorldInvenAnyItemForInvenListener); } }
    public bool hasWorldInvenAnyItemForInvenListener { get { return HasComponent(WorldComponentsLookup.WorldInvenAnyItemForInvenListener); } }

    /// <summary>
    /// Attaches a caller-built list for the item-for-inventory listeners. AddComponent refuses a
    /// second attach.
    /// </summary>
    public void AddWorldInvenAnyItemForInvenListener(System.Collections.Generic.List<IWorldInvenAnyItemForInvenListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemForInvenListener;
        var component = (WorldInvenAnyItemForInvenListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemForInvenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldInvenAnyItemForInvenListener(System.Collections.Generic.List<IWorldInvenAnyItemForInvenListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemForInvenListener;
        var component = (WorldInvenAnyItemForInvenListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemForInvenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInvenAnyItemForInvenListener() {
        RemoveComponent(WorldComponentsLookup.WorldInvenAnyItemForInvenListener);
    }

    /// <summary>
    /// Appends one listener to the existing list or to a new one, then replaces the component with
    /// that list.
    /// </summary>
    public void AddWorldInvenAnyItemForInvenListener(IWorldInvenAnyItemForInvenListener value) {
        var list = hasWorldInvenAnyItemForInvenListener ? worldInvenAnyItemForInvenListener.value : new System.Collections.Generic.List<IWorldInvenAnyItemForInvenListener>();
        list.Add(value);
        ReplaceWorldInvenAnyItemForInvenListener(list);
    }

    /// <summary>
    /// Behaves like the other per-listener removes. The empty-list check runs after the Remove, so
    /// it sees the count after this listener is gone.
    /// </summary>
    public void RemoveWorldInvenAnyItemForInvenListener(IWorldInvenAnyItemForInvenListener value, bool removeComponentWhenEmpty = true) {
        var list = worldInvenAnyItemForInvenListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldInvenAnyItemForInvenListener();
        } else {
            ReplaceWorldInvenAnyItemForInvenListener(list);
        }
    }

    /// <summary>
    /// Accessor for listeners of the item ID component further down.
    /// </summary>
    public WorldInvenAnyItemIDListenerComponent worldInvenAnyItemIDListener { get { return (WorldInvenAnyItemIDListenerComponent)GetComponent(WorldComponentsLookup.WorldInvenAnyItemIDListener); } }
    public bool hasWorldInvenAnyItemIDListener { get { return HasComponent(WorldComponentsLookup.WorldInvenAnyItemIDListener); } }

    /// <summary>
    /// Attaches a new list of item ID listeners by reference.
    /// </summary>
    public void AddWorldInvenAnyItemIDListener(System.Collections.Generic.List<IWorldInvenAnyItemIDListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemIDListener;
        var component = (WorldInvenAnyItemIDListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldInvenAnyItemIDListener(System.Collections.Generic.List<IWorldInvenAnyItemIDListener> newValue) {
        var index = WorldComponentsLookup.WorldInvenAnyItemIDListener;
        var component = (WorldInvenAnyItemIDListenerComponent)CreateComponent(index, typeof(WorldInvenAnyItemIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInvenAnyItemIDListener() {
        RemoveComponent(WorldComponentsLookup.WorldInvenAnyItemIDListener);
    }

    /// <summary>
    /// Adds one item ID listener. An existing list is reused rather than copied.
    /// </summary>
    public void AddWorldInvenAnyItemIDListener(IWorldInvenAnyItemIDListener value) {
        var list = hasWorldInvenAnyItemIDListener ? worldInvenAnyItemIDListener.value : new System.Collections.Generic.List<IWorldInvenAnyItemIDListener>();
        list.Add(value);
        ReplaceWorldInvenAnyItemIDListener(list);
    }

    /// <summary>
    /// Removes one item ID listener, then either writes the shortened list back or removes the
    /// component when it is empty and allowed.
    /// </summary>
    public void RemoveWorldInvenAnyItemIDListener(IWorldInvenAnyItemIDListener value, bool removeComponentWhenEmpty = true) {
        var list = worldInvenAnyItemIDListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldInvenAnyItemIDListener();
        } else {
            ReplaceWorldInvenAnyItemIDListener(list);
        }
    }

    /// <summary>
    /// The item count component keeps a single integer in Value.
    /// </summary>
    public World.Inven.ItemCountComponent worldInvenItemCount { get { return (World.Inven.ItemCountComponent)GetComponent(WorldComponentsLookup.WorldInvenItemCount); } }
    public bool hasWorldInvenItemCount { get { return HasComponent(WorldComponentsLookup.WorldInvenItemCount); } }

    /// <summary>
    /// Attaches a new count component with the given integer; it is rejected if a count component
    /// is already present.
    /// </summary>
    public void AddWorldInvenItemCount(int newValue) {
        var index = WorldComponentsLookup.WorldInvenItemCount;
        var component = (World.Inven.ItemCountComponent)CreateComponent(index, typeof(World.Inven.ItemCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the count by replacing the component with a newly created one holding newValue.
    /// </summary>
    public void ReplaceWorldInvenItemCount(int newValue) {
        var index = WorldComponentsLookup.WorldInvenItemCount;
        var component = (World.Inven.ItemCountComponent)CreateComponent(index, typeof(World.Inven.ItemCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInvenItemCount() {
        RemoveComponent(WorldComponentsLookup.WorldInvenItemCount);
    }

    /// <summary>
    /// A flag component: it carries no data, and having the component is the flag. The getter is
    /// just HasComponent. The setter adds or removes the component so that presence matches the
    /// requested bool.
    /// </summary>
    public bool isWorldInvenItemForInven {
        get { return HasComponent(WorldComponentsLookup.WorldInvenItemForInven); }
        set {
            // Returning early when the value already matches keeps the setter from calling
            // AddComponent on an entity that has the flag, or RemoveComponent on one that lacks
            // it.
            if (value != isWorldInvenItemForInven) {
                var index = WorldComponentsLookup.WorldInvenItemForInven;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is reused when the pool has one; otherwise the
                    // worldInvenItemForInvenComponent instance is attached.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldInvenItemForInvenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The item ID component stores its string in Value.
    /// </summary>
    public World.Inven.ItemIDComponent worldInvenItemID { get { return (World.Inven.ItemIDComponent)GetComponent(WorldComponentsLookup.WorldInvenItemID); } }
    public bool hasWorldInvenItemID { get { return HasComponent(WorldComponentsLookup.WorldInvenItemID); } }

    /// <summary>
    /// Attaches a new item ID component holding the given string.
    /// </summary>
    public void AddWorldInvenItemID(string newValue) {
        var index = WorldComponentsLookup.WorldInvenItemID;
        var component = (World.Inven.ItemIDComponent)CreateComponent(index, typeof(World.Inven.ItemIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the item ID by replacing the component with a freshly created one.
    /// </summary>
    public void ReplaceWorldInvenItemID(string newValue) {
        var index = WorldComponentsLookup.WorldInvenItemID;
        var component = (World.Inven.ItemIDComponent)CreateComponent(index, typeof(World.Inven.ItemIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldInvenItemID() {
        RemoveComponent(WorldComponentsLookup.WorldInvenItemID);
    }

    /// <summary>
    /// This component holds a double in Value. These methods only store it and never read or
    /// compute it.
    /// </summary>
    public World.LastAddDateComponent worldLastAddDate { get { return (World.LastAddDateComponent)GetComponent(WorldComponentsLookup.WorldLastAddDate); } }
    public bool hasWorldLastAddDate { get { return HasComponent(WorldComponentsLookup.WorldLastAddDate); } }

    /// <summary>
    /// Attaches a new component with the given double. An entity that already has one must use the
    /// replace method.
    /// </summary>
    public void AddWorldLastAddDate(double newValue) {
        var index = WorldComponentsLookup.WorldLastAddDate;
        var component = (World.LastAddDateComponent)CreateComponent(index, typeof(World.LastAddDateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored double with a newly created component.
    /// </summary>
    public void ReplaceWorldLastAddDate(double newValue) {
        var index = WorldComponentsLookup.WorldLastAddDate;
        var component = (World.LastAddDateComponent)CreateComponent(index, typeof(World.LastAddDateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldLastAddDate() {
        RemoveComponent(WorldComponentsLookup.WorldLastAddDate);
    }

    /// <summary>
    /// Unlike the flag properties, this component stores a bool in Value. An entity can therefore
    /// have the component with Value false, and hasWorldLearnGuideFinished reports presence, not
    /// the bool itself.
    /// </summary>
    public World.Learn.Guide.FinishedComponent worldLearnGuideFinished { get { return (World.Learn.Guide.FinishedComponent)GetComponent(WorldComponentsLookup.WorldLearnGuideFinished); } }
    public bool hasWorldLearnGuideFinished { get { return HasComponent(WorldComponentsLookup.WorldLearnGuideFinished); } }

    /// <summary>
    /// Attaches the finished component with an explicit true or false.
    /// </summary>
    public void AddWorldLearnGuideFinished(bool newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideFinished;
        var component = (World.Learn.Guide.FinishedComponent)CreateComponent(index, typeof(World.Learn.Guide.FinishedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the finished value through ReplaceComponent, so it works whether or not the component
    /// is already present.
    /// </summary>
    public void ReplaceWorldLearnGuideFinished(bool newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideFinished;
        var component = (World.Learn.Guide.FinishedComponent)CreateComponent(index, typeof(World.Learn.Guide.FinishedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldLearnGuideFinished() {
        RemoveComponent(WorldComponentsLookup.WorldLearnGuideFinished);
    }

    /// <summary>
    /// The guide ID component holds a string in Value.
    /// </summary>
    public World.Learn.Guide.IDComponent worldLearnGuideID { get { return (World.Learn.Guide.IDComponent)GetComponent(WorldComponentsLookup.WorldLearnGuideID); } }
    public bool hasWorldLearnGuideID { get { return HasComponent(WorldComponentsLookup.WorldLearnGuideID); } }

    /// <summary>
    /// Attaches a new guide ID component with the given string.
    /// </summary>
    public void AddWorldLearnGuideID(string newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideID;
        var component = (World.Learn.Guide.IDComponent)CreateComponent(index, typeof(World.Learn.Guide.IDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the guide ID through a newly created component.
    /// </summary>
    public void ReplaceWorldLearnGuideID(string newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideID;
        var component = (World.Learn.Guide.IDComponent)CreateComponent(index, typeof(World.Learn.Guide.IDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldLearnGuideID() {
        RemoveComponent(WorldComponentsLookup.WorldLearnGuideID);
    }

    /// <summary>
    /// The step IDs are kept as a HashSet of strings, so adding the same step ID twice leaves one
    /// entry.
    /// </summary>
    public World.Learn.Guide.StepIDsComponent worldLearnGuideStepIDs { get { return (World.Learn.Guide.StepIDsComponent)GetComponent(WorldComponentsLookup.WorldLearnGuideStepIDs); } }
    public bool hasWorldLearnGuideStepIDs { get { return HasComponent(WorldComponentsLookup.WorldLearnGuideStepIDs); } }

    /// <summary>
    /// Stores the caller's set by reference. Adding steps to that set later changes the component's
    /// contents without a replace call.
    /// </summary>
    public void AddWorldLearnGuideStepIDs(System.Collections.Generic.HashSet<string> newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideStepIDs;
        var component = (World.Learn.Guide.StepIDsComponent)CreateComponent(index, typeof(World.Learn.Guide.StepIDsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a set is the way to route step-ID changes through the entity's replace path.
    /// </summary>
    public void ReplaceWorldLearnGuideStepIDs(System.Collections.Generic.HashSet<string> newValue) {
        var index = WorldComponentsLookup.WorldLearnGuideStepIDs;
        var component = (World.Learn.Guide.StepIDsComponent)CreateComponent(index, typeof(World.Learn.Guide.StepIDsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldLearnGuideStepIDs() {
        RemoveComponent(WorldComponentsLookup.WorldLearnGuideStepIDs);
    }

    /// <summary>
    /// Accessor for the vault-currency listener list. It uses the same list-in-a-component pattern
    /// as the other listener groups.
    /// </summary>
    public WorldListenerAnyVaultCurrencyListenerComponent worldListenerAnyVaultCurrencyListener { get { return (WorldListenerAnyVaultCurrencyListenerComponent)GetComponent(WorldComponentsLookup.WorldListenerAnyVaultCurrencyListener); } }
    public bool hasWorldListenerAnyVaultCurrencyListener { get { return HasComponent(WorldComponentsLookup.WorldListenerAnyVaultCurrencyListener); } }

    /// <summary>
    /// Attaches a full list of vault-currency listeners as a new component.
    /// </summary>
    public void AddWorldListenerAnyVaultCurrencyListener(System.Collections.Generic.List<IWorldListenerAnyVaultCurrencyListener> newValue) {
        var index = WorldComponentsLookup.WorldListenerAnyVaultCurrencyListener;
        var component = (WorldListenerAnyVaultCurrencyListenerComponent)CreateComponent(index, typeof(WorldListenerAnyVaultCurrencyListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldListenerAnyVaultCurrencyListener(System.Collections.Generic.List<IWorldListenerAnyVaultCurrencyListener> newValue) {
        var index = WorldComponentsLookup.WorldListenerAnyVaultCurrencyListener;
        var component = (WorldListenerAnyVaultCurrencyListenerComponent)CreateComponent(index, typeof(WorldListenerAnyVaultCurrencyListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldListenerAnyVaultCurrencyListener() {
        RemoveComponent(WorldComponentsLookup.WorldListenerAnyVaultCurrencyListener);
    }

    /// <summary>
    /// Adds one vault-currency listener, creating the list and the component on first use.
    /// </summary>
    public void AddWorldListenerAnyVaultCurrencyListener(IWorldListenerAnyVaultCurrencyListener value) {
        var list = hasWorldListenerAnyVaultCurrencyListener ? worldListenerAnyVaultCurrencyListener.value : new System.Collections.Generic.List<IWorldListenerAnyVaultCurrencyListener>();
        list.Add(value);
        ReplaceWorldListenerAnyVaultCurrencyListener(list);
    }

    /// <summary>
    /// Removes one vault-currency listener and, by default, the component once the list is empty.
    /// </summary>
    public void RemoveWorldListenerAnyVaultCurrencyListener(IWorldListenerAnyVaultCurrencyListener value, bool removeComponentWhenEmpty = true) {
        var list = worldListenerAnyVaultCurrencyListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldListenerAnyVaultCurrencyListener();
        } else {
            ReplaceWorldListenerAnyVaultCurrencyListener(list);
        }
    }

    /// <summary>
    /// Another data-free flag. Setting it to true attaches a component and setting it to false
    /// removes it; repeating the current value does nothing.
    /// </summary>
    public bool isWorldListenerUI {
        get { return HasComponent(WorldComponentsLookup.WorldListenerUI); }
        set {
            if (value != isWorldListenerUI) {
                var index = WorldComponentsLookup.WorldListenerUI;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The pooled instance is preferred, and worldListenerUIComponent is used when
                    // the pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldListenerUIComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag property that works like isWorldListenerUI, for the vault-currency listener marker.
    /// </summary>
    public bool isWorldListenerVaultCurrency {
        get { return HasComponent(WorldComponentsLookup.WorldListenerVaultCurrency); }
        set {
            if (value != isWorldListenerVaultCurrency) {
                var index = WorldComponentsLookup.WorldListenerVaultCurrency;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Falls back to worldListenerVaultCurrencyComponent when no pooled instance is
                    // available.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldListenerVaultCurrencyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Casts the component stored under the main-dungeon zone listener index, paired with a
    /// HasComponent check on the next line.
    /// </summary>
    public WorldMainDungeonAnyZoneListenerComponent worldMainDungeonAnyZoneListener { get { return (WorldMainDungeonAnyZoneListenerComponent)GetComponent(WorldComponentsLookup.WorldMainDungeonAnyZoneListener); } }
    public bool hasWorldMainDungeonAnyZoneListener { get { return HasComponent(WorldComponentsLookup.WorldMainDungeonAnyZoneListener); } }
}
