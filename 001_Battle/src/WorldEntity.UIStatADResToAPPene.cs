/*
 * Gives WorldEntity typed get, has, add, replace and remove members for a block of UI stat values
 * and for the listener lists tied to them, each bound to a fixed component index. Stat components
 * sit at indices 249 to 257 and each hold one ObscuredFloat. Listener components sit at 469 to 478
 * and each hold a List of the matching listener interface. Every setter gets an instance from
 * CreateComponent, fills its field, then attaches it with AddComponent or ReplaceComponent so the
 * Entitas entity raises its add or replace event. The single-listener helpers change the stored
 * list in place and push it back through Replace, and by default they drop the component once the
 * last listener is gone.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using World.UIStat;

public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Attaches the ADPene listener component at index 469 and stores the caller's list reference
    /// as is, without copying it. Entitas AddComponent throws when the index is already attached,
    /// so use the Replace form when the component may already exist.
    /// </summary>
    public void AddWorldUIStatADPeneListener(List<IWorldUIStatADPeneListener> newValue) {
        // 469 must match the index the context assigns to WorldUIStatADPeneListenerComponent. The
        // same literal is repeated in every member for this component, so all of them must change
        // together.
        var index = 469;
        // CreateComponent can hand back a previously used instance for this index, so value is
        // always assigned before the component is attached.
        var component = (WorldUIStatADPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatADPeneListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if absent or swaps in a new component object if present, which avoids the
    /// duplicate-add error. The single-listener helpers below route through here, so every listener
    /// change raises a replace event.
    /// </summary>
    public void ReplaceWorldUIStatADPeneListener(List<IWorldUIStatADPeneListener> newValue) {
        var index = 469;
        var component = (WorldUIStatADPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatADPeneListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches index 469 completely. Entitas RemoveComponent throws if the component is not
    /// attached.
    /// </summary>
    public void RemoveWorldUIStatADPeneListener() {
        RemoveComponent(469);
    }

    /// <summary>
    /// Appends one listener and creates a new list on first use. Duplicates are not filtered:
    /// adding the same listener twice stores it twice, and it then takes two removals to clear it.
    /// </summary>
    public void AddWorldUIStatADPeneListener(IWorldUIStatADPeneListener value) {
        // When the component exists, its list object is reused and changed in place, so any other
        // holder of that reference sees the new entry at once.
        var listeners = hasWorldUIStatADPeneListener ? worldUIStatADPeneListener.value : new List<IWorldUIStatADPeneListener>();
        listeners.Add(value);
        // Replace serves both branches. On the first listener it adds the component, and
        // afterwards it wraps the same list in a new component. Because old and new components
        // share one list, a handler that compares previous and new values finds the same list, and
        // only the contents tell the change.
        ReplaceWorldUIStatADPeneListener(listeners);
    }

    /// <summary>
    /// Removes one occurrence of value. The listener component must already be attached, because
    /// its list is read without a has check. If value is not in the list, List.Remove changes
    /// nothing, yet the component is still replaced, or removed if the list was already empty.
    /// </summary>
    public void RemoveWorldUIStatADPeneListener(IWorldUIStatADPeneListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADPeneListener.value;
        listeners.Remove(value);
        // Example: with [a, b], removing a leaves [b] and the component is replaced. Removing b
        // next leaves an empty list, so the component is removed. With removeComponentWhenEmpty
        // set to false, an empty list stays attached instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADPeneListener();
        } else {
            ReplaceWorldUIStatADPeneListener(listeners);
        }
    }

    /// <summary>
    /// Casts whatever sits at index 249 to ADResComponent, so that index must only ever hold this
    /// type. Check hasWorldUIStatADRes first when the stat may be unset.
    /// </summary>
    public ADResComponent worldUIStatADRes { get { return (ADResComponent)GetComponent(249); } }
    public bool hasWorldUIStatADRes { get { return HasComponent(249); } }

    /// <summary>
    /// Stores the ADRes stat as an ObscuredFloat from the CodeStage anti-cheat library, which keeps
    /// the number encoded in memory rather than as a plain float. Fails if index 249 is already
    /// attached.
    /// </summary>
    public void AddWorldUIStatADRes(ObscuredFloat newValue) {
        var index = 249;
        var component = (ADResComponent)CreateComponent(index, typeof(ADResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to update a stat that may already be set. It writes only the value component at
    /// 249; the ADRes listener list at 470 is separate and is not read or changed here.
    /// </summary>
    public void ReplaceWorldUIStatADRes(ObscuredFloat newValue) {
        var index = 249;
        var component = (ADResComponent)CreateComponent(index, typeof(ADResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if ADRes is not attached.
    /// </summary>
    public void RemoveWorldUIStatADRes() {
        RemoveComponent(249);
    }

    /// <summary>
    /// ADRes listener list at index 470. Listener indices are not a fixed offset from their stat:
    /// ADRes pairs 249 with 470 (offset 221), but AP pairs 251 with 477 (offset 226).
    /// </summary>
    public WorldUIStatADResListenerComponent worldUIStatADResListener { get { return (WorldUIStatADResListenerComponent)GetComponent(470); } }
    public bool hasWorldUIStatADResListener { get { return HasComponent(470); } }

    /// <summary>
    /// Same rules as the ADPene list add above: it fails if 470 is already attached and keeps the
    /// caller's list reference.
    /// </summary>
    public void AddWorldUIStatADResListener(List<IWorldUIStatADResListener> newValue) {
        var index = 470;
        var component = (WorldUIStatADResListenerComponent)CreateComponent(index, typeof(WorldUIStatADResListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A fresh component object is created on each call even when newValue is the list already
    /// stored.
    /// </summary>
    public void ReplaceWorldUIStatADResListener(List<IWorldUIStatADResListener> newValue) {
        var index = 470;
        var component = (WorldUIStatADResListenerComponent)CreateComponent(index, typeof(WorldUIStatADResListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADResListener() {
        RemoveComponent(470);
    }

    /// <summary>
    /// Adding the first listener creates index 470, and later adds reuse that list. The same
    /// listener can be stored more than once.
    /// </summary>
    public void AddWorldUIStatADResListener(IWorldUIStatADResListener value) {
        var listeners = hasWorldUIStatADResListener ? worldUIStatADResListener.value : new List<IWorldUIStatADResListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADResListener(listeners);
    }

    /// <summary>
    /// Reads worldUIStatADResListener without a has check, so calling this before any listener was
    /// added to 470 fails in GetComponent.
    /// </summary>
    public void RemoveWorldUIStatADResListener(IWorldUIStatADResListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADResListener.value;
        listeners.Remove(value);
        // Both conditions are needed: when the flag is false, an emptied list still goes through
        // Replace and remains attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADResListener();
        } else {
            ReplaceWorldUIStatADResListener(listeners);
        }
    }

    /// <summary>
    /// APAmp stat at index 250, paired with listeners at 471.
    /// </summary>
    public APAmpComponent worldUIStatAPAmp { get { return (APAmpComponent)GetComponent(250); } }
    public bool hasWorldUIStatAPAmp { get { return HasComponent(250); } }

    /// <summary>
    /// Fails if APAmp is already set; ReplaceWorldUIStatAPAmp handles both cases.
    /// </summary>
    public void AddWorldUIStatAPAmp(ObscuredFloat newValue) {
        var index = 250;
        var component = (APAmpComponent)CreateComponent(index, typeof(APAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The value is assigned to a newly obtained component, never to the one currently attached at
    /// 250.
    /// </summary>
    public void ReplaceWorldUIStatAPAmp(ObscuredFloat newValue) {
        var index = 250;
        var component = (APAmpComponent)CreateComponent(index, typeof(APAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPAmp() {
        RemoveComponent(250);
    }

    /// <summary>
    /// APAmp listener list at 471. The getter returns the component, and its value field holds the
    /// list.
    /// </summary>
    public WorldUIStatAPAmpListenerComponent worldUIStatAPAmpListener { get { return (WorldUIStatAPAmpListenerComponent)GetComponent(471); } }
    public bool hasWorldUIStatAPAmpListener { get { return HasComponent(471); } }

    public void AddWorldUIStatAPAmpListener(List<IWorldUIStatAPAmpListener> newValue) {
        var index = 471;
        var component = (WorldUIStatAPAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatAPAmpListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPAmpListener(List<IWorldUIStatAPAmpListener> newValue) {
        var index = 471;
        var component = (WorldUIStatAPAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatAPAmpListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPAmpListener() {
        RemoveComponent(471);
    }

    /// <summary>
    /// Changes the stored list in place before replacing. Code iterating over that list when this
    /// runs will see it change under it.
    /// </summary>
    public void AddWorldUIStatAPAmpListener(IWorldUIStatAPAmpListener value) {
        var listeners = hasWorldUIStatAPAmpListener ? worldUIStatAPAmpListener.value : new List<IWorldUIStatAPAmpListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPAmpListener(listeners);
    }

    /// <summary>
    /// Removing a listener that is not present still triggers a replace event for index 471.
    /// </summary>
    public void RemoveWorldUIStatAPAmpListener(IWorldUIStatAPAmpListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPAmpListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPAmpListener();
        } else {
            ReplaceWorldUIStatAPAmpListener(listeners);
        }
    }

    /// <summary>
    /// AP stat at index 251. Its listener list is at 477, listed after APIgnoreDef, not beside this
    /// stat.
    /// </summary>
    public APComponent worldUIStatAP { get { return (APComponent)GetComponent(251); } }
    public bool hasWorldUIStatAP { get { return HasComponent(251); } }

    /// <summary>
    /// Stores the AP value encoded as an ObscuredFloat. Fails if 251 is already attached.
    /// </summary>
    public void AddWorldUIStatAP(ObscuredFloat newValue) {
        var index = 251;
        var component = (APComponent)CreateComponent(index, typeof(APComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-replace for index 251; no listener list is touched.
    /// </summary>
    public void ReplaceWorldUIStatAP(ObscuredFloat newValue) {
        var index = 251;
        var component = (APComponent)CreateComponent(index, typeof(APComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAP() {
        RemoveComponent(251);
    }

    /// <summary>
    /// APDef stat at index 252, with listeners at 472.
    /// </summary>
    public APDefComponent worldUIStatAPDef { get { return (APDefComponent)GetComponent(252); } }
    public bool hasWorldUIStatAPDef { get { return HasComponent(252); } }

    /// <summary>
    /// Fails on a second add to 252; use the Replace form for updates.
    /// </summary>
    public void AddWorldUIStatAPDef(ObscuredFloat newValue) {
        var index = 252;
        var component = (APDefComponent)CreateComponent(index, typeof(APDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDef(ObscuredFloat newValue) {
        var index = 252;
        var component = (APDefComponent)CreateComponent(index, typeof(APDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDef() {
        RemoveComponent(252);
    }

    /// <summary>
    /// APDef listener list at 472. The cast assumes only WorldUIStatAPDefListenerComponent is ever
    /// stored there.
    /// </summary>
    public WorldUIStatAPDefListenerComponent worldUIStatAPDefListener { get { return (WorldUIStatAPDefListenerComponent)GetComponent(472); } }
    public bool hasWorldUIStatAPDefListener { get { return HasComponent(472); } }

    public void AddWorldUIStatAPDefListener(List<IWorldUIStatAPDefListener> newValue) {
        var index = 472;
        var component = (WorldUIStatAPDefListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDefListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDefListener(List<IWorldUIStatAPDefListener> newValue) {
        var index = 472;
        var component = (WorldUIStatAPDefListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDefListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDefListener() {
        RemoveComponent(472);
    }

    /// <summary>
    /// The first call creates the list and the component together; later calls append to the same
    /// list.
    /// </summary>
    public void AddWorldUIStatAPDefListener(IWorldUIStatAPDefListener value) {
        var listeners = hasWorldUIStatAPDefListener ? worldUIStatAPDefListener.value : new List<IWorldUIStatAPDefListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPDefListener(listeners);
    }

    /// <summary>
    /// Needs index 472 attached. Removes only the first match if the listener was added twice.
    /// </summary>
    public void RemoveWorldUIStatAPDefListener(IWorldUIStatAPDefListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPDefListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPDefListener();
        } else {
            ReplaceWorldUIStatAPDefListener(listeners);
        }
    }

    /// <summary>
    /// APDmgReduce stat at index 253, with listeners at 473.
    /// </summary>
    public APDmgReduceComponent worldUIStatAPDmgReduce { get { return (APDmgReduceComponent)GetComponent(253); } }
    public bool hasWorldUIStatAPDmgReduce { get { return HasComponent(253); } }

    /// <summary>
    /// Fails if 253 is already set.
    /// </summary>
    public void AddWorldUIStatAPDmgReduce(ObscuredFloat newValue) {
        var index = 253;
        var component = (APDmgReduceComponent)CreateComponent(index, typeof(APDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDmgReduce(ObscuredFloat newValue) {
        var index = 253;
        var component = (APDmgReduceComponent)CreateComponent(index, typeof(APDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDmgReduce() {
        RemoveComponent(253);
    }

    /// <summary>
    /// APDmgReduce listener list at 473.
    /// </summary>
    public WorldUIStatAPDmgReduceListenerComponent worldUIStatAPDmgReduceListener { get { return (WorldUIStatAPDmgReduceListenerComponent)GetComponent(473); } }
    public bool hasWorldUIStatAPDmgReduceListener { get { return HasComponent(473); } }

    public void AddWorldUIStatAPDmgReduceListener(List<IWorldUIStatAPDmgReduceListener> newValue) {
        var index = 473;
        var component = (WorldUIStatAPDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDmgReduceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDmgReduceListener(List<IWorldUIStatAPDmgReduceListener> newValue) {
        var index = 473;
        var component = (WorldUIStatAPDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDmgReduceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDmgReduceListener() {
        RemoveComponent(473);
    }

    /// <summary>
    /// Appends to the existing list or to a new one, then replaces so index 473 is attached either
    /// way.
    /// </summary>
    public void AddWorldUIStatAPDmgReduceListener(IWorldUIStatAPDmgReduceListener value) {
        var listeners = hasWorldUIStatAPDmgReduceListener ? worldUIStatAPDmgReduceListener.value : new List<IWorldUIStatAPDmgReduceListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPDmgReduceListener(listeners);
    }

    /// <summary>
    /// With [x] and the default flag, removing x empties the list and detaches 473. The next add
    /// then starts a new list.
    /// </summary>
    public void RemoveWorldUIStatAPDmgReduceListener(IWorldUIStatAPDmgReduceListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPDmgReduceListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPDmgReduceListener();
        } else {
            ReplaceWorldUIStatAPDmgReduceListener(listeners);
        }
    }

    /// <summary>
    /// APDod stat at index 254, with listeners at 474.
    /// </summary>
    public APDodComponent worldUIStatAPDod { get { return (APDodComponent)GetComponent(254); } }
    public bool hasWorldUIStatAPDod { get { return HasComponent(254); } }

    /// <summary>
    /// Stores the value encoded. Fails on a duplicate add to 254.
    /// </summary>
    public void AddWorldUIStatAPDod(ObscuredFloat newValue) {
        var index = 254;
        var component = (APDodComponent)CreateComponent(index, typeof(APDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDod(ObscuredFloat newValue) {
        var index = 254;
        var component = (APDodComponent)CreateComponent(index, typeof(APDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDod() {
        RemoveComponent(254);
    }

    /// <summary>
    /// APDod listener list at 474.
    /// </summary>
    public WorldUIStatAPDodListenerComponent worldUIStatAPDodListener { get { return (WorldUIStatAPDodListenerComponent)GetComponent(474); } }
    public bool hasWorldUIStatAPDodListener { get { return HasComponent(474); } }

    public void AddWorldUIStatAPDodListener(List<IWorldUIStatAPDodListener> newValue) {
        var index = 474;
        var component = (WorldUIStatAPDodListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDodListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPDodListener(List<IWorldUIStatAPDodListener> newValue) {
        var index = 474;
        var component = (WorldUIStatAPDodListenerComponent)CreateComponent(index, typeof(WorldUIStatAPDodListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPDodListener() {
        RemoveComponent(474);
    }

    /// <summary>
    /// Duplicates are kept, so the same listener can sit in the list twice.
    /// </summary>
    public void AddWorldUIStatAPDodListener(IWorldUIStatAPDodListener value) {
        var listeners = hasWorldUIStatAPDodListener ? worldUIStatAPDodListener.value : new List<IWorldUIStatAPDodListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPDodListener(listeners);
    }

    /// <summary>
    /// Requires index 474 to be attached before the call.
    /// </summary>
    public void RemoveWorldUIStatAPDodListener(IWorldUIStatAPDodListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPDodListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPDodListener();
        } else {
            ReplaceWorldUIStatAPDodListener(listeners);
        }
    }

    /// <summary>
    /// APHit stat at index 255, with listeners at 475.
    /// </summary>
    public APHitComponent worldUIStatAPHit { get { return (APHitComponent)GetComponent(255); } }
    public bool hasWorldUIStatAPHit { get { return HasComponent(255); } }

    public void AddWorldUIStatAPHit(ObscuredFloat newValue) {
        var index = 255;
        var component = (APHitComponent)CreateComponent(index, typeof(APHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-replace for 255 using a newly obtained component.
    /// </summary>
    public void ReplaceWorldUIStatAPHit(ObscuredFloat newValue) {
        var index = 255;
        var component = (APHitComponent)CreateComponent(index, typeof(APHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPHit() {
        RemoveComponent(255);
    }

    /// <summary>
    /// APHit listener list at 475.
    /// </summary>
    public WorldUIStatAPHitListenerComponent worldUIStatAPHitListener { get { return (WorldUIStatAPHitListenerComponent)GetComponent(475); } }
    public bool hasWorldUIStatAPHitListener { get { return HasComponent(475); } }

    public void AddWorldUIStatAPHitListener(List<IWorldUIStatAPHitListener> newValue) {
        var index = 475;
        var component = (WorldUIStatAPHitListenerComponent)CreateComponent(index, typeof(WorldUIStatAPHitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPHitListener(List<IWorldUIStatAPHitListener> newValue) {
        var index = 475;
        var component = (WorldUIStatAPHitListenerComponent)CreateComponent(index, typeof(WorldUIStatAPHitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPHitListener() {
        RemoveComponent(475);
    }

    public void AddWorldUIStatAPHitListener(IWorldUIStatAPHitListener value) {
        var listeners = hasWorldUIStatAPHitListener ? worldUIStatAPHitListener.value : new List<IWorldUIStatAPHitListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPHitListener(listeners);
    }

    /// <summary>
    /// Removes one occurrence of value. An emptied list detaches 475 unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldUIStatAPHitListener(IWorldUIStatAPHitListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPHitListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPHitListener();
        } else {
            ReplaceWorldUIStatAPHitListener(listeners);
        }
    }

    /// <summary>
    /// APIgnoreDef stat at index 256, with listeners at 476.
    /// </summary>
    public APIgnoreDefComponent worldUIStatAPIgnoreDef { get { return (APIgnoreDefComponent)GetComponent(256); } }
    public bool hasWorldUIStatAPIgnoreDef { get { return HasComponent(256); } }

    /// <summary>
    /// Fails if 256 is already attached.
    /// </summary>
    public void AddWorldUIStatAPIgnoreDef(ObscuredFloat newValue) {
        var index = 256;
        var component = (APIgnoreDefComponent)CreateComponent(index, typeof(APIgnoreDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPIgnoreDef(ObscuredFloat newValue) {
        var index = 256;
        var component = (APIgnoreDefComponent)CreateComponent(index, typeof(APIgnoreDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPIgnoreDef() {
        RemoveComponent(256);
    }

    /// <summary>
    /// APIgnoreDef listener list at 476.
    /// </summary>
    public WorldUIStatAPIgnoreDefListenerComponent worldUIStatAPIgnoreDefListener { get { return (WorldUIStatAPIgnoreDefListenerComponent)GetComponent(476); } }
    public bool hasWorldUIStatAPIgnoreDefListener { get { return HasComponent(476); } }

    public void AddWorldUIStatAPIgnoreDefListener(List<IWorldUIStatAPIgnoreDefListener> newValue) {
        var index = 476;
        var component = (WorldUIStatAPIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatAPIgnoreDefListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPIgnoreDefListener(List<IWorldUIStatAPIgnoreDefListener> newValue) {
        var index = 476;
        var component = (WorldUIStatAPIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatAPIgnoreDefListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPIgnoreDefListener() {
        RemoveComponent(476);
    }

    /// <summary>
    /// Reuses the attached list when present and otherwise starts a new one.
    /// </summary>
    public void AddWorldUIStatAPIgnoreDefListener(IWorldUIStatAPIgnoreDefListener value) {
        var listeners = hasWorldUIStatAPIgnoreDefListener ? worldUIStatAPIgnoreDefListener.value : new List<IWorldUIStatAPIgnoreDefListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPIgnoreDefListener(listeners);
    }

    /// <summary>
    /// Reads index 476 unchecked, so it must already be attached.
    /// </summary>
    public void RemoveWorldUIStatAPIgnoreDefListener(IWorldUIStatAPIgnoreDefListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPIgnoreDefListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPIgnoreDefListener();
        } else {
            ReplaceWorldUIStatAPIgnoreDefListener(listeners);
        }
    }

    /// <summary>
    /// AP listener list at 477, the partner of the AP stat at 251.
    /// </summary>
    public WorldUIStatAPListenerComponent worldUIStatAPListener { get { return (WorldUIStatAPListenerComponent)GetComponent(477); } }
    public bool hasWorldUIStatAPListener { get { return HasComponent(477); } }

    public void AddWorldUIStatAPListener(List<IWorldUIStatAPListener> newValue) {
        var index = 477;
        var component = (WorldUIStatAPListenerComponent)CreateComponent(index, typeof(WorldUIStatAPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPListener(List<IWorldUIStatAPListener> newValue) {
        var index = 477;
        var component = (WorldUIStatAPListenerComponent)CreateComponent(index, typeof(WorldUIStatAPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPListener() {
        RemoveComponent(477);
    }

    /// <summary>
    /// Appends to the AP list and replaces index 477 so the change raises a replace event.
    /// </summary>
    public void AddWorldUIStatAPListener(IWorldUIStatAPListener value) {
        var listeners = hasWorldUIStatAPListener ? worldUIStatAPListener.value : new List<IWorldUIStatAPListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPListener(listeners);
    }

    /// <summary>
    /// Needs 477 attached. A listener that was never added leaves the list unchanged but still
    /// triggers a replace.
    /// </summary>
    public void RemoveWorldUIStatAPListener(IWorldUIStatAPListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPListener();
        } else {
            ReplaceWorldUIStatAPListener(listeners);
        }
    }

    /// <summary>
    /// APPene stat at index 257, the last stat index here, with listeners at 478.
    /// </summary>
    public APPeneComponent worldUIStatAPPene { get { return (APPeneComponent)GetComponent(257); } }
    public bool hasWorldUIStatAPPene { get { return HasComponent(257); } }

    /// <summary>
    /// Fails if 257 is already attached; use ReplaceWorldUIStatAPPene to update.
    /// </summary>
    public void AddWorldUIStatAPPene(ObscuredFloat newValue) {
        var index = 257;
        var component = (APPeneComponent)CreateComponent(index, typeof(APPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPPene(ObscuredFloat newValue) {
        var index = 257;
        var component = (APPeneComponent)CreateComponent(index, typeof(APPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPPene() {
        RemoveComponent(257);
    }

    /// <summary>
    /// APPene listener list at 478, the highest listener index here.
    /// </summary>
    public WorldUIStatAPPeneListenerComponent worldUIStatAPPeneListener { get { return (WorldUIStatAPPeneListenerComponent)GetComponent(478); } }
    public bool hasWorldUIStatAPPeneListener { get { return HasComponent(478); } }

    public void AddWorldUIStatAPPeneListener(List<IWorldUIStatAPPeneListener> newValue) {
        var index = 478;
        var component = (WorldUIStatAPPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatAPPeneListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatAPPeneListener(List<IWorldUIStatAPPeneListener> newValue) {
        var index = 478;
        var component = (WorldUIStatAPPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatAPPeneListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAPPeneListener() {
        RemoveComponent(478);
    }

    /// <summary>
    /// The first listener creates index 478, and later ones are appended to the same list.
    /// </summary>
    public void AddWorldUIStatAPPeneListener(IWorldUIStatAPPeneListener value) {
        var listeners = hasWorldUIStatAPPeneListener ? worldUIStatAPPeneListener.value : new List<IWorldUIStatAPPeneListener>();
        listeners.Add(value);
        ReplaceWorldUIStatAPPeneListener(listeners);
    }

    /// <summary>
    /// Example: with [p, q], removing p replaces 478 holding [q]. Removing q then detaches 478,
    /// unless the flag is false, in which case an empty list stays attached.
    /// </summary>
    public void RemoveWorldUIStatAPPeneListener(IWorldUIStatAPPeneListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatAPPeneListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatAPPeneListener();
        } else {
            ReplaceWorldUIStatAPPeneListener(listeners);
        }
    }
}
