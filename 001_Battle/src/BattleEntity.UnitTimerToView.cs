/*
 * Declares the battle entity's typed component members for a set of unit timers, unit ids and
 * flags, view effect data and view listener lists. Each data component has a getter, a has-check
 * and Add, Replace and Remove methods, and all of them for one component share a single fixed slot
 * index. Add and Replace fill a component taken from CreateComponent and hand it to the entity.
 * Two flag components use a bool property instead. The listener lists have helpers that change the
 * stored list in place and then call Replace, so that replacement events fire.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using GameEnums;
using Views.Effect;

public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity
{
    /// <summary>
    /// Casts whatever sits in slot 498, so callers should check hasBattleUnitTimerAggroInterval
    /// first. The getter, has-check, Add, Replace and Remove below must all use the same index, or
    /// they would read and write different slots.
    /// </summary>
    public Battle.Unit.TimerAggroIntervalComponent battleUnitTimerAggroInterval { get { return (Battle.Unit.TimerAggroIntervalComponent)GetComponent(498); } }
    public bool hasBattleUnitTimerAggroInterval { get { return HasComponent(498); } }
    /// <summary>
    /// Entitas AddComponent raises an exception if the entity already holds this component, so use
    /// Add only for a first assignment and Replace otherwise.
    /// </summary>
    public void AddBattleUnitTimerAggroInterval(ObscuredFloat newValue) {
        var index = 498;
        // CreateComponent may return a recycled instance from the pool for this index, so Value is
        // always assigned before the component is attached, and stale data never leaks through.
        var component = (Battle.Unit.TimerAggroIntervalComponent)CreateComponent(index, typeof(Battle.Unit.TimerAggroIntervalComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present. It attaches a freshly filled instance at slot
    /// 498 rather than editing the current one, which lets replacement observers see the change.
    /// </summary>
    public void ReplaceBattleUnitTimerAggroInterval(ObscuredFloat newValue) {
        var index = 498;
        var component = (Battle.Unit.TimerAggroIntervalComponent)CreateComponent(index, typeof(Battle.Unit.TimerAggroIntervalComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas RemoveComponent raises an exception when slot 498 is empty, so guard with
    /// hasBattleUnitTimerAggroInterval when presence is uncertain.
    /// </summary>
    public void RemoveBattleUnitTimerAggroInterval() {
        RemoveComponent(498);
    }
    /// <summary>
    /// Same accessor pattern as the slot above, at index 499, also holding an ObscuredFloat Value.
    /// </summary>
    public Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent battleUnitTimerAssassinUnitFirstWarpDelay { get { return (Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent)GetComponent(499); } }
    public bool hasBattleUnitTimerAssassinUnitFirstWarpDelay { get { return HasComponent(499); } }
    public void AddBattleUnitTimerAssassinUnitFirstWarpDelay(ObscuredFloat newValue) {
        var index = 499;
        var component = (Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace at slot 499. It is safe to call whether or not the component is already attached.
    /// </summary>
    public void ReplaceBattleUnitTimerAssassinUnitFirstWarpDelay(ObscuredFloat newValue) {
        var index = 499;
        var component = (Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTimerAssassinUnitFirstWarpDelay() {
        RemoveComponent(499);
    }
    /// <summary>
    /// Slot 500. Same accessor pattern, with an ObscuredFloat Value.
    /// </summary>
    public Battle.Unit.TimerJumpDelayComponent battleUnitTimerJumpDelay { get { return (Battle.Unit.TimerJumpDelayComponent)GetComponent(500); } }
    public bool hasBattleUnitTimerJumpDelay { get { return HasComponent(500); } }
    public void AddBattleUnitTimerJumpDelay(ObscuredFloat newValue) {
        var index = 500;
        var component = (Battle.Unit.TimerJumpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerJumpDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitTimerJumpDelay(ObscuredFloat newValue) {
        var index = 500;
        var component = (Battle.Unit.TimerJumpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerJumpDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTimerJumpDelay() {
        RemoveComponent(500);
    }
    /// <summary>
    /// Slot 501. Same accessor pattern, with an ObscuredFloat Value.
    /// </summary>
    public Battle.Unit.TimerReturnJumpDelayComponent battleUnitTimerReturnJumpDelay { get { return (Battle.Unit.TimerReturnJumpDelayComponent)GetComponent(501); } }
    public bool hasBattleUnitTimerReturnJumpDelay { get { return HasComponent(501); } }
    public void AddBattleUnitTimerReturnJumpDelay(ObscuredFloat newValue) {
        var index = 501;
        var component = (Battle.Unit.TimerReturnJumpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerReturnJumpDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitTimerReturnJumpDelay(ObscuredFloat newValue) {
        var index = 501;
        var component = (Battle.Unit.TimerReturnJumpDelayComponent)CreateComponent(index, typeof(Battle.Unit.TimerReturnJumpDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTimerReturnJumpDelay() {
        RemoveComponent(501);
    }
    /// <summary>
    /// Slot 502 holds a plain Int32 Value rather than an ObscuredFloat. Otherwise it follows the
    /// same Add, Replace and Remove rules.
    /// </summary>
    public Battle.Unit.TokenParentEidComponent battleUnitTokenParentEid { get { return (Battle.Unit.TokenParentEidComponent)GetComponent(502); } }
    public bool hasBattleUnitTokenParentEid { get { return HasComponent(502); } }
    public void AddBattleUnitTokenParentEid(Int32 newValue) {
        var index = 502;
        var component = (Battle.Unit.TokenParentEidComponent)CreateComponent(index, typeof(Battle.Unit.TokenParentEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitTokenParentEid(Int32 newValue) {
        var index = 502;
        var component = (Battle.Unit.TokenParentEidComponent)CreateComponent(index, typeof(Battle.Unit.TokenParentEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTokenParentEid() {
        RemoveComponent(502);
    }
    /// <summary>
    /// Slot 503 stores its number in a field named Count, not Value. Code that reads it must use
    /// battleUnitTutoEventProcessed.Count.
    /// </summary>
    public Battle.Unit.Tuto.EventProcessedComponent battleUnitTutoEventProcessed { get { return (Battle.Unit.Tuto.EventProcessedComponent)GetComponent(503); } }
    public bool hasBattleUnitTutoEventProcessed { get { return HasComponent(503); } }
    /// <summary>
    /// To change the count after the first Add, call Replace with the new number. Calling Add again
    /// on an entity that already has slot 503 raises an exception.
    /// </summary>
    public void AddBattleUnitTutoEventProcessed(Int32 newCount) {
        var index = 503;
        var component = (Battle.Unit.Tuto.EventProcessedComponent)CreateComponent(index, typeof(Battle.Unit.Tuto.EventProcessedComponent));
        component.Count = newCount;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitTutoEventProcessed(Int32 newCount) {
        var index = 503;
        var component = (Battle.Unit.Tuto.EventProcessedComponent)CreateComponent(index, typeof(Battle.Unit.Tuto.EventProcessedComponent));
        component.Count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTutoEventProcessed() {
        RemoveComponent(503);
    }
    /// <summary>
    /// Slot 504 holds a List of Single named BonusRates.
    /// </summary>
    public Battle.Unit.URYU.BounceAttackBonusComponent battleUnitURYUBounceAttackBonus { get { return (Battle.Unit.URYU.BounceAttackBonusComponent)GetComponent(504); } }
    public bool hasBattleUnitURYUBounceAttackBonus { get { return HasComponent(504); } }
    /// <summary>
    /// Only the list reference is stored. Later changes to the caller's list show up in the
    /// component without any Replace call, so no replacement event fires for them.
    /// </summary>
    public void AddBattleUnitURYUBounceAttackBonus(List<Single> newBonusRates) {
        var index = 504;
        var component = (Battle.Unit.URYU.BounceAttackBonusComponent)CreateComponent(index, typeof(Battle.Unit.URYU.BounceAttackBonusComponent));
        component.BonusRates = newBonusRates;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitURYUBounceAttackBonus(List<Single> newBonusRates) {
        var index = 504;
        var component = (Battle.Unit.URYU.BounceAttackBonusComponent)CreateComponent(index, typeof(Battle.Unit.URYU.BounceAttackBonusComponent));
        component.BonusRates = newBonusRates;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitURYUBounceAttackBonus() {
        RemoveComponent(504);
    }
    public Battle.Unit.URYU.BounceAttackComponent battleUnitURYUBounceAttack { get { return (Battle.Unit.URYU.BounceAttackComponent)GetComponent(505); } }
    public bool hasBattleUnitURYUBounceAttack { get { return HasComponent(505); } }
    /// <summary>
    /// Slot 505 carries two fields, BounceLeft and BouncedUnitEids. Both are set on the pooled
    /// instance before it is attached, so neither keeps a value from an earlier use.
    /// </summary>
    public void AddBattleUnitURYUBounceAttack(Int32 newBounceLeft, HashSet<Int32> newBouncedUnitEids) {
        var index = 505;
        var component = (Battle.Unit.URYU.BounceAttackComponent)CreateComponent(index, typeof(Battle.Unit.URYU.BounceAttackComponent));
        component.BounceLeft = newBounceLeft;
        // The HashSet is stored by reference, like the list in slot 504. Adding ids to it later
        // changes the component in place.
        component.BouncedUnitEids = newBouncedUnitEids;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always assigns both fields, so a caller that only wants to change BounceLeft must pass the
    /// current set back in to keep it.
    /// </summary>
    public void ReplaceBattleUnitURYUBounceAttack(Int32 newBounceLeft, HashSet<Int32> newBouncedUnitEids) {
        var index = 505;
        var component = (Battle.Unit.URYU.BounceAttackComponent)CreateComponent(index, typeof(Battle.Unit.URYU.BounceAttackComponent));
        component.BounceLeft = newBounceLeft;
        component.BouncedUnitEids = newBouncedUnitEids;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitURYUBounceAttack() {
        RemoveComponent(505);
    }

    /// <summary>
    /// A flag component at slot 506. Presence of the component is the whole state, and the property
    /// reads it through HasComponent.
    /// </summary>
    public bool isBattleUnitUsingNormalAttack {
        get { return HasComponent(506); }
        set {
            // Setting the value it already has does nothing. This stops a second AddComponent or a
            // RemoveComponent on an empty slot, both of which raise exceptions in Entitas.
            if (value != isBattleUnitUsingNormalAttack) {
                var index = 506;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes a pooled instance when one exists, else the
                    // battleUnitUsingNormalAttackComponent instance. The component has no fields,
                    // so no values need to be set before it is added.
                    var component = (componentPool.Count > 0) ? componentPool.Pop() : battleUnitUsingNormalAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag at slot 507, with the same guard and pool-or-instance choice as the slot 506 flag
    /// above.
    /// </summary>
    public bool isBattleUnitUsingSkill {
        get { return HasComponent(507); }
        set {
            if (value != isBattleUnitUsingSkill) {
                var index = 507;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Falls back to the battleUnitUsingSkillComponent instance when the pool for
                    // slot 507 is empty.
                    var component = (componentPool.Count > 0) ? componentPool.Pop() : battleUnitUsingSkillComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Slot 508 holds an Int32 Value, with the same Add, Replace and Remove pattern.
    /// </summary>
    public Battle.Unit.WorldEidComponent battleUnitWorldEid { get { return (Battle.Unit.WorldEidComponent)GetComponent(508); } }
    public bool hasBattleUnitWorldEid { get { return HasComponent(508); } }
    public void AddBattleUnitWorldEid(Int32 newValue) {
        var index = 508;
        var component = (Battle.Unit.WorldEidComponent)CreateComponent(index, typeof(Battle.Unit.WorldEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitWorldEid(Int32 newValue) {
        var index = 508;
        var component = (Battle.Unit.WorldEidComponent)CreateComponent(index, typeof(Battle.Unit.WorldEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitWorldEid() {
        RemoveComponent(508);
    }
    /// <summary>
    /// Slot 509 stores a plain Single Value rather than an ObscuredFloat. Callers pass an ordinary
    /// float.
    /// </summary>
    public Battle.Unit.YUSNA.TimerEnhanceBuffComponent battleUnitYUSNATimerEnhanceBuff { get { return (Battle.Unit.YUSNA.TimerEnhanceBuffComponent)GetComponent(509); } }
    public bool hasBattleUnitYUSNATimerEnhanceBuff { get { return HasComponent(509); } }
    public void AddBattleUnitYUSNATimerEnhanceBuff(Single newValue) {
        var index = 509;
        var component = (Battle.Unit.YUSNA.TimerEnhanceBuffComponent)CreateComponent(index, typeof(Battle.Unit.YUSNA.TimerEnhanceBuffComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitYUSNATimerEnhanceBuff(Single newValue) {
        var index = 509;
        var component = (Battle.Unit.YUSNA.TimerEnhanceBuffComponent)CreateComponent(index, typeof(Battle.Unit.YUSNA.TimerEnhanceBuffComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitYUSNATimerEnhanceBuff() {
        RemoveComponent(509);
    }
    /// <summary>
    /// Slot 676 holds the list of IBattleViewAnyEffectDataListener objects registered on this
    /// entity.
    /// </summary>
    public BattleViewAnyEffectDataListenerComponent battleViewAnyEffectDataListener { get { return (BattleViewAnyEffectDataListenerComponent)GetComponent(676); } }
    public bool hasBattleViewAnyEffectDataListener { get { return HasComponent(676); } }
    /// <summary>
    /// Takes ownership of the given list by reference. The single-listener helpers below then add
    /// to and remove from this same list.
    /// </summary>
    public void AddBattleViewAnyEffectDataListener(List<IBattleViewAnyEffectDataListener> newValue) {
        var index = 676;
        var component = (BattleViewAnyEffectDataListenerComponent)CreateComponent(index, typeof(BattleViewAnyEffectDataListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewAnyEffectDataListener(List<IBattleViewAnyEffectDataListener> newValue) {
        var index = 676;
        var component = (BattleViewAnyEffectDataListenerComponent)CreateComponent(index, typeof(BattleViewAnyEffectDataListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewAnyEffectDataListener() {
        RemoveComponent(676);
    }

    /// <summary>
    /// Adds one listener. If no list exists yet, it creates one and attaches it through Replace,
    /// which also works when the slot is empty.
    /// </summary>
    public void AddBattleViewAnyEffectDataListener(IBattleViewAnyEffectDataListener value) {
        // Reuses the stored list when present, so earlier listeners are kept. For example, a list
        // holding A becomes A, B after adding B.
        var listeners = hasBattleViewAnyEffectDataListener
            ? battleViewAnyEffectDataListener.value
            : new List<IBattleViewAnyEffectDataListener>();
        // List.Add does not check for duplicates. Registering the same listener twice stores it
        // twice, and a single remove then leaves one copy behind.
        listeners.Add(value);
        // The list was already changed in place. Replace is called so that Entitas sees a
        // component replacement and observers are notified.
        ReplaceBattleViewAnyEffectDataListener(listeners);
    }

    /// <summary>
    /// Reads the component without a has-check, so it must only be called while slot 676 is
    /// present.
    /// </summary>
    public void RemoveBattleViewAnyEffectDataListener(IBattleViewAnyEffectDataListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleViewAnyEffectDataListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is
        // absent.
        listeners.Remove(value);
        // Example: the list holds B and removing B leaves it empty. With the default true the
        // component is removed. With false the empty list stays attached through Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleViewAnyEffectDataListener();
        } else {
            ReplaceBattleViewAnyEffectDataListener(listeners);
        }
    }
    /// <summary>
    /// Slot 677 keeps the listener list for effect-group changes, with the same helpers and rules
    /// as slot 676.
    /// </summary>
    public BattleViewAnyEffectGroupListenerComponent battleViewAnyEffectGroupListener { get { return (BattleViewAnyEffectGroupListenerComponent)GetComponent(677); } }
    public bool hasBattleViewAnyEffectGroupListener { get { return HasComponent(677); } }
    public void AddBattleViewAnyEffectGroupListener(List<IBattleViewAnyEffectGroupListener> newValue) {
        var index = 677;
        var component = (BattleViewAnyEffectGroupListenerComponent)CreateComponent(index, typeof(BattleViewAnyEffectGroupListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewAnyEffectGroupListener(List<IBattleViewAnyEffectGroupListener> newValue) {
        var index = 677;
        var component = (BattleViewAnyEffectGroupListenerComponent)CreateComponent(index, typeof(BattleViewAnyEffectGroupListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewAnyEffectGroupListener() {
        RemoveComponent(677);
    }

    /// <summary>
    /// Appends to the existing list or to a new one, then calls Replace so the change is announced.
    /// </summary>
    public void AddBattleViewAnyEffectGroupListener(IBattleViewAnyEffectGroupListener value) {
        var listeners = hasBattleViewAnyEffectGroupListener
            ? battleViewAnyEffectGroupListener.value
            : new List<IBattleViewAnyEffectGroupListener>();
        listeners.Add(value);
        ReplaceBattleViewAnyEffectGroupListener(listeners);
    }

    /// <summary>
    /// Needs slot 677 to be present. Removes the first match, and removes the component when the
    /// list empties, unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleViewAnyEffectGroupListener(IBattleViewAnyEffectGroupListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleViewAnyEffectGroupListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleViewAnyEffectGroupListener();
        } else {
            ReplaceBattleViewAnyEffectGroupListener(listeners);
        }
    }
    /// <summary>
    /// Slot 678 holds the body-effect listener list, following the same list and helper rules.
    /// </summary>
    public BattleViewAnyUnitBodyEffectListenerComponent battleViewAnyUnitBodyEffectListener { get { return (BattleViewAnyUnitBodyEffectListenerComponent)GetComponent(678); } }
    public bool hasBattleViewAnyUnitBodyEffectListener { get { return HasComponent(678); } }
    public void AddBattleViewAnyUnitBodyEffectListener(List<IBattleViewAnyUnitBodyEffectListener> newValue) {
        var index = 678;
        var component = (BattleViewAnyUnitBodyEffectListenerComponent)CreateComponent(index, typeof(BattleViewAnyUnitBodyEffectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewAnyUnitBodyEffectListener(List<IBattleViewAnyUnitBodyEffectListener> newValue) {
        var index = 678;
        var component = (BattleViewAnyUnitBodyEffectListenerComponent)CreateComponent(index, typeof(BattleViewAnyUnitBodyEffectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewAnyUnitBodyEffectListener() {
        RemoveComponent(678);
    }

    /// <summary>
    /// Adds the listener to the current list, or to a new one if slot 678 is empty. Duplicates are
    /// kept.
    /// </summary>
    public void AddBattleViewAnyUnitBodyEffectListener(IBattleViewAnyUnitBodyEffectListener value) {
        var listeners = hasBattleViewAnyUnitBodyEffectListener
            ? battleViewAnyUnitBodyEffectListener.value
            : new List<IBattleViewAnyUnitBodyEffectListener>();
        listeners.Add(value);
        ReplaceBattleViewAnyUnitBodyEffectListener(listeners);
    }

    /// <summary>
    /// Slot 678 must be present. Leaving removeComponentWhenEmpty as true drops the component once
    /// its last listener is gone.
    /// </summary>
    public void RemoveBattleViewAnyUnitBodyEffectListener(IBattleViewAnyUnitBodyEffectListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleViewAnyUnitBodyEffectListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleViewAnyUnitBodyEffectListener();
        } else {
            ReplaceBattleViewAnyUnitBodyEffectListener(listeners);
        }
    }
    /// <summary>
    /// Slot 543 records a DispelType in its Type field.
    /// </summary>
    public Battle.View.DispelHappenedComponent battleViewDispelHappened { get { return (Battle.View.DispelHappenedComponent)GetComponent(543); } }
    public bool hasBattleViewDispelHappened { get { return HasComponent(543); } }
    /// <summary>
    /// Adding while slot 543 is already filled raises an exception. Use Replace to record another
    /// dispel type on an entity that still holds one.
    /// </summary>
    public void AddBattleViewDispelHappened(DispelType newType) {
        var index = 543;
        var component = (Battle.View.DispelHappenedComponent)CreateComponent(index, typeof(Battle.View.DispelHappenedComponent));
        component.Type = newType;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewDispelHappened(DispelType newType) {
        var index = 543;
        var component = (Battle.View.DispelHappenedComponent)CreateComponent(index, typeof(Battle.View.DispelHappenedComponent));
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewDispelHappened() {
        RemoveComponent(543);
    }
    /// <summary>
    /// Slot 679 holds the listener list for dispel events, with single-listener helpers like those
    /// above.
    /// </summary>
    public BattleViewDispelHappenedListenerComponent battleViewDispelHappenedListener { get { return (BattleViewDispelHappenedListenerComponent)GetComponent(679); } }
    public bool hasBattleViewDispelHappenedListener { get { return HasComponent(679); } }
    public void AddBattleViewDispelHappenedListener(List<IBattleViewDispelHappenedListener> newValue) {
        var index = 679;
        var component = (BattleViewDispelHappenedListenerComponent)CreateComponent(index, typeof(BattleViewDispelHappenedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewDispelHappenedListener(List<IBattleViewDispelHappenedListener> newValue) {
        var index = 679;
        var component = (BattleViewDispelHappenedListenerComponent)CreateComponent(index, typeof(BattleViewDispelHappenedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewDispelHappenedListener() {
        RemoveComponent(679);
    }

    /// <summary>
    /// Adds to the existing list or to a new one, then replaces it, so the same listener can appear
    /// more than once.
    /// </summary>
    public void AddBattleViewDispelHappenedListener(IBattleViewDispelHappenedListener value) {
        var listeners = hasBattleViewDispelHappenedListener
            ? battleViewDispelHappenedListener.value
            : new List<IBattleViewDispelHappenedListener>();
        listeners.Add(value);
        ReplaceBattleViewDispelHappenedListener(listeners);
    }

    /// <summary>
    /// Requires slot 679 to be present. Only the first matching entry is removed.
    /// </summary>
    public void RemoveBattleViewDispelHappenedListener(IBattleViewDispelHappenedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleViewDispelHappenedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleViewDispelHappenedListener();
        } else {
            ReplaceBattleViewDispelHappenedListener(listeners);
        }
    }
    /// <summary>
    /// Slot 544 holds three fields, Data, Delay and Activated, and every Add or Replace sets all
    /// three.
    /// </summary>
    public Battle.View.EffectDataComponent battleViewEffectData { get { return (Battle.View.EffectDataComponent)GetComponent(544); } }
    public bool hasBattleViewEffectData { get { return HasComponent(544); } }
    public void AddBattleViewEffectData(EffectData newData, Single newDelay, Boolean newActivated) {
        var index = 544;
        var component = (Battle.View.EffectDataComponent)CreateComponent(index, typeof(Battle.View.EffectDataComponent));
        component.Data = newData;
        component.Delay = newDelay;
        component.Activated = newActivated;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change only Delay or Activated, the caller must pass the current Data again, because all
    /// three fields are overwritten.
    /// </summary>
    public void ReplaceBattleViewEffectData(EffectData newData, Single newDelay, Boolean newActivated) {
        var index = 544;
        var component = (Battle.View.EffectDataComponent)CreateComponent(index, typeof(Battle.View.EffectDataComponent));
        component.Data = newData;
        component.Delay = newDelay;
        component.Activated = newActivated;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewEffectData() {
        RemoveComponent(544);
    }
    /// <summary>
    /// Slot 545 pairs an EditableEffectGroupData with an Activated flag.
    /// </summary>
    public Battle.View.EffectGroupComponent battleViewEffectGroup { get { return (Battle.View.EffectGroupComponent)GetComponent(545); } }
    public bool hasBattleViewEffectGroup { get { return HasComponent(545); } }
    public void AddBattleViewEffectGroup(EditableEffectGroupData newData, Boolean newActivated) {
        var index = 545;
        var component = (Battle.View.EffectGroupComponent)CreateComponent(index, typeof(Battle.View.EffectGroupComponent));
        component.Data = newData;
        component.Activated = newActivated;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets both Data and Activated on a new instance before replacing, so a partial update still
    /// needs the current value of the other field.
    /// </summary>
    public void ReplaceBattleViewEffectGroup(EditableEffectGroupData newData, Boolean newActivated) {
        var index = 545;
        var component = (Battle.View.EffectGroupComponent)CreateComponent(index, typeof(Battle.View.EffectGroupComponent));
        component.Data = newData;
        component.Activated = newActivated;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewEffectGroup() {
        RemoveComponent(545);
    }
    /// <summary>
    /// Slot 546 holds an Int32 Value with the usual Add, Replace and Remove behavior.
    /// </summary>
    public Battle.View.IncidentGoldHPStepComponent battleViewIncidentGoldHPStep { get { return (Battle.View.IncidentGoldHPStepComponent)GetComponent(546); } }
    public bool hasBattleViewIncidentGoldHPStep { get { return HasComponent(546); } }
    public void AddBattleViewIncidentGoldHPStep(Int32 newValue) {
        var index = 546;
        var component = (Battle.View.IncidentGoldHPStepComponent)CreateComponent(index, typeof(Battle.View.IncidentGoldHPStepComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewIncidentGoldHPStep(Int32 newValue) {
        var index = 546;
        var component = (Battle.View.IncidentGoldHPStepComponent)CreateComponent(index, typeof(Battle.View.IncidentGoldHPStepComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewIncidentGoldHPStep() {
        RemoveComponent(546);
    }
    /// <summary>
    /// Slot 547 records a RecoveryType in its Type field, in the same way slot 543 records a
    /// DispelType.
    /// </summary>
    public Battle.View.RecoveryHappenedComponent battleViewRecoveryHappened { get { return (Battle.View.RecoveryHappenedComponent)GetComponent(547); } }
    public bool hasBattleViewRecoveryHappened { get { return HasComponent(547); } }
    /// <summary>
    /// Adding a second time raises an exception while slot 547 is still attached. Replace
    /// overwrites it instead.
    /// </summary>
    public void AddBattleViewRecoveryHappened(RecoveryType newType) {
        var index = 547;
        var component = (Battle.View.RecoveryHappenedComponent)CreateComponent(index, typeof(Battle.View.RecoveryHappenedComponent));
        component.Type = newType;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewRecoveryHappened(RecoveryType newType) {
        var index = 547;
        var component = (Battle.View.RecoveryHappenedComponent)CreateComponent(index, typeof(Battle.View.RecoveryHappenedComponent));
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewRecoveryHappened() {
        RemoveComponent(547);
    }
    /// <summary>
    /// Slot 680 stores the listener list for recovery events. It offers only the whole-list Add,
    /// Replace and Remove methods.
    /// </summary>
    public BattleViewRecoveryHappenedListenerComponent battleViewRecoveryHappenedListener { get { return (BattleViewRecoveryHappenedListenerComponent)GetComponent(680); } }
    public bool hasBattleViewRecoveryHappenedListener { get { return HasComponent(680); } }
    /// <summary>
    /// The list is stored by reference. To add one listener, read
    /// battleViewRecoveryHappenedListener.value when present, append to it and pass the list back
    /// through Replace so observers are notified.
    /// </summary>
    public void AddBattleViewRecoveryHappenedListener(List<IBattleViewRecoveryHappenedListener> newValue) {
        var index = 680;
        var component = (BattleViewRecoveryHappenedListenerComponent)CreateComponent(index, typeof(BattleViewRecoveryHappenedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleViewRecoveryHappenedListener(List<IBattleViewRecoveryHappenedListener> newValue) {
        var index = 680;
        var component = (BattleViewRecoveryHappenedListenerComponent)CreateComponent(index, typeof(BattleViewRecoveryHappenedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleViewRecoveryHappenedListener() {
        RemoveComponent(680);
    }
}
