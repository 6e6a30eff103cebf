public sealed partial class WorldEntity
{
    /// <summary>
    /// Stores a HashSet&lt;int&gt; in component slot 98 by building a component object, filling its
    /// Value and handing it to AddComponent. Use the Replace variant below when the slot may
    /// already be filled, because Add goes through a different entity call.
    /// </summary>
    public void AddWorldHeroShopAbyssWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        // Slot 98 is written as a literal in Add, Replace and Remove for this component. If it
        // changes in one place it must change in all three, or they will act on different slots.
        var index = 98;
        // CreateComponent gets both the slot and the concrete type, and its result is cast
        // straight to AbyssWorldTakenComponent. If it ever returned an object of another type, the
        // cast would throw InvalidCastException before anything is added.
        var component = (World.Hero.Shop.AbyssWorldTakenComponent)CreateComponent(index, typeof(World.Hero.Shop.AbyssWorldTakenComponent));
        // HashSet is a reference type, so the component holds the caller's set itself, not a copy.
        // Later Add or Remove calls on that set change the stored value without going through
        // Replace.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same steps as Add, except the result goes to ReplaceComponent. Each call makes a new
    /// component object through CreateComponent rather than changing the one already in slot 98.
    /// </summary>
    public void ReplaceWorldHeroShopAbyssWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        var index = 98;
        var component = (World.Hero.Shop.AbyssWorldTakenComponent)CreateComponent(index, typeof(World.Hero.Shop.AbyssWorldTakenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal needs only the slot number, with no value. The component type is never named here,
    /// so this stays correct only while 98 matches the Add and Replace calls above.
    /// </summary>
    public void RemoveWorldHeroShopAbyssWorldTaken() {
        RemoveComponent(98);
    }

    /// <summary>
    /// Reads slot 99 and casts the result. Check hasWorldHeroShopAbyssWorldUnlock first when the
    /// slot may be empty, since this getter does no check of its own.
    /// </summary>
    public World.Hero.Shop.AbyssWorldUnlockComponent worldHeroShopAbyssWorldUnlock { get { return (World.Hero.Shop.AbyssWorldUnlockComponent)GetComponent(99); } }
    public bool hasWorldHeroShopAbyssWorldUnlock { get { return HasComponent(99); } }

    /// <summary>
    /// Same pattern as the Taken component but on slot 99. The set is stored by reference, so one
    /// HashSet instance passed to both Taken and Unlock would be shared by the two slots.
    /// </summary>
    public void AddWorldHeroShopAbyssWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        var index = 99;
        var component = (World.Hero.Shop.AbyssWorldUnlockComponent)CreateComponent(index, typeof(World.Hero.Shop.AbyssWorldUnlockComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component for slot 99 around the new set and passes it to ReplaceComponent.
    /// The previous component object is not reused.
    /// </summary>
    public void ReplaceWorldHeroShopAbyssWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        var index = 99;
        var component = (World.Hero.Shop.AbyssWorldUnlockComponent)CreateComponent(index, typeof(World.Hero.Shop.AbyssWorldUnlockComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears slot 99 only; the listener slot 408 is separate and stays as it was.
    /// </summary>
    public void RemoveWorldHeroShopAbyssWorldUnlock() {
        RemoveComponent(99);
    }

    /// <summary>
    /// Slot 407 holds a List of IWorldHeroShopAnyAbyssWorldTakenListener objects. Unlike the data
    /// components, whose field is Value, listener components store it in a lowercase value field.
    /// </summary>
    public WorldHeroShopAnyAbyssWorldTakenListenerComponent worldHeroShopAnyAbyssWorldTakenListener { get { return (WorldHeroShopAnyAbyssWorldTakenListenerComponent)GetComponent(407); } }
    public bool hasWorldHeroShopAnyAbyssWorldTakenListener { get { return HasComponent(407); } }

    /// <summary>
    /// Installs a whole listener list at once and stores the list by reference. The single-listener
    /// helpers below then grow or shrink that same list object.
    /// </summary>
    public void AddWorldHeroShopAnyAbyssWorldTakenListener(System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener> newValue) {
        var index = 407;
        var component = (WorldHeroShopAnyAbyssWorldTakenListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyAbyssWorldTakenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new component for slot 407 around the given list. The single-listener Add and
    /// Remove helpers both end here, so every change to the listener set goes through this method.
    /// </summary>
    public void ReplaceWorldHeroShopAnyAbyssWorldTakenListener(System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener> newValue) {
        var index = 407;
        var component = (WorldHeroShopAnyAbyssWorldTakenListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyAbyssWorldTakenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener component, whatever it holds. The single-listener Remove below
    /// calls this once its list is empty.
    /// </summary>
    public void RemoveWorldHeroShopAnyAbyssWorldTakenListener() {
        RemoveComponent(407);
    }

    /// <summary>
    /// Appends one listener. With no component in slot 407, a new one-element list is made; with
    /// one already there, its existing list grows by one. Both paths end in Replace rather than
    /// Add.
    /// </summary>
    public void AddWorldHeroShopAnyAbyssWorldTakenListener(IWorldHeroShopAnyAbyssWorldTakenListener value) {
        // When the component exists, its own list is reused, so the Add below changes the list the
        // current component already points to before Replace runs.
        var list = hasWorldHeroShopAnyAbyssWorldTakenListener
            ? worldHeroShopAnyAbyssWorldTakenListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener>();
        // List.Add does not check for duplicates. Registering the same listener twice puts it in
        // the list twice, and one Remove call takes out only one of the copies.
        list.Add(value);
        ReplaceWorldHeroShopAnyAbyssWorldTakenListener(list);
    }

    /// <summary>
    /// Takes one listener out of slot 407's list. With the default removeComponentWhenEmpty true,
    /// removing the last listener deletes the component. With false, the component stays with an
    /// empty list.
    /// </summary>
    public void RemoveWorldHeroShopAnyAbyssWorldTakenListener(IWorldHeroShopAnyAbyssWorldTakenListener value, bool removeComponentWhenEmpty = true) {
        // Reads the list through the getter with no presence check, so a component should already
        // be in slot 407 when this is called.
        var list = worldHeroShopAnyAbyssWorldTakenListener.value;
        // List.Remove deletes only the first equal entry. If the listener is not in the list,
        // nothing changes and the count check below still runs on the unchanged list.
        list.Remove(value);
        // Example: list holds A alone. Removing A leaves Count 0, so with the default flag slot
        // 407 is cleared. With the flag false, Replace stores the empty list instead.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyAbyssWorldTakenListener();
        } else {
            ReplaceWorldHeroShopAnyAbyssWorldTakenListener(list);
        }
    }

    /// <summary>
    /// Slot 408 holds the listeners for AbyssWorldUnlock. Its methods follow the same Add, Replace
    /// and Remove shape as the Taken listeners on 407.
    /// </summary>
    public WorldHeroShopAnyAbyssWorldUnlockListenerComponent worldHeroShopAnyAbyssWorldUnlockListener { get { return (WorldHeroShopAnyAbyssWorldUnlockListenerComponent)GetComponent(408); } }
    public bool hasWorldHeroShopAnyAbyssWorldUnlockListener { get { return HasComponent(408); } }

    public void AddWorldHeroShopAnyAbyssWorldUnlockListener(System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener> newValue) {
        var index = 408;
        var component = (WorldHeroShopAnyAbyssWorldUnlockListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyAbyssWorldUnlockListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyAbyssWorldUnlockListener(System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener> newValue) {
        var index = 408;
        var component = (WorldHeroShopAnyAbyssWorldUnlockListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyAbyssWorldUnlockListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyAbyssWorldUnlockListener() {
        RemoveComponent(408);
    }

    /// <summary>
    /// Helper for adding one listener to slot 408. The existing list is changed in place when
    /// present; otherwise a new list starts with just this listener. Replace is called either way.
    /// </summary>
    public void AddWorldHeroShopAnyAbyssWorldUnlockListener(IWorldHeroShopAnyAbyssWorldUnlockListener value) {
        var list = hasWorldHeroShopAnyAbyssWorldUnlockListener
            ? worldHeroShopAnyAbyssWorldUnlockListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyAbyssWorldUnlockListener(list);
    }

    /// <summary>
    /// Removes one 408 listener. Trace: [A, B] minus B leaves [A], Count 1, so Replace keeps the
    /// component. Removing A next leaves Count 0 and clears slot 408 unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldHeroShopAnyAbyssWorldUnlockListener(IWorldHeroShopAnyAbyssWorldUnlockListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyAbyssWorldUnlockListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyAbyssWorldUnlockListener();
        } else {
            ReplaceWorldHeroShopAnyAbyssWorldUnlockListener(list);
        }
    }

    /// <summary>
    /// Slot 409 holds listeners for the InAppCent value. The int itself lives in slot 100; this
    /// slot stores only the listener list.
    /// </summary>
    public WorldHeroShopAnyInAppCentListenerComponent worldHeroShopAnyInAppCentListener { get { return (WorldHeroShopAnyInAppCentListenerComponent)GetComponent(409); } }
    public bool hasWorldHeroShopAnyInAppCentListener { get { return HasComponent(409); } }

    public void AddWorldHeroShopAnyInAppCentListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener> newValue) {
        var index = 409;
        var component = (WorldHeroShopAnyInAppCentListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppCentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyInAppCentListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener> newValue) {
        var index = 409;
        var component = (WorldHeroShopAnyInAppCentListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppCentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyInAppCentListener() {
        RemoveComponent(409);
    }

    /// <summary>
    /// Adds one InAppCent listener, creating the list when slot 409 is empty. The same listener
    /// added twice is kept twice.
    /// </summary>
    public void AddWorldHeroShopAnyInAppCentListener(IWorldHeroShopAnyInAppCentListener value) {
        var list = hasWorldHeroShopAnyInAppCentListener
            ? worldHeroShopAnyInAppCentListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyInAppCentListener(list);
    }

    /// <summary>
    /// Removes an InAppCent listener, with a precondition that slot 409 is filled. An empty list
    /// leads to RemoveComponent when the flag is true, and to ReplaceComponent otherwise.
    /// </summary>
    public void RemoveWorldHeroShopAnyInAppCentListener(IWorldHeroShopAnyInAppCentListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyInAppCentListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyInAppCentListener();
        } else {
            ReplaceWorldHeroShopAnyInAppCentListener(list);
        }
    }

    /// <summary>
    /// Slot 410 stores listeners for the InAppCount value, which is kept in slot 101.
    /// </summary>
    public WorldHeroShopAnyInAppCountListenerComponent worldHeroShopAnyInAppCountListener { get { return (WorldHeroShopAnyInAppCountListenerComponent)GetComponent(410); } }
    public bool hasWorldHeroShopAnyInAppCountListener { get { return HasComponent(410); } }

    public void AddWorldHeroShopAnyInAppCountListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener> newValue) {
        var index = 410;
        var component = (WorldHeroShopAnyInAppCountListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyInAppCountListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener> newValue) {
        var index = 410;
        var component = (WorldHeroShopAnyInAppCountListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyInAppCountListener() {
        RemoveComponent(410);
    }

    /// <summary>
    /// Appends to slot 410's list. When the component already exists, that component's list object
    /// is changed before Replace installs a new component holding the same list.
    /// </summary>
    public void AddWorldHeroShopAnyInAppCountListener(IWorldHeroShopAnyInAppCountListener value) {
        var list = hasWorldHeroShopAnyInAppCountListener
            ? worldHeroShopAnyInAppCountListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyInAppCountListener(list);
    }

    /// <summary>
    /// Removes one entry from slot 410. Passing removeComponentWhenEmpty false keeps an empty-list
    /// component in place instead of clearing the slot.
    /// </summary>
    public void RemoveWorldHeroShopAnyInAppCountListener(IWorldHeroShopAnyInAppCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyInAppCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyInAppCountListener();
        } else {
            ReplaceWorldHeroShopAnyInAppCountListener(list);
        }
    }

    /// <summary>
    /// Slot 411 stores listeners for InAppMailCount, whose int sits in slot 102.
    /// </summary>
    public WorldHeroShopAnyInAppMailCountListenerComponent worldHeroShopAnyInAppMailCountListener { get { return (WorldHeroShopAnyInAppMailCountListenerComponent)GetComponent(411); } }
    public bool hasWorldHeroShopAnyInAppMailCountListener { get { return HasComponent(411); } }

    public void AddWorldHeroShopAnyInAppMailCountListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppMailCountListener> newValue) {
        var index = 411;
        var component = (WorldHeroShopAnyInAppMailCountListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppMailCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyInAppMailCountListener(System.Collections.Generic.List<IWorldHeroShopAnyInAppMailCountListener> newValue) {
        var index = 411;
        var component = (WorldHeroShopAnyInAppMailCountListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyInAppMailCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyInAppMailCountListener() {
        RemoveComponent(411);
    }

    /// <summary>
    /// Adds one listener to slot 411, starting a new list on first use and otherwise extending the
    /// stored one.
    /// </summary>
    public void AddWorldHeroShopAnyInAppMailCountListener(IWorldHeroShopAnyInAppMailCountListener value) {
        var list = hasWorldHeroShopAnyInAppMailCountListener
            ? worldHeroShopAnyInAppMailCountListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyInAppMailCountListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyInAppMailCountListener(list);
    }

    /// <summary>
    /// Removes one listener from slot 411; Remove only touches the first matching entry, and the
    /// count test then decides between clearing the slot and replacing it.
    /// </summary>
    public void RemoveWorldHeroShopAnyInAppMailCountListener(IWorldHeroShopAnyInAppMailCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyInAppMailCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyInAppMailCountListener();
        } else {
            ReplaceWorldHeroShopAnyInAppMailCountListener(list);
        }
    }

    /// <summary>
    /// Slot 412 stores listeners for the SpeWorldTaken set held in slot 103.
    /// </summary>
    public WorldHeroShopAnySpeWorldTakenListenerComponent worldHeroShopAnySpeWorldTakenListener { get { return (WorldHeroShopAnySpeWorldTakenListenerComponent)GetComponent(412); } }
    public bool hasWorldHeroShopAnySpeWorldTakenListener { get { return HasComponent(412); } }

    public void AddWorldHeroShopAnySpeWorldTakenListener(System.Collections.Generic.List<IWorldHeroShopAnySpeWorldTakenListener> newValue) {
        var index = 412;
        var component = (WorldHeroShopAnySpeWorldTakenListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnySpeWorldTakenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnySpeWorldTakenListener(System.Collections.Generic.List<IWorldHeroShopAnySpeWorldTakenListener> newValue) {
        var index = 412;
        var component = (WorldHeroShopAnySpeWorldTakenListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnySpeWorldTakenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnySpeWorldTakenListener() {
        RemoveComponent(412);
    }

    /// <summary>
    /// Adds a SpeWorldTaken listener, reusing slot 412's list when present; the final call is
    /// always Replace, even for the first listener.
    /// </summary>
    public void AddWorldHeroShopAnySpeWorldTakenListener(IWorldHeroShopAnySpeWorldTakenListener value) {
        var list = hasWorldHeroShopAnySpeWorldTakenListener
            ? worldHeroShopAnySpeWorldTakenListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnySpeWorldTakenListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnySpeWorldTakenListener(list);
    }

    /// <summary>
    /// Removes a SpeWorldTaken listener. When the last one goes and the flag is true, slot 412 is
    /// cleared entirely.
    /// </summary>
    public void RemoveWorldHeroShopAnySpeWorldTakenListener(IWorldHeroShopAnySpeWorldTakenListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnySpeWorldTakenListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnySpeWorldTakenListener();
        } else {
            ReplaceWorldHeroShopAnySpeWorldTakenListener(list);
        }
    }

    /// <summary>
    /// Slot 413 stores listeners for the SpeWorldUnlock set held in slot 104.
    /// </summary>
    public WorldHeroShopAnySpeWorldUnlockListenerComponent worldHeroShopAnySpeWorldUnlockListener { get { return (WorldHeroShopAnySpeWorldUnlockListenerComponent)GetComponent(413); } }
    public bool hasWorldHeroShopAnySpeWorldUnlockListener { get { return HasComponent(413); } }

    public void AddWorldHeroShopAnySpeWorldUnlockListener(System.Collections.Generic.List<IWorldHeroShopAnySpeWorldUnlockListener> newValue) {
        var index = 413;
        var component = (WorldHeroShopAnySpeWorldUnlockListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnySpeWorldUnlockListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnySpeWorldUnlockListener(System.Collections.Generic.List<IWorldHeroShopAnySpeWorldUnlockListener> newValue) {
        var index = 413;
        var component = (WorldHeroShopAnySpeWorldUnlockListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnySpeWorldUnlockListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnySpeWorldUnlockListener() {
        RemoveComponent(413);
    }

    /// <summary>
    /// Adds a SpeWorldUnlock listener to slot 413, creating the list if the slot is empty.
    /// </summary>
    public void AddWorldHeroShopAnySpeWorldUnlockListener(IWorldHeroShopAnySpeWorldUnlockListener value) {
        var list = hasWorldHeroShopAnySpeWorldUnlockListener
            ? worldHeroShopAnySpeWorldUnlockListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnySpeWorldUnlockListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnySpeWorldUnlockListener(list);
    }

    /// <summary>
    /// Removes a SpeWorldUnlock listener from slot 413; an empty list is either removed or kept,
    /// depending on removeComponentWhenEmpty.
    /// </summary>
    public void RemoveWorldHeroShopAnySpeWorldUnlockListener(IWorldHeroShopAnySpeWorldUnlockListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnySpeWorldUnlockListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnySpeWorldUnlockListener();
        } else {
            ReplaceWorldHeroShopAnySpeWorldUnlockListener(list);
        }
    }

    /// <summary>
    /// Slot 414 holds VIP level listeners. Of the listener slots 407 to 415, only this one and 415
    /// have no data slot in the 98 to 104 range.
    /// </summary>
    public WorldHeroShopAnyVipLevelListenerComponent worldHeroShopAnyVipLevelListener { get { return (WorldHeroShopAnyVipLevelListenerComponent)GetComponent(414); } }
    public bool hasWorldHeroShopAnyVipLevelListener { get { return HasComponent(414); } }

    public void AddWorldHeroShopAnyVipLevelListener(System.Collections.Generic.List<IWorldHeroShopAnyVipLevelListener> newValue) {
        var index = 414;
        var component = (WorldHeroShopAnyVipLevelListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyVipLevelListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyVipLevelListener(System.Collections.Generic.List<IWorldHeroShopAnyVipLevelListener> newValue) {
        var index = 414;
        var component = (WorldHeroShopAnyVipLevelListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyVipLevelListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyVipLevelListener() {
        RemoveComponent(414);
    }

    /// <summary>
    /// Adds one VIP level listener, building a new list when slot 414 has none yet.
    /// </summary>
    public void AddWorldHeroShopAnyVipLevelListener(IWorldHeroShopAnyVipLevelListener value) {
        var list = hasWorldHeroShopAnyVipLevelListener
            ? worldHeroShopAnyVipLevelListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyVipLevelListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyVipLevelListener(list);
    }

    /// <summary>
    /// Removes one VIP level listener and, by default, clears slot 414 once the list is empty.
    /// </summary>
    public void RemoveWorldHeroShopAnyVipLevelListener(IWorldHeroShopAnyVipLevelListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyVipLevelListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyVipLevelListener();
        } else {
            ReplaceWorldHeroShopAnyVipLevelListener(list);
        }
    }

    /// <summary>
    /// Slot 415 holds VIP point listeners, the last slot in the 407 to 415 listener range.
    /// </summary>
    public WorldHeroShopAnyVipPointListenerComponent worldHeroShopAnyVipPointListener { get { return (WorldHeroShopAnyVipPointListenerComponent)GetComponent(415); } }
    public bool hasWorldHeroShopAnyVipPointListener { get { return HasComponent(415); } }

    public void AddWorldHeroShopAnyVipPointListener(System.Collections.Generic.List<IWorldHeroShopAnyVipPointListener> newValue) {
        var index = 415;
        var component = (WorldHeroShopAnyVipPointListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyVipPointListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopAnyVipPointListener(System.Collections.Generic.List<IWorldHeroShopAnyVipPointListener> newValue) {
        var index = 415;
        var component = (WorldHeroShopAnyVipPointListenerComponent)CreateComponent(index, typeof(WorldHeroShopAnyVipPointListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopAnyVipPointListener() {
        RemoveComponent(415);
    }

    /// <summary>
    /// Adds one VIP point listener; the list object in slot 415 is extended in place when it
    /// exists.
    /// </summary>
    public void AddWorldHeroShopAnyVipPointListener(IWorldHeroShopAnyVipPointListener value) {
        var list = hasWorldHeroShopAnyVipPointListener
            ? worldHeroShopAnyVipPointListener.value
            : new System.Collections.Generic.List<IWorldHeroShopAnyVipPointListener>();
        list.Add(value);
        ReplaceWorldHeroShopAnyVipPointListener(list);
    }

    /// <summary>
    /// Removes one VIP point listener. Example: a list of one listener, removed with the flag
    /// false, leaves slot 415 holding an empty list.
    /// </summary>
    public void RemoveWorldHeroShopAnyVipPointListener(IWorldHeroShopAnyVipPointListener value, bool removeComponentWhenEmpty = true) {
        var list = worldHeroShopAnyVipPointListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldHeroShopAnyVipPointListener();
        } else {
            ReplaceWorldHeroShopAnyVipPointListener(list);
        }
    }

    /// <summary>
    /// Reads the int component in slot 100; check hasWorldHeroShopInAppCent first if the slot may
    /// be empty.
    /// </summary>
    public World.Hero.Shop.InAppCentComponent worldHeroShopInAppCent { get { return (World.Hero.Shop.InAppCentComponent)GetComponent(100); } }
    public bool hasWorldHeroShopInAppCent { get { return HasComponent(100); } }

    /// <summary>
    /// Stores an int in slot 100. Unlike the HashSet components, the int is copied into the
    /// component, so later changes to the caller's variable have no effect on it.
    /// </summary>
    public void AddWorldHeroShopInAppCent(int newValue) {
        var index = 100;
        var component = (World.Hero.Shop.InAppCentComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppCentComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing the cent value always goes through a new component from CreateComponent, never by
    /// writing Value on the stored one.
    /// </summary>
    public void ReplaceWorldHeroShopInAppCent(int newValue) {
        var index = 100;
        var component = (World.Hero.Shop.InAppCentComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppCentComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopInAppCent() {
        RemoveComponent(100);
    }

    /// <summary>
    /// Slot 101 holds the InAppCount int, read through the same cast-from-GetComponent pattern.
    /// </summary>
    public World.Hero.Shop.InAppCountComponent worldHeroShopInAppCount { get { return (World.Hero.Shop.InAppCountComponent)GetComponent(101); } }
    public bool hasWorldHeroShopInAppCount { get { return HasComponent(101); } }

    /// <summary>
    /// Adds the count to slot 101. The value is stored as given, with no range check, so negative
    /// numbers pass through unchanged.
    /// </summary>
    public void AddWorldHeroShopInAppCount(int newValue) {
        var index = 101;
        var component = (World.Hero.Shop.InAppCountComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroShopInAppCount(int newValue) {
        var index = 101;
        var component = (World.Hero.Shop.InAppCountComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopInAppCount() {
        RemoveComponent(101);
    }

    /// <summary>
    /// Slot 102 holds the InAppMailCount int.
    /// </summary>
    public World.Hero.Shop.InAppMailCountComponent worldHeroShopInAppMailCount { get { return (World.Hero.Shop.InAppMailCountComponent)GetComponent(102); } }
    public bool hasWorldHeroShopInAppMailCount { get { return HasComponent(102); } }

    public void AddWorldHeroShopInAppMailCount(int newValue) {
        var index = 102;
        var component = (World.Hero.Shop.InAppMailCountComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppMailCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the mail count with a fresh component in slot 102, keeping the same
    /// create-fill-hand-over order as the other setters.
    /// </summary>
    public void ReplaceWorldHeroShopInAppMailCount(int newValue) {
        var index = 102;
        var component = (World.Hero.Shop.InAppMailCountComponent)CreateComponent(index, typeof(World.Hero.Shop.InAppMailCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopInAppMailCount() {
        RemoveComponent(102);
    }

    /// <summary>
    /// Slot 103 holds the SpeWorldTaken HashSet&lt;int&gt;; the getter returns the component, and
    /// its Value is the stored set itself.
    /// </summary>
    public World.Hero.Shop.SpeWorldTakenComponent worldHeroShopSpeWorldTaken { get { return (World.Hero.Shop.SpeWorldTakenComponent)GetComponent(103); } }
    public bool hasWorldHeroShopSpeWorldTaken { get { return HasComponent(103); } }

    /// <summary>
    /// Adds the SpeWorldTaken set by reference, so a set shared with another component or caller
    /// stays shared.
    /// </summary>
    public void AddWorldHeroShopSpeWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        var index = 103;
        var component = (World.Hero.Shop.SpeWorldTakenComponent)CreateComponent(index, typeof(World.Hero.Shop.SpeWorldTakenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces slot 103 with a new component around the given set. Passing the same set instance
    /// again still produces a new component object.
    /// </summary>
    public void ReplaceWorldHeroShopSpeWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        var index = 103;
        var component = (World.Hero.Shop.SpeWorldTakenComponent)CreateComponent(index, typeof(World.Hero.Shop.SpeWorldTakenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroShopSpeWorldTaken() {
        RemoveComponent(103);
    }

    /// <summary>
    /// Slot 104 holds the SpeWorldUnlock HashSet&lt;int&gt;, the highest of the data slots in this
    /// part of the class.
    /// </summary>
    public World.Hero.Shop.SpeWorldUnlockComponent worldHeroShopSpeWorldUnlock { get { return (World.Hero.Shop.SpeWorldUnlockComponent)GetComponent(104); } }
    public bool hasWorldHeroShopSpeWorldUnlock { get { return HasComponent(104); } }

    /// <summary>
    /// Adds the unlock set to slot 104, filling Value before AddComponent so the component is never
    /// added with its field unset.
    /// </summary>
    public void AddWorldHeroShopSpeWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        var index = 104;
        var component = (World.Hero.Shop.SpeWorldUnlockComponent)CreateComponent(index, typeof(World.Hero.Shop.SpeWorldUnlockComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacement for slot 104 follows the same order, setting Value before the component reaches
    /// ReplaceComponent.
    /// </summary>
    public void ReplaceWorldHeroShopSpeWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        var index = 104;
        var component = (World.Hero.Shop.SpeWorldUnlockComponent)CreateComponent(index, typeof(World.Hero.Shop.SpeWorldUnlockComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears slot 104 only; the matching listener slot 413 keeps its listeners until they are
    /// removed separately.
    /// </summary>
    public void RemoveWorldHeroShopSpeWorldUnlock() {
        RemoveComponent(104);
    }
}
