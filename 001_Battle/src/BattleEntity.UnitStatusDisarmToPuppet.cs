/*
 * Gives BattleEntity typed read, add, replace and remove access to a set of unit-status
 * components, and to the listener lists kept beside some of them. Every write asks CreateComponent
 * for an instance at a BattleComponentsLookup index, fills its fields from the arguments, and
 * hands it to AddComponent or ReplaceComponent; removal uses the same index. The listener helpers
 * keep one List per entity inside a component and write it back through the Replace method after
 * every change, so each edit goes through the entity's replace path. Add variants need the
 * component absent, the per-listener Remove variants need it present, and the Replace variants
 * work in both cases.
 */
using Entitas;
using System.Collections.Generic;
using System.Numerics;

///<inheritdoc/>
public sealed partial class BattleEntity
{
    #region BattleUnitStatusDisarmRemovedListenerComponent

    /// <summary>
    /// Builds a fresh listener component holding newValue and passes it to ReplaceComponent. In
    /// Entitas that call attaches the component when the entity lacks one and swaps it in
    /// otherwise, so no presence check is needed. The list is stored by reference, so later edits
    /// the caller makes to newValue show up in the component.
    /// </summary>
    public void ReplaceBattleUnitStatusDisarmRemovedListener(List<IBattleUnitStatusDisarmRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener;
        // In Entitas, CreateComponent may return a pooled instance that still holds old field
        // values. Each field must therefore be assigned before the component is attached, which is
        // what the next line does for value.
        var component = (BattleUnitStatusDisarmRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusDisarmRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener component at its lookup index, whatever the list holds. Entitas
    /// RemoveComponent throws when the component is absent, so check the has-property first when
    /// presence is uncertain. The per-listener remove below also calls this once its list becomes
    /// empty.
    /// </summary>
    public void RemoveBattleUnitStatusDisarmRemovedListener()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusDisarmRemovedListener);
    }

    /// <summary>
    /// Reuses the stored list when the component exists and starts a new one otherwise, then writes
    /// it back through Replace. The first call therefore creates the component and later calls only
    /// update it. Duplicates are not checked, so adding the same listener twice stores it twice.
    /// Example: no component, add A → new list [A], component attached; add B → the same list
    /// object becomes [A, B] and the component is replaced.
    /// </summary>
    public void AddBattleUnitStatusDisarmRemovedListener(IBattleUnitStatusDisarmRemovedListener value)
    {
        var list = hasBattleUnitStatusDisarmRemovedListener ? battleUnitStatusDisarmRemovedListener.value : new System.Collections.Generic.List<IBattleUnitStatusDisarmRemovedListener>();
        list.Add(value);
        ReplaceBattleUnitStatusDisarmRemovedListener(list);
    }

