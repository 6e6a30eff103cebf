/*
 * Gives the partial WorldEntity typed access to a run of Entitas component slots. Slots 377 to 386
 * each hold a list of event listeners, and slots 52 to 55 hold a connection-time event, its event
 * ID string, an integer "today" value and a daily event. Every slot follows one shape: a getter
 * that casts GetComponent at a fixed index, a has-check, and Add, Replace and Remove methods that
 * get an instance from CreateComponent, set its value and hand it to the entity. Listener slots
 * also get single-listener Add and Remove helpers. These edit the stored list in place and then
 * publish it with Replace. The single-listener Remove reads the slot without a has-check, so that
 * slot must exist before it is called.
 */
using System.Collections.Generic;

public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
    //监听器们
    public void AddWorldEventMgrAnyDailyEventTodayListener(IWorldEventMgrAnyDailyEventTodayListener value)
    {
        // Reuses the stored list when the slot exists, so the same List instance grows in place.
        // Only the first Add on an empty slot makes a new list. Nothing filters duplicates, so
        // adding one listener twice leaves two entries.
        var listeners = this.hasWorldEventMgrAnyDailyEventTodayListener
            ? this.worldEventMgrAnyDailyEventTodayListener.value
            : new List<IWorldEventMgrAnyDailyEventTodayListener>();
        listeners.Add(value);
        // Replace is used rather than Add because the slot may or may not exist yet. Entitas
        // ReplaceComponent adds a missing component and otherwise swaps it and raises the entity's
        // replace event, so observers see the edited list either way.
        ReplaceWorldEventMgrAnyDailyEventTodayListener(listeners);
    }

    /// <summary>
    /// When removeComponentWhenEmpty is true (the default), an emptied list drops the whole slot.
    /// When it is false, the slot stays as a component holding an empty list, so the has-check
    /// keeps returning true.
    /// </summary>
    public void RemoveWorldEventMgrAnyDailyEventTodayListener(IWorldEventMgrAnyDailyEventTodayListener value, bool removeComponentWhenEmpty = true)
    {
        // This reads the component without checking it exists, so a caller must know the slot is
        // filled before removing a listener.
        var listeners = worldEventMgrAnyDailyEventTodayListener.value;
        // List.Remove deletes only the first matching entry and returns false when the listener is
        // absent. That result is ignored, so the component is still replaced or removed below even
        // if nothing changed.
        listeners.Remove(value);
        // Example: with listeners [a, b], removing a leaves Count 1 and the list is republished.
        // Removing b then leaves Count 0 and the component is removed. With the flag false, that
        // empty list is republished instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyDailyEventTodayListener();
        } else {
            ReplaceWorldEventMgrAnyDailyEventTodayListener(listeners);
        }
    }

    /// <summary>
    /// Index 377 is repeated as a literal in the has-check and in the Add, Replace and Remove
    /// methods. All of them must agree, or the cast here would read a component of another type.
    /// </summary>
    public WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent worldEventMgrAnyEventAchieveAsmtFinishedListener { get { return (WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent)GetComponent(377); } }

    public bool hasWorldEventMgrAnyEventAchieveAsmtFinishedListener
    {
        get { return this.HasComponent(377); }
    }

    /// <summary>
    /// Stores the caller's list reference as it is, not a copy, so later single-listener edits
    /// change that same list object. Entitas AddComponent throws if the slot is already filled, so
    /// use Replace when the slot's state is unknown.
    /// </summary>
    public void AddWorldEventMgrAnyEventAchieveAsmtFinishedListener(System.Collections.Generic.List<IWorldEventMgrAnyEventAchieveAsmtFinishedListener> newValue)
    {
        var index = 377;
        // CreateComponent may return a reused instance from the entity's component pool, so the
        // value field is always assigned before the component is attached.
        var component = (WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 377 is filled. It is also the route the single-listener helpers
    /// use to publish their edits.
    /// </summary>
    public void ReplaceWorldEventMgrAnyEventAchieveAsmtFinishedListener(System.Collections.Generic.List<IWorldEventMgrAnyEventAchieveAsmtFinishedListener> newValue)
    {
        var index = 377;
        var component = (WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when removing a component the entity lacks, so check
    /// hasWorldEventMgrAnyEventAchieveAsmtFinishedListener first.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventAchieveAsmtFinishedListener()
    {
        RemoveComponent(377);
    }

    public void AddWorldEventMgrAnyEventAchieveAsmtFinishedListener(IWorldEventMgrAnyEventAchieveAsmtFinishedListener value)
    {
        // The same reuse-or-create step as the daily-event-today helper. The first listener
        // creates the slot's list, and later ones append to it.
        var listeners = this.hasWorldEventMgrAnyEventAchieveAsmtFinishedListener
            ? this.worldEventMgrAnyEventAchieveAsmtFinishedListener.value
            : new List<IWorldEventMgrAnyEventAchieveAsmtFinishedListener>();
        listeners.Add(value);
        // Republishing the same list object still raises the replace event, which is the only
        // signal that a listener was added, since the list itself raises none.
        ReplaceWorldEventMgrAnyEventAchieveAsmtFinishedListener(listeners);
    }

    public void RemoveWorldEventMgrAnyEventAchieveAsmtFinishedListener(IWorldEventMgrAnyEventAchieveAsmtFinishedListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if slot 377 is empty, because the getter casts GetComponent without a has-check.
        var listeners = worldEventMgrAnyEventAchieveAsmtFinishedListener.value;
        listeners.Remove(value);
        // Example: removing a listener that was never added leaves Count unchanged, so a one-item
        // list is republished as it was.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyEventAchieveAsmtFinishedListener();
        } else {
            ReplaceWorldEventMgrAnyEventAchieveAsmtFinishedListener(listeners);
        }
    }

    /// <summary>
    /// Slot 378 holds the list for the AchieveAsmtID listener interface and follows the same index
    /// rules as slot 377.
    /// </summary>
    public WorldEventMgrAnyEventAchieveAsmtIDListenerComponent worldEventMgrAnyEventAchieveAsmtIDListener { get { return (WorldEventMgrAnyEventAchieveAsmtIDListenerComponent)GetComponent(378); } }

    public bool hasWorldEventMgrAnyEventAchieveAsmtIDListener
    {
        get { return this.HasComponent(378); }
    }

    /// <summary>
    /// Adds a new component wrapping the given list, and fails in Entitas if slot 378 already holds
    /// one.
    /// </summary>
    public void AddWorldEventMgrAnyEventAchieveAsmtIDListener(System.Collections.Generic.List<IWorldEventMgrAnyEventAchieveAsmtIDListener> newValue)
    {
        var index = 378;
        // The fresh or pooled instance is cast to the slot's own component type, so index and type
        // must match.
        var component = (WorldEventMgrAnyEventAchieveAsmtIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventAchieveAsmtIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a component carrying newValue, or adds it when slot 378 is empty.
    /// </summary>
    public void ReplaceWorldEventMgrAnyEventAchieveAsmtIDListener(System.Collections.Generic.List<IWorldEventMgrAnyEventAchieveAsmtIDListener> newValue)
    {
        var index = 378;
        var component = (WorldEventMgrAnyEventAchieveAsmtIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventAchieveAsmtIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears slot 378 entirely, dropping every listener in its list at once.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventAchieveAsmtIDListener()
    {
        RemoveComponent(378);
    }

    public void AddWorldEventMgrAnyEventAchieveAsmtIDListener(IWorldEventMgrAnyEventAchieveAsmtIDListener value)
    {
        // Uses the existing list when present, otherwise starts an empty one for the first
        // listener.
        var listeners = this.hasWorldEventMgrAnyEventAchieveAsmtIDListener
            ? this.worldEventMgrAnyEventAchieveAsmtIDListener.value
            : new List<IWorldEventMgrAnyEventAchieveAsmtIDListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyEventAchieveAsmtIDListener(listeners);
    }

    /// <summary>
    /// A listener that occurs twice needs two calls, because each call removes one entry.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventAchieveAsmtIDListener(IWorldEventMgrAnyEventAchieveAsmtIDListener value, bool removeComponentWhenEmpty = true)
    {
        // Requires slot 378 to be filled.
        var listeners = worldEventMgrAnyEventAchieveAsmtIDListener.value;
        listeners.Remove(value);
        // Only a list emptied while the flag is true removes the slot. Any other outcome goes
        // through Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyEventAchieveAsmtIDListener();
        } else {
            ReplaceWorldEventMgrAnyEventAchieveAsmtIDListener(listeners);
        }
    }

    /// <summary>
    /// Slot 379 holds listeners typed IWorldEventMgrAnyEventBoardEventIDListener.
    /// </summary>
    public WorldEventMgrAnyEventBoardEventIDListenerComponent worldEventMgrAnyEventBoardEventIDListener { get { return (WorldEventMgrAnyEventBoardEventIDListenerComponent)GetComponent(379); } }

    public bool hasWorldEventMgrAnyEventBoardEventIDListener
    {
        get { return this.HasComponent(379); }
    }

    /// <summary>
    /// A null newValue is stored as it is, which would make a later single-listener Add fail when
    /// it appends to the list.
    /// </summary>
    public void AddWorldEventMgrAnyEventBoardEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardEventIDListener> newValue)
    {
        var index = 379;
        var component = (WorldEventMgrAnyEventBoardEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardEventIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace accepts the slot in either state, unlike Add.
    /// </summary>
    public void ReplaceWorldEventMgrAnyEventBoardEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardEventIDListener> newValue)
    {
        var index = 379;
        var component = (WorldEventMgrAnyEventBoardEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardEventIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if slot 379 is already empty.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardEventIDListener()
    {
        RemoveComponent(379);
    }

    public void AddWorldEventMgrAnyEventBoardEventIDListener(IWorldEventMgrAnyEventBoardEventIDListener value)
    {
        // The conditional decides between extending the current list and creating the first one.
        var listeners = this.hasWorldEventMgrAnyEventBoardEventIDListener
            ? this.worldEventMgrAnyEventBoardEventIDListener.value
            : new List<IWorldEventMgrAnyEventBoardEventIDListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyEventBoardEventIDListener(listeners);
    }

    /// <summary>
    /// Removes one listener from slot 379 and publishes the result, dropping the slot if it becomes
    /// empty and the flag allows.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardEventIDListener(IWorldEventMgrAnyEventBoardEventIDListener value, bool removeComponentWhenEmpty = true)
    {
        // No has-check here, unlike the Add helper above.
        var listeners = worldEventMgrAnyEventBoardEventIDListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyEventBoardEventIDListener();
        } else {
            ReplaceWorldEventMgrAnyEventBoardEventIDListener(listeners);
        }
    }

    /// <summary>
    /// Slot 380 holds listeners typed IWorldEventMgrAnyEventBoardListener.
    /// </summary>
    public WorldEventMgrAnyEventBoardListenerComponent worldEventMgrAnyEventBoardListener { get { return (WorldEventMgrAnyEventBoardListenerComponent)GetComponent(380); } }

    public bool hasWorldEventMgrAnyEventBoardListener
    {
        get { return this.HasComponent(380); }
    }

    /// <summary>
    /// Attaches the list given, with no copy and no null check.
    /// </summary>
    public void AddWorldEventMgrAnyEventBoardListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardListener> newValue)
    {
        var index = 380;
        var component = (WorldEventMgrAnyEventBoardListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rebuilds the component around newValue and replaces any existing one in slot 380.
    /// </summary>
    public void ReplaceWorldEventMgrAnyEventBoardListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardListener> newValue)
    {
        var index = 380;
        var component = (WorldEventMgrAnyEventBoardListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 380 with all its listeners.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardListener()
    {
        RemoveComponent(380);
    }

    public void AddWorldEventMgrAnyEventBoardListener(IWorldEventMgrAnyEventBoardListener value)
    {
        // Appends to the existing list when slot 380 is present, otherwise starts a new list.
        var listeners = this.hasWorldEventMgrAnyEventBoardListener
            ? this.worldEventMgrAnyEventBoardListener.value
            : new List<IWorldEventMgrAnyEventBoardListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyEventBoardListener(listeners);
    }

    /// <summary>
    /// Example: with [x, x], removing x leaves [x], so the slot stays and is republished.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardListener(IWorldEventMgrAnyEventBoardListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = worldEventMgrAnyEventBoardListener.value;
        listeners.Remove(value);
        // With removeComponentWhenEmpty false, an emptied list is kept and republished.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyEventBoardListener();
        } else {
            ReplaceWorldEventMgrAnyEventBoardListener(listeners);
        }
    }

    /// <summary>
    /// Slot 381 holds the board-today listener list.
    /// </summary>
    public WorldEventMgrAnyEventBoardTodayListenerComponent worldEventMgrAnyEventBoardTodayListener { get { return (WorldEventMgrAnyEventBoardTodayListenerComponent)GetComponent(381); } }

    public bool hasWorldEventMgrAnyEventBoardTodayListener
    {
        get { return this.HasComponent(381); }
    }

    /// <summary>
    /// Adds slot 381, and fails if it is already present.
    /// </summary>
    public void AddWorldEventMgrAnyEventBoardTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardTodayListener> newValue)
    {
        var index = 381;
        var component = (WorldEventMgrAnyEventBoardTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardTodayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces slot 381, or adds it when missing.
    /// </summary>
    public void ReplaceWorldEventMgrAnyEventBoardTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyEventBoardTodayListener> newValue)
    {
        var index = 381;
        var component = (WorldEventMgrAnyEventBoardTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyEventBoardTodayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if slot 381 is absent.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardTodayListener()
    {
        RemoveComponent(381);
    }

    public void AddWorldEventMgrAnyEventBoardTodayListener(IWorldEventMgrAnyEventBoardTodayListener value)
    {
        // The first listener creates the list and later listeners reuse it.
        var listeners = this.hasWorldEventMgrAnyEventBoardTodayListener
            ? this.worldEventMgrAnyEventBoardTodayListener.value
            : new List<IWorldEventMgrAnyEventBoardTodayListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyEventBoardTodayListener(listeners);
    }

    /// <summary>
    /// Reads slot 381 directly, so it must exist.
    /// </summary>
    public void RemoveWorldEventMgrAnyEventBoardTodayListener(IWorldEventMgrAnyEventBoardTodayListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = worldEventMgrAnyEventBoardTodayListener.value;
        listeners.Remove(value);
        // An empty list plus a true flag removes the slot. Otherwise the list is republished.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyEventBoardTodayListener();
        } else {
            ReplaceWorldEventMgrAnyEventBoardTodayListener(listeners);
        }
    }

    /// <summary>
    /// Slot 382 holds listeners typed IWorldEventMgrAnyIAREventEventIDListener.
    /// </summary>
    public WorldEventMgrAnyIAREventEventIDListenerComponent worldEventMgrAnyIAREventEventIDListener { get { return (WorldEventMgrAnyIAREventEventIDListenerComponent)GetComponent(382); } }

    public bool hasWorldEventMgrAnyIAREventEventIDListener
    {
        get { return this.HasComponent(382); }
    }

    /// <summary>
    /// Wraps the caller's list in a new component for slot 382.
    /// </summary>
    public void AddWorldEventMgrAnyIAREventEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventEventIDListener> newValue)
    {
        var index = 382;
        var component = (WorldEventMgrAnyIAREventEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventEventIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Republishes slot 382 with newValue, raising the replace event when it was already filled.
    /// </summary>
    public void ReplaceWorldEventMgrAnyIAREventEventIDListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventEventIDListener> newValue)
    {
        var index = 382;
        var component = (WorldEventMgrAnyIAREventEventIDListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventEventIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops slot 382 and every listener it holds.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventEventIDListener()
    {
        RemoveComponent(382);
    }

    public void AddWorldEventMgrAnyIAREventEventIDListener(IWorldEventMgrAnyIAREventEventIDListener value)
    {
        // Grows the existing list or starts a new one.
        var listeners = this.hasWorldEventMgrAnyIAREventEventIDListener
            ? this.worldEventMgrAnyIAREventEventIDListener.value
            : new List<IWorldEventMgrAnyIAREventEventIDListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyIAREventEventIDListener(listeners);
    }

    /// <summary>
    /// Removes one listener from slot 382, with the same empty-list rule as the other slots.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventEventIDListener(IWorldEventMgrAnyIAREventEventIDListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if slot 382 is empty.
        var listeners = worldEventMgrAnyIAREventEventIDListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyIAREventEventIDListener();
        } else {
            ReplaceWorldEventMgrAnyIAREventEventIDListener(listeners);
        }
    }

    /// <summary>
    /// Slot 383 holds the IAR event listener list.
    /// </summary>
    public WorldEventMgrAnyIAREventListenerComponent worldEventMgrAnyIAREventListener { get { return (WorldEventMgrAnyIAREventListenerComponent)GetComponent(383); } }

    public bool hasWorldEventMgrAnyIAREventListener
    {
        get { return this.HasComponent(383); }
    }

    /// <summary>
    /// Adds slot 383, and fails if it already exists.
    /// </summary>
    public void AddWorldEventMgrAnyIAREventListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventListener> newValue)
    {
        var index = 383;
        var component = (WorldEventMgrAnyIAREventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on slot 383 whether it is empty or filled.
    /// </summary>
    public void ReplaceWorldEventMgrAnyIAREventListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventListener> newValue)
    {
        var index = 383;
        var component = (WorldEventMgrAnyIAREventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 383 outright.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventListener()
    {
        RemoveComponent(383);
    }

    public void AddWorldEventMgrAnyIAREventListener(IWorldEventMgrAnyIAREventListener value)
    {
        // The same reuse-or-create step, for slot 383.
        var listeners = this.hasWorldEventMgrAnyIAREventListener
            ? this.worldEventMgrAnyIAREventListener.value
            : new List<IWorldEventMgrAnyIAREventListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyIAREventListener(listeners);
    }

    /// <summary>
    /// Example: removing the only listener with the default flag leaves slot 383 absent, so the
    /// has-check turns false.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventListener(IWorldEventMgrAnyIAREventListener value, bool removeComponentWhenEmpty = true)
    {
        // Requires slot 383 to be present.
        var listeners = worldEventMgrAnyIAREventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyIAREventListener();
        } else {
            ReplaceWorldEventMgrAnyIAREventListener(listeners);
        }
    }

    /// <summary>
    /// Slot 384 holds the IAR-event-today listener list.
    /// </summary>
    public WorldEventMgrAnyIAREventTodayListenerComponent worldEventMgrAnyIAREventTodayListener { get { return (WorldEventMgrAnyIAREventTodayListenerComponent)GetComponent(384); } }

    public bool hasWorldEventMgrAnyIAREventTodayListener
    {
        get { return this.HasComponent(384); }
    }

    /// <summary>
    /// Adds a component wrapping newValue at slot 384.
    /// </summary>
    public void AddWorldEventMgrAnyIAREventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventTodayListener> newValue)
    {
        var index = 384;
        var component = (WorldEventMgrAnyIAREventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventTodayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 384.
    /// </summary>
    public void ReplaceWorldEventMgrAnyIAREventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyIAREventTodayListener> newValue)
    {
        var index = 384;
        var component = (WorldEventMgrAnyIAREventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyIAREventTodayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if slot 384 is absent.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventTodayListener()
    {
        RemoveComponent(384);
    }

    public void AddWorldEventMgrAnyIAREventTodayListener(IWorldEventMgrAnyIAREventTodayListener value)
    {
        // Appends to the stored list or starts one.
        var listeners = this.hasWorldEventMgrAnyIAREventTodayListener
            ? this.worldEventMgrAnyIAREventTodayListener.value
            : new List<IWorldEventMgrAnyIAREventTodayListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyIAREventTodayListener(listeners);
    }

    /// <summary>
    /// Removes one entry from slot 384's list and republishes it, or drops the slot when it is
    /// empty.
    /// </summary>
    public void RemoveWorldEventMgrAnyIAREventTodayListener(IWorldEventMgrAnyIAREventTodayListener value, bool removeComponentWhenEmpty = true)
    {
        // No has-check here, so slot 384 must be filled.
        var listeners = worldEventMgrAnyIAREventTodayListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyIAREventTodayListener();
        } else {
            ReplaceWorldEventMgrAnyIAREventTodayListener(listeners);
        }
    }

    /// <summary>
    /// Slot 385 holds the login event listener list.
    /// </summary>
    public WorldEventMgrAnyLoginEventListenerComponent worldEventMgrAnyLoginEventListener { get { return (WorldEventMgrAnyLoginEventListenerComponent)GetComponent(385); } }

    public bool hasWorldEventMgrAnyLoginEventListener
    {
        get { return this.HasComponent(385); }
    }

    /// <summary>
    /// Adds slot 385 with the given list.
    /// </summary>
    public void AddWorldEventMgrAnyLoginEventListener(System.Collections.Generic.List<IWorldEventMgrAnyLoginEventListener> newValue)
    {
        var index = 385;
        var component = (WorldEventMgrAnyLoginEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyLoginEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 385.
    /// </summary>
    public void ReplaceWorldEventMgrAnyLoginEventListener(System.Collections.Generic.List<IWorldEventMgrAnyLoginEventListener> newValue)
    {
        var index = 385;
        var component = (WorldEventMgrAnyLoginEventListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyLoginEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 385 entirely.
    /// </summary>
    public void RemoveWorldEventMgrAnyLoginEventListener()
    {
        RemoveComponent(385);
    }

    public void AddWorldEventMgrAnyLoginEventListener(IWorldEventMgrAnyLoginEventListener value)
    {
        // Grows the existing list or creates the first one.
        var listeners = this.hasWorldEventMgrAnyLoginEventListener
            ? this.worldEventMgrAnyLoginEventListener.value
            : new List<IWorldEventMgrAnyLoginEventListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyLoginEventListener(listeners);
    }

    /// <summary>
    /// Removes one login-event listener and applies the same empty-list rule as the other slots.
    /// </summary>
    public void RemoveWorldEventMgrAnyLoginEventListener(IWorldEventMgrAnyLoginEventListener value, bool removeComponentWhenEmpty = true)
    {
        // Requires slot 385 to be present.
        var listeners = worldEventMgrAnyLoginEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyLoginEventListener();
        } else {
            ReplaceWorldEventMgrAnyLoginEventListener(listeners);
        }
    }

    /// <summary>
    /// Slot 386 holds the login-event-today listener list, the last listener slot in this run.
    /// </summary>
    public WorldEventMgrAnyLoginEventTodayListenerComponent worldEventMgrAnyLoginEventTodayListener { get { return (WorldEventMgrAnyLoginEventTodayListenerComponent)GetComponent(386); } }

    public bool hasWorldEventMgrAnyLoginEventTodayListener
    {
        get { return this.HasComponent(386); }
    }

    /// <summary>
    /// Adds slot 386, and fails if it is already filled.
    /// </summary>
    public void AddWorldEventMgrAnyLoginEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyLoginEventTodayListener> newValue)
    {
        var index = 386;
        var component = (WorldEventMgrAnyLoginEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyLoginEventTodayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 386.
    /// </summary>
    public void ReplaceWorldEventMgrAnyLoginEventTodayListener(System.Collections.Generic.List<IWorldEventMgrAnyLoginEventTodayListener> newValue)
    {
        var index = 386;
        var component = (WorldEventMgrAnyLoginEventTodayListenerComponent)CreateComponent(index, typeof(WorldEventMgrAnyLoginEventTodayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if slot 386 is absent.
    /// </summary>
    public void RemoveWorldEventMgrAnyLoginEventTodayListener()
    {
        RemoveComponent(386);
    }

    public void AddWorldEventMgrAnyLoginEventTodayListener(IWorldEventMgrAnyLoginEventTodayListener value)
    {
        // Reuses or creates the list for slot 386.
        var listeners = this.hasWorldEventMgrAnyLoginEventTodayListener
            ? this.worldEventMgrAnyLoginEventTodayListener.value
            : new List<IWorldEventMgrAnyLoginEventTodayListener>();
        listeners.Add(value);
        ReplaceWorldEventMgrAnyLoginEventTodayListener(listeners);
    }

    /// <summary>
    /// Removes one entry from slot 386, keeping an empty list only when the flag is false.
    /// </summary>
    public void RemoveWorldEventMgrAnyLoginEventTodayListener(IWorldEventMgrAnyLoginEventTodayListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if slot 386 is empty.
        var listeners = worldEventMgrAnyLoginEventTodayListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldEventMgrAnyLoginEventTodayListener();
        } else {
            ReplaceWorldEventMgrAnyLoginEventTodayListener(listeners);
        }
    }

    /// <summary>
    /// Slot 52 holds a single FF.Res.EventMgr.ConnTimeEvent rather than a listener list. These
    /// value components use a capitalised Value field, unlike the lowercase value of the listener
    /// components.
    /// </summary>
    public World.EventMgr.ConnTimeEventComponent worldEventMgrConnTimeEvent { get { return (World.EventMgr.ConnTimeEventComponent)GetComponent(52); } }

    public bool hasWorldEventMgrConnTimeEvent
    {
        get { return this.HasComponent(52); }
    }

    /// <summary>
    /// Adds slot 52 with the given event, and fails in Entitas if the slot is already filled.
    /// </summary>
    public void AddWorldEventMgrConnTimeEvent(FF.Res.EventMgr.ConnTimeEvent newValue)
    {
        var index = 52;
        var component = (World.EventMgr.ConnTimeEventComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventComponent));
        // Whatever the caller passes, including null, is stored unchecked.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 52, raising the replace event when it was filled.
    /// </summary>
    public void ReplaceWorldEventMgrConnTimeEvent(FF.Res.EventMgr.ConnTimeEvent newValue)
    {
        var index = 52;
        var component = (World.EventMgr.ConnTimeEventComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops slot 52. Slots 53 and 54 are separate components and are not removed with it.
    /// </summary>
    public void RemoveWorldEventMgrConnTimeEvent()
    {
        RemoveComponent(52);
    }

    /// <summary>
    /// Slot 53 holds a string and is managed apart from the event in slot 52, so the two can differ
    /// or be set one without the other.
    /// </summary>
    public World.EventMgr.ConnTimeEventEventIDComponent worldEventMgrConnTimeEventEventID { get { return (World.EventMgr.ConnTimeEventEventIDComponent)GetComponent(53); } }

    public bool hasWorldEventMgrConnTimeEventEventID
    {
        get { return this.HasComponent(53); }
    }

    /// <summary>
    /// Adds slot 53 with the given string, which is stored without any check.
    /// </summary>
    public void AddWorldEventMgrConnTimeEventEventID(string newValue)
    {
        var index = 53;
        var component = (World.EventMgr.ConnTimeEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventEventIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 53.
    /// </summary>
    public void ReplaceWorldEventMgrConnTimeEventEventID(string newValue)
    {
        var index = 53;
        var component = (World.EventMgr.ConnTimeEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventEventIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 53, and throws in Entitas if it is absent.
    /// </summary>
    public void RemoveWorldEventMgrConnTimeEventEventID()
    {
        RemoveComponent(53);
    }

    /// <summary>
    /// Slot 54 holds a plain int, so an absent slot is told apart from a zero value only by the
    /// has-check.
    /// </summary>
    public World.EventMgr.ConnTimeEventTodayComponent worldEventMgrConnTimeEventToday { get { return (World.EventMgr.ConnTimeEventTodayComponent)GetComponent(54); } }

    public bool hasWorldEventMgrConnTimeEventToday
    {
        get { return this.HasComponent(54); }
    }

    /// <summary>
    /// Adds slot 54 with newValue.
    /// </summary>
    public void AddWorldEventMgrConnTimeEventToday(int newValue)
    {
        var index = 54;
        var component = (World.EventMgr.ConnTimeEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventTodayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds slot 54.
    /// </summary>
    public void ReplaceWorldEventMgrConnTimeEventToday(int newValue)
    {
        var index = 54;
        var component = (World.EventMgr.ConnTimeEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.ConnTimeEventTodayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 54, and throws in Entitas if it is absent.
    /// </summary>
    public void RemoveWorldEventMgrConnTimeEventToday()
    {
        RemoveComponent(54);
    }

    /// <summary>
    /// Slot 55 holds the daily event component and is read by a cast of GetComponent at index 55.
    /// </summary>
    public World.EventMgr.DailyEventComponent worldEventMgrDailyEvent { get { return (World.EventMgr.DailyEventComponent)GetComponent(55); } }

    /// <summary>
    /// Reports whether slot 55 is filled. Check it before reading the getter above.
    /// </summary>
    public bool hasWorldEventMgrDailyEvent
    {
        get { return this.HasComponent(55); }
    }
}
