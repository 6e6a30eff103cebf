/*
 * Extends the battle entity with typed accessors for a family of per-unit event components, built
 * on the Entitas entity API. There are three kinds: value components carrying a skill index, two
 * positions or a duration; flags that are switched through bool properties; and listener
 * components that hold lists of interfaces. Each typed method looks up the component's slot in
 * BattleComponentsLookup, gets an instance from CreateComponent, fills in its fields, and passes
 * it to AddComponent or ReplaceComponent. The listener helpers keep one shared list per entity and
 * event: they edit that list in place, then call a replace so observers of the slot see the
 * change. Flags take an instance from the slot's pool, or from a stored instance, only when the
 * requested state differs from the current one.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class BattleEntity
{
/// <summary>
/// Attaches a whole listener list as a new component. The entity must not already hold this slot,
/// because Entitas AddComponent rejects duplicates. Later changes therefore go through the Replace
/// overload or the single-listener helpers below.
/// </summary>
public void AddBattleEventUnitAnimCommandListener(List<IBattleEventUnitAnimCommandListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitAnimCommandListener;
    // CreateComponent may hand back a recycled instance from this slot's pool, so the value field
    // is always overwritten before the component is attached.
    var component = (BattleEventUnitAnimCommandListenerComponent)CreateComponent(index, typeof(BattleEventUnitAnimCommandListenerComponent));
    // Only the reference is stored. The caller's list and the component share one list, so later
    // edits to that list change the component without any replace being signalled.
    component.value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Works whether or not the slot is filled: ReplaceComponent adds the component when it is missing
/// and otherwise swaps in this fresh instance. For that reason the single-listener helpers always
/// finish here.
/// </summary>
public void ReplaceBattleEventUnitAnimCommandListener(List<IBattleEventUnitAnimCommandListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitAnimCommandListener;
    var component = (BattleEventUnitAnimCommandListenerComponent)CreateComponent(index, typeof(BattleEventUnitAnimCommandListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Drops the entire listener list in one step. The component is expected to be present.
/// </summary>
public void RemoveBattleEventUnitAnimCommandListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitAnimCommandListener);
}

/// <summary>
/// Appends one listener and creates the list on first use. Example: with no component, adding A
/// builds [A] and the replace attaches it. Adding B then grows that same list to [A, B] and
/// replaces again. Adding A a second time keeps both entries, since List accepts duplicates.
/// </summary>
public void AddBattleEventUnitAnimCommandListener(IBattleEventUnitAnimCommandListener value) {
    // Reusing the existing list keeps the listeners already registered; a new list is made only
    // when the component is absent.
    var list = hasBattleEventUnitAnimCommandListener ? battleEventUnitAnimCommandListener.value : new List<IBattleEventUnitAnimCommandListener>();
    list.Add(value);
    // The list has already been changed in place. This replace puts a new component instance in
    // the slot and raises the entity's replace notification, so systems watching the slot react.
    ReplaceBattleEventUnitAnimCommandListener(list);
}

/// <summary>
/// Removes one listener. The component must already be present, because the getter below reads it
/// without a check. Example: [A, B] minus A leaves [B], which is replaced. Removing B then leaves
/// an empty list, and with the default flag the component is removed. Passing false keeps an
/// empty-list component attached.
/// </summary>
public void RemoveBattleEventUnitAnimCommandListener(IBattleEventUnitAnimCommandListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitAnimCommandListener.value;
    // List.Remove deletes only the first matching entry and does nothing for a listener that is
    // not in the list. The branch below still runs in that case, so an unknown listener still
    // triggers a replace.
    list.Remove(value);
    // Both conditions must hold. With removeComponentWhenEmpty false, an empty list falls to the
    // else branch and stays on the entity.
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitAnimCommandListener();
    } else {
        ReplaceBattleEventUnitAnimCommandListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Reads the stored skill index. The getter assumes the component is present, so check
    /// hasBattleEventUnitAnimTriggeredSkillIdx first.
    /// </summary>
    public Battle.Event.UnitAnimTriggeredSkillIdxComponent battleEventUnitAnimTriggeredSkillIdx { get { return (Battle.Event.UnitAnimTriggeredSkillIdxComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAnimTriggeredSkillIdx); } }
    public bool hasBattleEventUnitAnimTriggeredSkillIdx { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAnimTriggeredSkillIdx); } }

    /// <summary>
    /// Writes the integer into Value on a possibly pooled instance. This fails if the entity
    /// already carries the component.
    /// </summary>
    public void AddBattleEventUnitAnimTriggeredSkillIdx(int newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAnimTriggeredSkillIdx;
        var component = (Battle.Event.UnitAnimTriggeredSkillIdxComponent)CreateComponent(index, typeof(Battle.Event.UnitAnimTriggeredSkillIdxComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new instance rather than editing the current one, so the update passes through
    /// ReplaceComponent and is signalled. It works whether or not the index was set before.
    /// </summary>
    public void ReplaceBattleEventUnitAnimTriggeredSkillIdx(int newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAnimTriggeredSkillIdx;
        var component = (Battle.Event.UnitAnimTriggeredSkillIdxComponent)CreateComponent(index, typeof(Battle.Event.UnitAnimTriggeredSkillIdxComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the skill index. The component is expected to be present.
    /// </summary>
    public void RemoveBattleEventUnitAnimTriggeredSkillIdx() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitAnimTriggeredSkillIdx);
    }
}

public partial class BattleEntity {

    /// <summary>
    /// Holds two System.Numerics.Vector2 values, FromPos and ToPos, describing one move from a
    /// start to an end position.
    /// </summary>
    public Battle.Event.UnitAssassinMovedComponent battleEventUnitAssassinMoved { get { return (Battle.Event.UnitAssassinMovedComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAssassinMoved); } }
    public bool hasBattleEventUnitAssassinMoved { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAssassinMoved); } }

    /// <summary>
    /// Both positions are written before attaching. A pooled instance would otherwise keep the
    /// previous move's value in any field left unset.
    /// </summary>
    public void AddBattleEventUnitAssassinMoved(System.Numerics.Vector2 newFromPos, System.Numerics.Vector2 newToPos) {
        var index = BattleComponentsLookup.BattleEventUnitAssassinMoved;
        var component = (Battle.Event.UnitAssassinMovedComponent)CreateComponent(index, typeof(Battle.Event.UnitAssassinMovedComponent));
        component.FromPos = newFromPos;
        component.ToPos = newToPos;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writing both fields on every replace keeps FromPos and ToPos from two different moves from
    /// ending up in the same component.
    /// </summary>
    public void ReplaceBattleEventUnitAssassinMoved(System.Numerics.Vector2 newFromPos, System.Numerics.Vector2 newToPos) {
        var index = BattleComponentsLookup.BattleEventUnitAssassinMoved;
        var component = (Battle.Event.UnitAssassinMovedComponent)CreateComponent(index, typeof(Battle.Event.UnitAssassinMovedComponent));
        component.FromPos = newFromPos;
        component.ToPos = newToPos;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the move record. The component is expected to be present.
    /// </summary>
    public void RemoveBattleEventUnitAssassinMoved() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitAssassinMoved);
    }
}

public partial class BattleEntity {

    /// <summary>
    /// Listener list for the move event. It follows the same rules as the list helpers at the top:
    /// add requires an empty slot, and replace works either way.
    /// </summary>
    public BattleEventUnitAssassinMovedListenerComponent battleEventUnitAssassinMovedListener { get { return (BattleEventUnitAssassinMovedListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAssassinMovedListener); } }
    public bool hasBattleEventUnitAssassinMovedListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAssassinMovedListener); } }

    public void AddBattleEventUnitAssassinMovedListener(List<IBattleEventUnitAssassinMovedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAssassinMovedListener;
        // A recycled instance may still point at an older list, so value is reassigned here.
        var component = (BattleEventUnitAssassinMovedListenerComponent)CreateComponent(index, typeof(BattleEventUnitAssassinMovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventUnitAssassinMovedListener(List<IBattleEventUnitAssassinMovedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAssassinMovedListener;
        var component = (BattleEventUnitAssassinMovedListenerComponent)CreateComponent(index, typeof(BattleEventUnitAssassinMovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitAssassinMovedListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitAssassinMovedListener);
    }

    /// <summary>
    /// Appends to the existing list, or starts one, then replaces so the slot reports a change.
    /// Duplicates are kept.
    /// </summary>
    public void AddBattleEventUnitAssassinMovedListener(IBattleEventUnitAssassinMovedListener value) {
        var list = hasBattleEventUnitAssassinMovedListener ? battleEventUnitAssassinMovedListener.value : new List<IBattleEventUnitAssassinMovedListener>();
        list.Add(value);
        ReplaceBattleEventUnitAssassinMovedListener(list);
    }

    /// <summary>
    /// Needs the listener component present. An empty list removes the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleEventUnitAssassinMovedListener(IBattleEventUnitAssassinMovedListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitAssassinMovedListener.value;
        // A listener that is not in the list leaves it unchanged, but the replace below still
        // runs.
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitAssassinMovedListener();
        } else {
            ReplaceBattleEventUnitAssassinMovedListener(list);
        }
    }
}

public partial class BattleEntity {

    /// <summary>
    /// A flag with no payload: having the component at this slot is the true state, and the getter
    /// only tests its presence.
    /// </summary>
    public bool isBattleEventUnitBanish {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitBanish); }
        set {
            // The guard makes repeated sets harmless. Setting true when the flag is already on
            // skips AddComponent on an occupied slot. Setting false when it is off skips removing
            // a missing component.
            if (value != isBattleEventUnitBanish) {
                var index = BattleComponentsLookup.BattleEventUnitBanish;
                if (value) {
                    // Reuses a pooled instance when one is waiting; otherwise it falls back to
                    // battleEventUnitBanishComponent, so switching the flag on does not construct
                    // anything.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitBanishComponent;

                    AddComponent(index, component);
                } else {
                    // Switching off removes the component; the early check above guarantees the
                    // component is there.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Banish listeners share the list pattern: one list per entity, edited in place and then pushed
/// through a replace.
/// </summary>
public BattleEventUnitBanishListenerComponent battleEventUnitBanishListener { get { return (BattleEventUnitBanishListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitBanishListener); } }
public bool hasBattleEventUnitBanishListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitBanishListener); } }

public void AddBattleEventUnitBanishListener(List<IBattleEventUnitBanishListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitBanishListener;
    // A pooled instance is overwritten with the new list before it is attached.
    var component = (BattleEventUnitBanishListenerComponent)CreateComponent(index, typeof(BattleEventUnitBanishListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitBanishListener(List<IBattleEventUnitBanishListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitBanishListener;
    var component = (BattleEventUnitBanishListenerComponent)CreateComponent(index, typeof(BattleEventUnitBanishListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitBanishListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitBanishListener);
}

/// <summary>
/// Example: registering two different listeners on an entity with no list yields a two-entry list
/// and two replace notifications.
/// </summary>
public void AddBattleEventUnitBanishListener(IBattleEventUnitBanishListener value) {
    var list = hasBattleEventUnitBanishListener ? battleEventUnitBanishListener.value : new List<IBattleEventUnitBanishListener>();
    list.Add(value);
    ReplaceBattleEventUnitBanishListener(list);
}

/// <summary>
/// Removing the last listener with the default argument clears the whole component, so
/// hasBattleEventUnitBanishListener then reads false.
/// </summary>
public void RemoveBattleEventUnitBanishListener(IBattleEventUnitBanishListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitBanishListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitBanishListener();
    } else {
        ReplaceBattleEventUnitBanishListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Charm flag: the component's presence means true. Turning it on when it is already on does
    /// nothing.
    /// </summary>
    public bool isBattleEventUnitCharm {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitCharm); }
        set {
            if (value != isBattleEventUnitCharm) {
                var index = BattleComponentsLookup.BattleEventUnitCharm;
                if (value) {
                    // The pool is checked first; the stored battleEventUnitCharmComponent is used
                    // only when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitCharmComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Charm listeners follow the same shared-list rules as the other listener slots.
/// </summary>
public BattleEventUnitCharmListenerComponent battleEventUnitCharmListener { get { return (BattleEventUnitCharmListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitCharmListener); } }
public bool hasBattleEventUnitCharmListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitCharmListener); } }

public void AddBattleEventUnitCharmListener(List<IBattleEventUnitCharmListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitCharmListener;
    var component = (BattleEventUnitCharmListenerComponent)CreateComponent(index, typeof(BattleEventUnitCharmListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitCharmListener(List<IBattleEventUnitCharmListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitCharmListener;
    var component = (BattleEventUnitCharmListenerComponent)CreateComponent(index, typeof(BattleEventUnitCharmListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitCharmListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitCharmListener);
}

/// <summary>
/// Creates the list when the component is absent and otherwise extends the existing one; either way
/// the replace signals observers.
/// </summary>
public void AddBattleEventUnitCharmListener(IBattleEventUnitCharmListener value) {
    var list = hasBattleEventUnitCharmListener ? battleEventUnitCharmListener.value : new List<IBattleEventUnitCharmListener>();
    list.Add(value);
    ReplaceBattleEventUnitCharmListener(list);
}

/// <summary>
/// Requires the component. An unknown listener leaves the list unchanged but still triggers a
/// replace.
/// </summary>
public void RemoveBattleEventUnitCharmListener(IBattleEventUnitCharmListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitCharmListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitCharmListener();
    } else {
        ReplaceBattleEventUnitCharmListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Curse flag. The early check means only a real change reaches AddComponent or
    /// RemoveComponent.
    /// </summary>
    public bool isBattleEventUnitCurse {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitCurse); }
        set {
            if (value != isBattleEventUnitCurse) {
                var index = BattleComponentsLookup.BattleEventUnitCurse;
                if (value) {
                    // Takes a pooled instance when one is available, otherwise
                    // battleEventUnitCurseComponent.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitCurseComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Curse listener list, stored by reference inside the component.
/// </summary>
public BattleEventUnitCurseListenerComponent battleEventUnitCurseListener { get { return (BattleEventUnitCurseListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitCurseListener); } }
public bool hasBattleEventUnitCurseListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitCurseListener); } }

public void AddBattleEventUnitCurseListener(List<IBattleEventUnitCurseListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitCurseListener;
    var component = (BattleEventUnitCurseListenerComponent)CreateComponent(index, typeof(BattleEventUnitCurseListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitCurseListener(List<IBattleEventUnitCurseListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitCurseListener;
    var component = (BattleEventUnitCurseListenerComponent)CreateComponent(index, typeof(BattleEventUnitCurseListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitCurseListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitCurseListener);
}

/// <summary>
/// Appending reuses the same list object, so earlier references to it also see the new listener.
/// </summary>
public void AddBattleEventUnitCurseListener(IBattleEventUnitCurseListener value) {
    var list = hasBattleEventUnitCurseListener ? battleEventUnitCurseListener.value : new List<IBattleEventUnitCurseListener>();
    list.Add(value);
    ReplaceBattleEventUnitCurseListener(list);
}

/// <summary>
/// With removeComponentWhenEmpty false, removing the last listener leaves an empty list attached
/// instead of removing the component.
/// </summary>
public void RemoveBattleEventUnitCurseListener(IBattleEventUnitCurseListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitCurseListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitCurseListener();
    } else {
        ReplaceBattleEventUnitCurseListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Disarm flag, held as the presence of a component at its slot. Repeated sets to the same
    /// value are skipped.
    /// </summary>
    public bool isBattleEventUnitDisarm {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitDisarm); }
        set {
            if (value != isBattleEventUnitDisarm) {
                var index = BattleComponentsLookup.BattleEventUnitDisarm;
                if (value) {
                    // The pool lookup is per slot, so only instances returned for this index are
                    // reused here.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitDisarmComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Disarm listeners use the same list contract as the other listener slots.
/// </summary>
public BattleEventUnitDisarmListenerComponent battleEventUnitDisarmListener { get { return (BattleEventUnitDisarmListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDisarmListener); } }
public bool hasBattleEventUnitDisarmListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDisarmListener); } }

public void AddBattleEventUnitDisarmListener(List<IBattleEventUnitDisarmListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDisarmListener;
    var component = (BattleEventUnitDisarmListenerComponent)CreateComponent(index, typeof(BattleEventUnitDisarmListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitDisarmListener(List<IBattleEventUnitDisarmListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDisarmListener;
    var component = (BattleEventUnitDisarmListenerComponent)CreateComponent(index, typeof(BattleEventUnitDisarmListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitDisarmListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitDisarmListener);
}

/// <summary>
/// Example: adding the same listener twice gives a list of two identical entries, and one removal
/// then takes out only the first.
/// </summary>
public void AddBattleEventUnitDisarmListener(IBattleEventUnitDisarmListener value) {
    var list = hasBattleEventUnitDisarmListener ? battleEventUnitDisarmListener.value : new List<IBattleEventUnitDisarmListener>();
    list.Add(value);
    ReplaceBattleEventUnitDisarmListener(list);
}

/// <summary>
/// Reads the component without a check, so it must be present before calling.
/// </summary>
public void RemoveBattleEventUnitDisarmListener(IBattleEventUnitDisarmListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitDisarmListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitDisarmListener();
    } else {
        ReplaceBattleEventUnitDisarmListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Holds one float, Duration. Reading it assumes the component is present.
    /// </summary>
    public Battle.Event.UnitDmgAccGenComponent battleEventUnitDmgAccGen { get { return (Battle.Event.UnitDmgAccGenComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgAccGen); } }
    public bool hasBattleEventUnitDmgAccGen { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgAccGen); } }

    /// <summary>
    /// Stores the duration as given; this code imposes no range, so zero or negative values pass
    /// through unchanged.
    /// </summary>
    public void AddBattleEventUnitDmgAccGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitDmgAccGen;
        var component = (Battle.Event.UnitDmgAccGenComponent)CreateComponent(index, typeof(Battle.Event.UnitDmgAccGenComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets a new duration whether or not one exists, always through a fresh instance and
    /// ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitDmgAccGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitDmgAccGen;
        var component = (Battle.Event.UnitDmgAccGenComponent)CreateComponent(index, typeof(Battle.Event.UnitDmgAccGenComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the duration component. It is expected to be present.
    /// </summary>
    public void RemoveBattleEventUnitDmgAccGen() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgAccGen);
    }
}

public partial class BattleEntity
{
/// <summary>
/// Listener list paired with the duration event above, following the shared-list rules.
/// </summary>
public BattleEventUnitDmgAccGenListenerComponent battleEventUnitDmgAccGenListener { get { return (BattleEventUnitDmgAccGenListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgAccGenListener); } }
public bool hasBattleEventUnitDmgAccGenListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgAccGenListener); } }

public void AddBattleEventUnitDmgAccGenListener(List<IBattleEventUnitDmgAccGenListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgAccGenListener;
    var component = (BattleEventUnitDmgAccGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgAccGenListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitDmgAccGenListener(List<IBattleEventUnitDmgAccGenListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgAccGenListener;
    var component = (BattleEventUnitDmgAccGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgAccGenListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitDmgAccGenListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgAccGenListener);
}

/// <summary>
/// Starts or extends the list, then replaces so observers of the slot are notified.
/// </summary>
public void AddBattleEventUnitDmgAccGenListener(IBattleEventUnitDmgAccGenListener value) {
    var list = hasBattleEventUnitDmgAccGenListener ? battleEventUnitDmgAccGenListener.value : new List<IBattleEventUnitDmgAccGenListener>();
    list.Add(value);
    ReplaceBattleEventUnitDmgAccGenListener(list);
}

/// <summary>
/// Removing the final entry drops the component by default; pass false to keep an empty list
/// attached.
/// </summary>
public void RemoveBattleEventUnitDmgAccGenListener(IBattleEventUnitDmgAccGenListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitDmgAccGenListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitDmgAccGenListener();
    } else {
        ReplaceBattleEventUnitDmgAccGenListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Flag for the removal event that pairs with the duration event above. It is stored as the
    /// presence of a component.
    /// </summary>
    public bool isBattleEventUnitDmgAccRemove {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgAccRemove); }
        set {
            if (value != isBattleEventUnitDmgAccRemove) {
                var index = BattleComponentsLookup.BattleEventUnitDmgAccRemove;
                if (value) {
                    // Tries the slot's pool first and otherwise falls back to
                    // battleEventUnitDmgAccRemoveComponent.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitDmgAccRemoveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Listener list for the removal flag; the list is shared by reference with whoever supplied it.
/// </summary>
public BattleEventUnitDmgAccRemoveListenerComponent battleEventUnitDmgAccRemoveListener { get { return (BattleEventUnitDmgAccRemoveListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgAccRemoveListener); } }
public bool hasBattleEventUnitDmgAccRemoveListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgAccRemoveListener); } }

public void AddBattleEventUnitDmgAccRemoveListener(List<IBattleEventUnitDmgAccRemoveListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgAccRemoveListener;
    var component = (BattleEventUnitDmgAccRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgAccRemoveListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitDmgAccRemoveListener(List<IBattleEventUnitDmgAccRemoveListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgAccRemoveListener;
    var component = (BattleEventUnitDmgAccRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgAccRemoveListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitDmgAccRemoveListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgAccRemoveListener);
}

/// <summary>
/// Appends in place and replaces, so both the list and the notification stay in step.
/// </summary>
public void AddBattleEventUnitDmgAccRemoveListener(IBattleEventUnitDmgAccRemoveListener value) {
    var list = hasBattleEventUnitDmgAccRemoveListener ? battleEventUnitDmgAccRemoveListener.value : new List<IBattleEventUnitDmgAccRemoveListener>();
    list.Add(value);
    ReplaceBattleEventUnitDmgAccRemoveListener(list);
}

/// <summary>
/// The listener component must exist. A missing listener leaves the list unchanged but still causes
/// a replace.
/// </summary>
public void RemoveBattleEventUnitDmgAccRemoveListener(IBattleEventUnitDmgAccRemoveListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitDmgAccRemoveListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitDmgAccRemoveListener();
    } else {
        ReplaceBattleEventUnitDmgAccRemoveListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Carries a float Duration for the restore event. The getter assumes the component is present.
    /// </summary>
    public Battle.Event.UnitDmgRestoreGenComponent battleEventUnitDmgRestoreGen { get { return (Battle.Event.UnitDmgRestoreGenComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGen); } }
    public bool hasBattleEventUnitDmgRestoreGen { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGen); } }

    /// <summary>
    /// Duration is copied onto a possibly recycled instance before attaching, and this fails if the
    /// slot is already filled.
    /// </summary>
    public void AddBattleEventUnitDmgRestoreGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitDmgRestoreGen;
        var component = (Battle.Event.UnitDmgRestoreGenComponent)CreateComponent(index, typeof(Battle.Event.UnitDmgRestoreGenComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always goes through a fresh instance and ReplaceComponent, so a changed duration is
    /// signalled even if the entity had one before.
    /// </summary>
    public void ReplaceBattleEventUnitDmgRestoreGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitDmgRestoreGen;
        var component = (Battle.Event.UnitDmgRestoreGenComponent)CreateComponent(index, typeof(Battle.Event.UnitDmgRestoreGenComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the restore duration component. It is expected to be present.
    /// </summary>
    public void RemoveBattleEventUnitDmgRestoreGen() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGen);
    }
}

public partial class BattleEntity
{
/// <summary>
/// Listener list paired with the restore duration event, kept under the same shared-list rules.
/// </summary>
public BattleEventUnitDmgRestoreGenListenerComponent battleEventUnitDmgRestoreGenListener { get { return (BattleEventUnitDmgRestoreGenListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGenListener); } }
public bool hasBattleEventUnitDmgRestoreGenListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGenListener); } }

public void AddBattleEventUnitDmgRestoreGenListener(List<IBattleEventUnitDmgRestoreGenListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgRestoreGenListener;
    var component = (BattleEventUnitDmgRestoreGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgRestoreGenListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

public void ReplaceBattleEventUnitDmgRestoreGenListener(List<IBattleEventUnitDmgRestoreGenListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgRestoreGenListener;
    var component = (BattleEventUnitDmgRestoreGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgRestoreGenListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitDmgRestoreGenListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreGenListener);
}

/// <summary>
/// Example: an entity without this component gains a one-entry list on the first call; later calls
/// grow that same list.
/// </summary>
public void AddBattleEventUnitDmgRestoreGenListener(IBattleEventUnitDmgRestoreGenListener value) {
    var list = hasBattleEventUnitDmgRestoreGenListener ? battleEventUnitDmgRestoreGenListener.value : new List<IBattleEventUnitDmgRestoreGenListener>();
    list.Add(value);
    ReplaceBattleEventUnitDmgRestoreGenListener(list);
}

/// <summary>
/// Needs the component present. When the list empties and the flag is true, the whole component is
/// removed.
/// </summary>
public void RemoveBattleEventUnitDmgRestoreGenListener(IBattleEventUnitDmgRestoreGenListener value, bool removeComponentWhenEmpty = true) {
    var list = battleEventUnitDmgRestoreGenListener.value;
    list.Remove(value);
    if (removeComponentWhenEmpty && list.Count == 0) {
        RemoveBattleEventUnitDmgRestoreGenListener();
    } else {
        ReplaceBattleEventUnitDmgRestoreGenListener(list);
    }
}
}

public partial class BattleEntity {

    /// <summary>
    /// Flag for the restore removal event. It is true exactly when the slot holds a component.
    /// </summary>
    public bool isBattleEventUnitDmgRestoreRemove {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreRemove); }
        set {
            if (value != isBattleEventUnitDmgRestoreRemove) {
                var index = BattleComponentsLookup.BattleEventUnitDmgRestoreRemove;
                if (value) {
                    // Reuses a pooled instance if there is one, otherwise
                    // battleEventUnitDmgRestoreRemoveComponent.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitDmgRestoreRemoveComponent;

                    AddComponent(index, component);
                } else {
                    // Only reached when the flag was on, so the component is known to be present.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
/// <summary>
/// Listener list for the restore removal flag. Add requires an empty slot; replace works either
/// way.
/// </summary>
public BattleEventUnitDmgRestoreRemoveListenerComponent battleEventUnitDmgRestoreRemoveListener { get { return (BattleEventUnitDmgRestoreRemoveListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreRemoveListener); } }
public bool hasBattleEventUnitDmgRestoreRemoveListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreRemoveListener); } }

public void AddBattleEventUnitDmgRestoreRemoveListener(List<IBattleEventUnitDmgRestoreRemoveListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgRestoreRemoveListener;
    // Overwrites value on a possibly pooled instance so no earlier list remains attached.
    var component = (BattleEventUnitDmgRestoreRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgRestoreRemoveListenerComponent));
    component.value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Swaps in a fresh instance holding the given list and raises the replace notification.
/// </summary>
public void ReplaceBattleEventUnitDmgRestoreRemoveListener(List<IBattleEventUnitDmgRestoreRemoveListener> newValue) {
    var index = BattleComponentsLookup.BattleEventUnitDmgRestoreRemoveListener;
    var component = (BattleEventUnitDmgRestoreRemoveListenerComponent)CreateComponent(index, typeof(BattleEventUnitDmgRestoreRemoveListenerComponent));
    component.value = newValue;
    ReplaceComponent(index, component);
}

public void RemoveBattleEventUnitDmgRestoreRemoveListener() {
    RemoveComponent(BattleComponentsLookup.BattleEventUnitDmgRestoreRemoveListener);
}

/// <summary>
/// Appends one listener, creating the list when the component is absent. The closing replace is
/// what tells observers that the list changed, since the list itself is edited in place.
/// </summary>
public void AddBattleEventUnitDmgRestoreRemoveListener(IBattleEventUnitDmgRestoreRemoveListener value) {
    var list = hasBattleEventUnitDmgRestoreRemoveListener ? battleEventUnitDmgRestoreRemoveListener.value : new List<IBattleEventUnitDmgRestoreRemoveListener>();
    list.Add(value);
    ReplaceBattleEventUnitDmgRestoreRemoveListener(list);
}
}