    /// <summary>
    /// Reads the list straight from the component, so the component must be present or the getter's
    /// GetComponent call fails. List.Remove takes out only the first equal entry and does nothing
    /// when the value is missing; the component is rewritten either way.
    /// </summary>
    public void RemoveBattleUnitStatusDisarmRemovedListener(IBattleUnitStatusDisarmRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleUnitStatusDisarmRemovedListener.value;
        list.Remove(value);
        // Example with [A, B]: removing A leaves Count 1, so Replace runs. Removing B then gives
        // Count 0, and with the default flag the component is removed. Passing false keeps an
        // empty list attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStatusDisarmRemovedListener();
        } else {
            ReplaceBattleUnitStatusDisarmRemovedListener(list);
        }
    }

    #endregion
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Casts whatever sits at the Enlarge index. Entitas GetComponent throws when the entity lacks
    /// it, so read hasBattleUnitStatusEnlarge first.
    /// </summary>
    public Battle.Unit.Status.EnlargeComponent battleUnitStatusEnlarge { get { return (Battle.Unit.Status.EnlargeComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusEnlarge); } }
    public bool hasBattleUnitStatusEnlarge { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusEnlarge); } }

    /// <summary>
    /// Attaches Enlarge with the given duration, held as ObscuredFloat rather than a plain float.
    /// AddComponent throws if Enlarge is already on the entity, so use the Replace method to
    /// refresh a status that is still running.
    /// </summary>
    public void AddBattleUnitStatusEnlarge(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusEnlarge;
        var component = (Battle.Unit.Status.EnlargeComponent)CreateComponent(index, typeof(Battle.Unit.Status.EnlargeComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// The stored duration becomes exactly newDuration and is not combined with the old value. For
    /// example, a unit holding 3.0 that is replaced with 5.0 ends up with 5.0. Works whether or not
    /// Enlarge is already present.
    /// </summary>
    public void ReplaceBattleUnitStatusEnlarge(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusEnlarge;
        var component = (Battle.Unit.Status.EnlargeComponent)CreateComponent(index, typeof(Battle.Unit.Status.EnlargeComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes Enlarge by index; Entitas throws if it is absent.
    /// </summary>
    public void RemoveBattleUnitStatusEnlarge()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusEnlarge);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{
    #region BattleUnitStatusEnlargeRemovedListenerComponent

    /// <summary>
    /// Returns the component wrapping the Enlarge-removed listener list; the component must be
    /// present.
    /// </summary>
    public BattleUnitStatusEnlargeRemovedListenerComponent battleUnitStatusEnlargeRemovedListener { get { return (BattleUnitStatusEnlargeRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener); } }
    public bool hasBattleUnitStatusEnlargeRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener); } }

    /// <summary>
    /// Attaches the given list as-is, without copying it. This throws if the listener component
    /// already exists, so prefer the single-listener Add below, which handles both cases.
    /// </summary>
    public void AddBattleUnitStatusEnlargeRemovedListener(List<IBattleUnitStatusEnlargeRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener;
        var component = (BattleUnitStatusEnlargeRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusEnlargeRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites or creates the Enlarge listener component. The per-listener Add and Remove
    /// methods below route every change through here.
    /// </summary>
    public void ReplaceBattleUnitStatusEnlargeRemovedListener(List<IBattleUnitStatusEnlargeRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener;
        var component = (BattleUnitStatusEnlargeRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusEnlargeRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the listener list component in one step, regardless of how many listeners it holds.
    /// </summary>
    public void RemoveBattleUnitStatusEnlargeRemovedListener()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusEnlargeRemovedListener);
    }

    /// <summary>
    /// Appends a listener, creating the list and the component on the first call. Nothing stops the
    /// same listener from being stored twice.
    /// </summary>
    public void AddBattleUnitStatusEnlargeRemovedListener(IBattleUnitStatusEnlargeRemovedListener value)
    {
        var list = hasBattleUnitStatusEnlargeRemovedListener ? battleUnitStatusEnlargeRemovedListener.value : new System.Collections.Generic.List<IBattleUnitStatusEnlargeRemovedListener>();
        list.Add(value);
        ReplaceBattleUnitStatusEnlargeRemovedListener(list);
    }

    /// <summary>
    /// Removes one listener from the existing list. The list is removed together with its component
    /// only when it ends up empty and removeComponentWhenEmpty is true; otherwise the list is
    /// written back through Replace.
    /// </summary>
    public void RemoveBattleUnitStatusEnlargeRemovedListener(IBattleUnitStatusEnlargeRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleUnitStatusEnlargeRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStatusEnlargeRemovedListener();
        } else {
            ReplaceBattleUnitStatusEnlargeRemovedListener(list);
        }
    }

    #endregion
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of Fear; throws in Entitas when Fear is absent.
    /// </summary>
    public Battle.Unit.Status.FearComponent battleUnitStatusFear { get { return (Battle.Unit.Status.FearComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusFear); } }
    public bool hasBattleUnitStatusFear { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusFear); } }

    /// <summary>
    /// Sets both Duration and CastUnitEid before AddComponent, so the component is fully populated
    /// when it is attached. Throws if Fear is already present.
    /// </summary>
    public void AddBattleUnitStatusFear(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCastUnitEid)
    {
        var index = BattleComponentsLookup.BattleUnitStatusFear;
        var component = (Battle.Unit.Status.FearComponent)CreateComponent(index, typeof(Battle.Unit.Status.FearComponent));
        component.Duration = newDuration;
        component.CastUnitEid = newCastUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are overwritten together. To change only the duration, pass the current
    /// battleUnitStatusFear.CastUnitEid as the second argument, or that field takes whatever value
    /// is supplied.
    /// </summary>
    public void ReplaceBattleUnitStatusFear(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCastUnitEid)
    {
        var index = BattleComponentsLookup.BattleUnitStatusFear;
        var component = (Battle.Unit.Status.FearComponent)CreateComponent(index, typeof(Battle.Unit.Status.FearComponent));
        component.Duration = newDuration;
        component.CastUnitEid = newCastUnitEid;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes Fear; the entity must have it.
    /// </summary>
    public void RemoveBattleUnitStatusFear()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusFear);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{
    #region BattleUnitStatusFearRemovedListenerComponent

    /// <summary>
    /// Getter for the Fear-removed listener list. It fails when the component is missing, so check
    /// hasBattleUnitStatusFearRemovedListener first.
    /// </summary>
    public BattleUnitStatusFearRemovedListenerComponent battleUnitStatusFearRemovedListener { get { return (BattleUnitStatusFearRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusFearRemovedListener); } }
    public bool hasBattleUnitStatusFearRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusFearRemovedListener); } }

    /// <summary>
    /// Attaches a caller-owned list directly; throws if a Fear listener component is already
    /// attached.
    /// </summary>
    public void AddBattleUnitStatusFearRemovedListener(List<IBattleUnitStatusFearRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusFearRemovedListener;
        var component = (BattleUnitStatusFearRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusFearRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or swaps the Fear listener component. The list reference is kept, not copied.
    /// </summary>
    public void ReplaceBattleUnitStatusFearRemovedListener(List<IBattleUnitStatusFearRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusFearRemovedListener;
        var component = (BattleUnitStatusFearRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusFearRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the Fear listener component outright.
    /// </summary>
    public void RemoveBattleUnitStatusFearRemovedListener()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusFearRemovedListener);
    }

    /// <summary>
    /// Appends to the current Fear listener list, or to a new one if none exists, then replaces the
    /// component so the change is recorded.
    /// </summary>
    public void AddBattleUnitStatusFearRemovedListener(IBattleUnitStatusFearRemovedListener value)
    {
        var list = hasBattleUnitStatusFearRemovedListener ? battleUnitStatusFearRemovedListener.value : new System.Collections.Generic.List<IBattleUnitStatusFearRemovedListener>();
        list.Add(value);
        ReplaceBattleUnitStatusFearRemovedListener(list);
    }

    /// <summary>
    /// Removes the first matching Fear listener. With the default flag, an emptied list also
    /// removes the component; otherwise the list is written back, even when it is empty or
    /// unchanged.
    /// </summary>
    public void RemoveBattleUnitStatusFearRemovedListener(IBattleUnitStatusFearRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleUnitStatusFearRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStatusFearRemovedListener();
        } else {
            ReplaceBattleUnitStatusFearRemovedListener(list);
        }
    }

    #endregion
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of Grabbed; the component must be present.
    /// </summary>
    public Battle.Unit.Status.GrabbedComponent battleUnitStatusGrabbed { get { return (Battle.Unit.Status.GrabbedComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusGrabbed); } }
    public bool hasBattleUnitStatusGrabbed { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusGrabbed); } }

    /// <summary>
    /// Unlike the other statuses here, Grabbed has no duration, and its fields are a plain int and
    /// a System.Numerics Vector2 rather than obscured types. Throws if Grabbed is already attached.
    /// </summary>
    public void AddBattleUnitStatusGrabbed(int newGrabberMissileEid, Vector2 newPosDiff)
    {
        var index = BattleComponentsLookup.BattleUnitStatusGrabbed;
        var component = (Battle.Unit.Status.GrabbedComponent)CreateComponent(index, typeof(Battle.Unit.Status.GrabbedComponent));
        component.GrabberMissileEid = newGrabberMissileEid;
        component.PosDiff = newPosDiff;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both GrabberMissileEid and PosDiff. Vector2 is a value type, so the component keeps
    /// its own copy of newPosDiff, and later changes to the caller's variable do not reach it.
    /// </summary>
    public void ReplaceBattleUnitStatusGrabbed(int newGrabberMissileEid, Vector2 newPosDiff)
    {
        var index = BattleComponentsLookup.BattleUnitStatusGrabbed;
        var component = (Battle.Unit.Status.GrabbedComponent)CreateComponent(index, typeof(Battle.Unit.Status.GrabbedComponent));
        component.GrabberMissileEid = newGrabberMissileEid;
        component.PosDiff = newPosDiff;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes Grabbed; Entitas throws if it is absent.
    /// </summary>
    public void RemoveBattleUnitStatusGrabbed()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusGrabbed);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{
    #region BattleUnitStatusGrabbedRemovedListenerComponent

    /// <summary>
    /// Getter for the Grabbed-removed listener list.
    /// </summary>
    public BattleUnitStatusGrabbedRemovedListenerComponent battleUnitStatusGrabbedRemovedListener { get { return (BattleUnitStatusGrabbedRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener); } }
    public bool hasBattleUnitStatusGrabbedRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener); } }

    /// <summary>
    /// Attaches the given list; fails if the component already exists.
    /// </summary>
    public void AddBattleUnitStatusGrabbedRemovedListener(List<IBattleUnitStatusGrabbedRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener;
        var component = (BattleUnitStatusGrabbedRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusGrabbedRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites the Grabbed listener component with newValue.
    /// </summary>
    public void ReplaceBattleUnitStatusGrabbedRemovedListener(List<IBattleUnitStatusGrabbedRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener;
        var component = (BattleUnitStatusGrabbedRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusGrabbedRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the Grabbed listener component and the list it holds.
    /// </summary>
    public void RemoveBattleUnitStatusGrabbedRemovedListener()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusGrabbedRemovedListener);
    }

    /// <summary>
    /// Adds one Grabbed listener, creating the list on first use. Duplicates are kept.
    /// </summary>
    public void AddBattleUnitStatusGrabbedRemovedListener(IBattleUnitStatusGrabbedRemovedListener value)
    {
        var list = hasBattleUnitStatusGrabbedRemovedListener ? battleUnitStatusGrabbedRemovedListener.value : new System.Collections.Generic.List<IBattleUnitStatusGrabbedRemovedListener>();
        list.Add(value);
        ReplaceBattleUnitStatusGrabbedRemovedListener(list);
    }

    /// <summary>
    /// Removes one Grabbed listener. The component is dropped only on an empty list with the flag
    /// set; otherwise it is replaced.
    /// </summary>
    public void RemoveBattleUnitStatusGrabbedRemovedListener(IBattleUnitStatusGrabbedRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleUnitStatusGrabbedRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStatusGrabbedRemovedListener();
        } else {
            ReplaceBattleUnitStatusGrabbedRemovedListener(list);
        }
    }

    #endregion
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of HILLStun; check hasBattleUnitStatusHILLStun first.
    /// </summary>
    public Battle.Unit.Status.HILLStunComponent battleUnitStatusHILLStun { get { return (Battle.Unit.Status.HILLStunComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusHILLStun); } }
    public bool hasBattleUnitStatusHILLStun { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusHILLStun); } }

    /// <summary>
    /// Attaches HILLStun with its duration and HILLEid, both obscured types. Throws if HILLStun is
    /// already present.
    /// </summary>
    public void AddBattleUnitStatusHILLStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHILLEid)
    {
        var index = BattleComponentsLookup.BattleUnitStatusHILLStun;
        var component = (Battle.Unit.Status.HILLStunComponent)CreateComponent(index, typeof(Battle.Unit.Status.HILLStunComponent));
        component.Duration = newDuration;
        component.HILLEid = newHILLEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both HILLStun fields at once. Pass the current HILLEid to keep it while changing
    /// only the duration.
    /// </summary>
    public void ReplaceBattleUnitStatusHILLStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHILLEid)
    {
        var index = BattleComponentsLookup.BattleUnitStatusHILLStun;
        var component = (Battle.Unit.Status.HILLStunComponent)CreateComponent(index, typeof(Battle.Unit.Status.HILLStunComponent));
        component.Duration = newDuration;
        component.HILLEid = newHILLEid;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes HILLStun by its lookup index.
    /// </summary>
    public void RemoveBattleUnitStatusHILLStun()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusHILLStun);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{
    #region BattleUnitStatusHILLStunRemovedListenerComponent

    /// <summary>
    /// Getter for the HILLStun-removed listener list.
    /// </summary>
    public BattleUnitStatusHILLStunRemovedListenerComponent battleUnitStatusHILLStunRemovedListener { get { return (BattleUnitStatusHILLStunRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener); } }
    public bool hasBattleUnitStatusHILLStunRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener); } }

    /// <summary>
    /// Attaches a list without copying it; throws when the component is already on the entity.
    /// </summary>
    public void AddBattleUnitStatusHILLStunRemovedListener(List<IBattleUnitStatusHILLStunRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener;
        var component = (BattleUnitStatusHILLStunRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusHILLStunRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or swaps the HILLStun listener component.
    /// </summary>
    public void ReplaceBattleUnitStatusHILLStunRemovedListener(List<IBattleUnitStatusHILLStunRemovedListener> newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener;
        var component = (BattleUnitStatusHILLStunRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusHILLStunRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the HILLStun listener component.
    /// </summary>
    public void RemoveBattleUnitStatusHILLStunRemovedListener()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusHILLStunRemovedListener);
    }

    /// <summary>
    /// Appends a HILLStun listener to the existing or a new list, then writes it back through
    /// Replace.
    /// </summary>
    public void AddBattleUnitStatusHILLStunRemovedListener(IBattleUnitStatusHILLStunRemovedListener value)
    {
        var list = hasBattleUnitStatusHILLStunRemovedListener ? battleUnitStatusHILLStunRemovedListener.value : new System.Collections.Generic.List<IBattleUnitStatusHILLStunRemovedListener>();
        list.Add(value);
        ReplaceBattleUnitStatusHILLStunRemovedListener(list);
    }

    /// <summary>
    /// Removes one HILLStun listener. An emptied list removes the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleUnitStatusHILLStunRemovedListener(IBattleUnitStatusHILLStunRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleUnitStatusHILLStunRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStatusHILLStunRemovedListener();
        } else {
            ReplaceBattleUnitStatusHILLStunRemovedListener(list);
        }
    }

    #endregion
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToAllCC; the component must be present.
    /// </summary>
    public Battle.Unit.Status.ImmuneToAllCCComponent battleUnitStatusImmuneToAllCC { get { return (Battle.Unit.Status.ImmuneToAllCCComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToAllCC); } }
    public bool hasBattleUnitStatusImmuneToAllCC { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToAllCC); } }

    /// <summary>
    /// Attaches ImmuneToAllCC with a single obscured duration; throws if it is already attached.
    /// </summary>
    public void AddBattleUnitStatusImmuneToAllCC(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToAllCC;
        var component = (Battle.Unit.Status.ImmuneToAllCCComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToAllCCComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the ImmuneToAllCC duration to newDuration whether or not the component exists.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToAllCC(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToAllCC;
        var component = (Battle.Unit.Status.ImmuneToAllCCComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToAllCCComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToAllCC.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToAllCC()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToAllCC);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToBadEffect.
    /// </summary>
    public Battle.Unit.Status.ImmuneToBadEffectComponent battleUnitStatusImmuneToBadEffect { get { return (Battle.Unit.Status.ImmuneToBadEffectComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect); } }
    public bool hasBattleUnitStatusImmuneToBadEffect { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect); } }

    /// <summary>
    /// Attaches ImmuneToBadEffect; use the Replace method instead when it may already be present.
    /// </summary>
    public void AddBattleUnitStatusImmuneToBadEffect(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect;
        var component = (Battle.Unit.Status.ImmuneToBadEffectComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToBadEffectComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites ImmuneToBadEffect, keeping only newDuration.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToBadEffect(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect;
        var component = (Battle.Unit.Status.ImmuneToBadEffectComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToBadEffectComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToBadEffect; throws in Entitas if it is absent.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToBadEffect()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToBadEffect);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToDamage; check hasBattleUnitStatusImmuneToDamage first.
    /// </summary>
    public Battle.Unit.Status.ImmuneToDamageComponent battleUnitStatusImmuneToDamage { get { return (Battle.Unit.Status.ImmuneToDamageComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToDamage); } }
    public bool hasBattleUnitStatusImmuneToDamage { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToDamage); } }

    /// <summary>
    /// Attaches ImmuneToDamage with its duration; a second Add without a prior Remove throws.
    /// </summary>
    public void AddBattleUnitStatusImmuneToDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToDamage;
        var component = (Battle.Unit.Status.ImmuneToDamageComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToDamageComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the ImmuneToDamage duration outright; the old value is discarded, not extended.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToDamage;
        var component = (Battle.Unit.Status.ImmuneToDamageComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToDamageComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToDamage.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToDamage()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToDamage);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToGoodEffect.
    /// </summary>
    public Battle.Unit.Status.ImmuneToGoodEffectComponent battleUnitStatusImmuneToGoodEffect { get { return (Battle.Unit.Status.ImmuneToGoodEffectComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect); } }
    public bool hasBattleUnitStatusImmuneToGoodEffect { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect); } }

    /// <summary>
    /// Attaches ImmuneToGoodEffect; requires that the entity does not have it yet.
    /// </summary>
    public void AddBattleUnitStatusImmuneToGoodEffect(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect;
        var component = (Battle.Unit.Status.ImmuneToGoodEffectComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToGoodEffectComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites ImmuneToGoodEffect with the new duration.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToGoodEffect(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect;
        var component = (Battle.Unit.Status.ImmuneToGoodEffectComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToGoodEffectComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToGoodEffect.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToGoodEffect()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToGoodEffect);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToHeal; the component must be present.
    /// </summary>
    public Battle.Unit.Status.ImmuneToHealComponent battleUnitStatusImmuneToHeal { get { return (Battle.Unit.Status.ImmuneToHealComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToHeal); } }
    public bool hasBattleUnitStatusImmuneToHeal { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToHeal); } }

    /// <summary>
    /// Attaches ImmuneToHeal with an obscured duration; throws if it is already present.
    /// </summary>
    public void AddBattleUnitStatusImmuneToHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToHeal;
        var component = (Battle.Unit.Status.ImmuneToHealComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToHealComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets or resets the ImmuneToHeal duration.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToHeal;
        var component = (Battle.Unit.Status.ImmuneToHealComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToHealComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToHeal.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToHeal()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToHeal);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of ImmuneToRcvyDsp.
    /// </summary>
    public Battle.Unit.Status.ImmuneToRcvyDspComponent battleUnitStatusImmuneToRcvyDsp { get { return (Battle.Unit.Status.ImmuneToRcvyDspComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp); } }
    public bool hasBattleUnitStatusImmuneToRcvyDsp { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp); } }

    /// <summary>
    /// Attaches ImmuneToRcvyDsp; requires that it is absent.
    /// </summary>
    public void AddBattleUnitStatusImmuneToRcvyDsp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp;
        var component = (Battle.Unit.Status.ImmuneToRcvyDspComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToRcvyDspComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites ImmuneToRcvyDsp with newDuration.
    /// </summary>
    public void ReplaceBattleUnitStatusImmuneToRcvyDsp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration)
    {
        var index = BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp;
        var component = (Battle.Unit.Status.ImmuneToRcvyDspComponent)CreateComponent(index, typeof(Battle.Unit.Status.ImmuneToRcvyDspComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes ImmuneToRcvyDsp.
    /// </summary>
    public void RemoveBattleUnitStatusImmuneToRcvyDsp()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusImmuneToRcvyDsp);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of NontargetableToAlly; check the has-property first.
    /// </summary>
    public Battle.Unit.Status.NontargetableToAllyComponent battleUnitStatusNontargetableToAlly { get { return (Battle.Unit.Status.NontargetableToAllyComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToAlly); } }
    public bool hasBattleUnitStatusNontargetableToAlly { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToAlly); } }

    /// <summary>
    /// Attaches NontargetableToAlly with a duration and an ObscuredBool UseSkillSpeedRate, both set
    /// before attaching. Throws if it is already present.
    /// </summary>
    public void AddBattleUnitStatusNontargetableToAlly(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newUseSkillSpeedRate)
    {
        var index = BattleComponentsLookup.BattleUnitStatusNontargetableToAlly;
        var component = (Battle.Unit.Status.NontargetableToAllyComponent)CreateComponent(index, typeof(Battle.Unit.Status.NontargetableToAllyComponent));
        component.Duration = newDuration;
        component.UseSkillSpeedRate = newUseSkillSpeedRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both fields. To change the duration alone, pass the current UseSkillSpeedRate.
    /// </summary>
    public void ReplaceBattleUnitStatusNontargetableToAlly(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newUseSkillSpeedRate)
    {
        var index = BattleComponentsLookup.BattleUnitStatusNontargetableToAlly;
        var component = (Battle.Unit.Status.NontargetableToAllyComponent)CreateComponent(index, typeof(Battle.Unit.Status.NontargetableToAllyComponent));
        component.Duration = newDuration;
        component.UseSkillSpeedRate = newUseSkillSpeedRate;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes NontargetableToAlly.
    /// </summary>
    public void RemoveBattleUnitStatusNontargetableToAlly()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToAlly);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of NontargetableToOpponent.
    /// </summary>
    public Battle.Unit.Status.NontargetableToOpponentComponent battleUnitStatusNontargetableToOpponent { get { return (Battle.Unit.Status.NontargetableToOpponentComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent); } }
    public bool hasBattleUnitStatusNontargetableToOpponent { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent); } }

    /// <summary>
    /// Attaches NontargetableToOpponent; it has the same two fields as the ally variant but is
    /// stored at its own lookup index, so both can be on one entity.
    /// </summary>
    public void AddBattleUnitStatusNontargetableToOpponent(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newUseSkillSpeedRate)
    {
        var index = BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent;
        var component = (Battle.Unit.Status.NontargetableToOpponentComponent)CreateComponent(index, typeof(Battle.Unit.Status.NontargetableToOpponentComponent));
        component.Duration = newDuration;
        component.UseSkillSpeedRate = newUseSkillSpeedRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites NontargetableToOpponent, replacing the duration and the flag together.
    /// </summary>
    public void ReplaceBattleUnitStatusNontargetableToOpponent(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newUseSkillSpeedRate)
    {
        var index = BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent;
        var component = (Battle.Unit.Status.NontargetableToOpponentComponent)CreateComponent(index, typeof(Battle.Unit.Status.NontargetableToOpponentComponent));
        component.Duration = newDuration;
        component.UseSkillSpeedRate = newUseSkillSpeedRate;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes NontargetableToOpponent; Entitas throws if it is absent.
    /// </summary>
    public void RemoveBattleUnitStatusNontargetableToOpponent()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusNontargetableToOpponent);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Typed read of OwnerEid; the component must be present.
    /// </summary>
    public Battle.Unit.Status.OwnerEidComponent battleUnitStatusOwnerEid { get { return (Battle.Unit.Status.OwnerEidComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusOwnerEid); } }
    public bool hasBattleUnitStatusOwnerEid { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusOwnerEid); } }

    /// <summary>
    /// Attaches OwnerEid with its single ObscuredInt Value; throws if it is already set.
    /// </summary>
    public void AddBattleUnitStatusOwnerEid(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusOwnerEid;
        var component = (Battle.Unit.Status.OwnerEidComponent)CreateComponent(index, typeof(Battle.Unit.Status.OwnerEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets OwnerEid to newValue whether or not the component exists.
    /// </summary>
    public void ReplaceBattleUnitStatusOwnerEid(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue)
    {
        var index = BattleComponentsLookup.BattleUnitStatusOwnerEid;
        var component = (Battle.Unit.Status.OwnerEidComponent)CreateComponent(index, typeof(Battle.Unit.Status.OwnerEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes OwnerEid.
    /// </summary>
    public void RemoveBattleUnitStatusOwnerEid()
    {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatusOwnerEid);
    }
}

///<inheritdoc/>
public sealed partial class BattleEntity
{

    /// <summary>
    /// Only read access is defined for Puppet here: this casts the component at the Puppet index
    /// and fails in Entitas when it is absent.
    /// </summary>
    public Battle.Unit.Status.PuppetComponent battleUnitStatusPuppet { get { return (Battle.Unit.Status.PuppetComponent)GetComponent(BattleComponentsLookup.BattleUnitStatusPuppet); } }
    /// <summary>
    /// True when the Puppet component is attached; check this before reading
    /// battleUnitStatusPuppet.
    /// </summary>
    public bool hasBattleUnitStatusPuppet { get { return HasComponent(BattleComponentsLookup.BattleUnitStatusPuppet); } }
}
