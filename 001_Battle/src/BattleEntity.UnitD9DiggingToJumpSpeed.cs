/*
 * Gives BattleEntity typed accessors for a run of battle-unit components, each kept in the entity
 * slot that a BattleComponentsLookup index names. Value-carrying components get a getter, a
 * has-check and Add, Replace and Remove methods. These fill an instance from CreateComponent with
 * the arguments, then pass it to the entity's AddComponent, ReplaceComponent or RemoveComponent.
 * Marker components carry no data and get a single bool property whose setter adds or removes the
 * marker. The getters need the component to be present, so callers test the matching has-property
 * first. The return-position listener methods keep a list of listeners inside a component and
 * replace that component after each edit so the change is announced.
 */
using Entitas;
using System.Collections.Generic;
using Battle;
using Battle.Unit;
using Battle.Unit.D9;
using Battle.Unit.ERIKA;
using Battle.Unit.HANNAH;
using Battle.Unit.HELENA;
using Battle.Unit.DOPE;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using System.Numerics;

public sealed partial class BattleEntity : Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {

    /// <summary>
    /// Marker flag for D9 digging in. Reading it tests for the component, setting it true adds the
    /// marker and setting it false removes it. A write equal to the current state does nothing, so
    /// a second true never reaches AddComponent, which in Entitas rejects a component the entity
    /// already has.
    /// </summary>
    public bool isBattleUnitD9DiggingIn {
        get { return HasComponent(BattleComponentsLookup.BattleUnitD9DiggingIn); }
        set {
            if (value != isBattleUnitD9DiggingIn) {
                var index = BattleComponentsLookup.BattleUnitD9DiggingIn;
                if (value) {
                    // Takes an instance from the slot's component pool when one is waiting.
                    // Otherwise it falls back to the battleUnitD9DiggingInComponent member, so
                    // this setter never constructs a new object itself.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.D9.DiggingInComponent)componentPool.Pop()
                            : battleUnitD9DiggingInComponent;

                    // Adding triggers the entity's component-added event, so groups and reactive
                    // systems matching this marker see the entity from here on.
                    AddComponent(index, component);
                } else {
                    // Only reached when the marker is present, because the guard above filters
                    // equal writes. Entitas RemoveComponent therefore cannot fail here, and it
                    // returns the instance to the slot's pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same add-on-true, remove-on-false rule for the digging-out marker, with equal writes
    /// ignored. Nothing here clears isBattleUnitD9DiggingIn, so both markers can be set at once
    /// unless a caller clears one.
    /// </summary>
    public bool isBattleUnitD9DiggingOut {
        get { return HasComponent(BattleComponentsLookup.BattleUnitD9DiggingOut); }
        set {
            if (value != isBattleUnitD9DiggingOut) {
                var index = BattleComponentsLookup.BattleUnitD9DiggingOut;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Uses a pooled instance if there is one, else the
                    // battleUnitD9DiggingOutComponent member, as the digging-in flag does.
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.D9.DiggingOutComponent)componentPool.Pop()
                            : battleUnitD9DiggingOutComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag for the D9 on-skill state, using the same guarded add and remove as the digging
    /// markers.
    /// </summary>
    public bool isBattleUnitD9OnSkill {
        get { return HasComponent(BattleComponentsLookup.BattleUnitD9OnSkill); }
        set {
            if (value != isBattleUnitD9OnSkill) {
                var index = BattleComponentsLookup.BattleUnitD9OnSkill;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.D9.OnSkillComponent)componentPool.Pop()
                            : battleUnitD9OnSkillComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored return-position component. Entitas GetComponent throws when the slot is
    /// empty, so check hasBattleUnitD9ReturnPosition before reading.
    /// </summary>
    public Battle.Unit.D9.ReturnPositionComponent battleUnitD9ReturnPosition { get { return (Battle.Unit.D9.ReturnPositionComponent)GetComponent(BattleComponentsLookup.BattleUnitD9ReturnPosition); } }
    public bool hasBattleUnitD9ReturnPosition { get { return HasComponent(BattleComponentsLookup.BattleUnitD9ReturnPosition); } }

    /// <summary>
    /// Precondition: the entity must not have this component yet, since Entitas AddComponent throws
    /// on a duplicate; use the Replace method to overwrite. Both ids are assigned because
    /// CreateComponent may return a pooled instance that still holds old values.
    /// </summary>
    public void AddBattleUnitD9ReturnPosition(int newD9UnitEid, int newOwnerUnitEid) {
        var index = BattleComponentsLookup.BattleUnitD9ReturnPosition;
        // CreateComponent pops a pooled instance for this slot when available and only builds a
        // new ReturnPositionComponent when the pool is empty.
        var component = (Battle.Unit.D9.ReturnPositionComponent)CreateComponent(index, typeof(Battle.Unit.D9.ReturnPositionComponent));
        component.D9UnitEid = newD9UnitEid;
        component.OwnerUnitEid = newOwnerUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Safe to call whether or not the component exists. Entitas ReplaceComponent adds it when
    /// absent. When present, it swaps in this filled instance, raises the replaced event and
    /// returns the previous instance to the pool.
    /// </summary>
    public void ReplaceBattleUnitD9ReturnPosition(int newD9UnitEid, int newOwnerUnitEid) {
        var index = BattleComponentsLookup.BattleUnitD9ReturnPosition;
        var component = (Battle.Unit.D9.ReturnPositionComponent)CreateComponent(index, typeof(Battle.Unit.D9.ReturnPositionComponent));
        component.D9UnitEid = newD9UnitEid;
        component.OwnerUnitEid = newOwnerUnitEid;
        // A fresh instance is passed instead of editing the current one, so the replaced event
        // carries distinct previous and new components.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Precondition: the component must be present, because Entitas RemoveComponent throws on an
    /// empty slot.
    /// </summary>
    public void RemoveBattleUnitD9ReturnPosition() {
        RemoveComponent(BattleComponentsLookup.BattleUnitD9ReturnPosition);
    }

    /// <summary>
    /// Holds the list of objects registered for return-position notifications; reading it throws
    /// when no listener component is attached.
    /// </summary>
    public BattleUnitD9ReturnPositionListenerComponent battleUnitD9ReturnPositionListener { get { return (BattleUnitD9ReturnPositionListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitD9ReturnPositionListener); } }
    public bool hasBattleUnitD9ReturnPositionListener { get { return HasComponent(BattleComponentsLookup.BattleUnitD9ReturnPositionListener); } }

    /// <summary>
    /// Stores the caller's list by reference rather than copying it. Later changes to that list are
    /// visible through the component, and the shared list is what the single-listener helpers below
    /// edit.
    /// </summary>
    public void AddBattleUnitD9ReturnPositionListener(List<IBattleUnitD9ReturnPositionListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitD9ReturnPositionListener;
        var component = (BattleUnitD9ReturnPositionListenerComponent)CreateComponent(index, typeof(BattleUnitD9ReturnPositionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps the given list in a new component instance and replaces the old one. It adds the
    /// component if it was missing.
    /// </summary>
    public void ReplaceBattleUnitD9ReturnPositionListener(List<IBattleUnitD9ReturnPositionListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitD9ReturnPositionListener;
        var component = (BattleUnitD9ReturnPositionListenerComponent)CreateComponent(index, typeof(BattleUnitD9ReturnPositionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener component and every registered listener with it; it fails if the
    /// component is absent.
    /// </summary>
    public void RemoveBattleUnitD9ReturnPositionListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitD9ReturnPositionListener);
    }

    /// <summary>
    /// Registers one listener. It reuses the current list when the component exists, otherwise it
    /// starts an empty one, then replaces the component. Example: with no component, registering A
    /// yields [A] and adds the component; registering B next gives [A, B] in the same list object.
    /// Duplicates are not filtered, so registering A twice stores it twice.
    /// </summary>
    public void AddBattleUnitD9ReturnPositionListener(IBattleUnitD9ReturnPositionListener value) {
        var listeners = hasBattleUnitD9ReturnPositionListener
            ? battleUnitD9ReturnPositionListener.value
            : new List<IBattleUnitD9ReturnPositionListener>();
        listeners.Add(value);
        // Replace covers both branches: it adds the component when the list was just created and
        // refreshes it when the list already existed.
        ReplaceBattleUnitD9ReturnPositionListener(listeners);
    }

    /// <summary>
    /// Unregisters one listener. The listener component must exist, since the getter throws
    /// otherwise. List.Remove takes out only the first matching entry and does nothing for an
    /// unknown listener. Example: from [A], removing A with the default flag leaves 0 entries and
    /// removes the component. With removeComponentWhenEmpty false, the component is kept holding an
    /// empty list.
    /// </summary>
    public void RemoveBattleUnitD9ReturnPositionListener(IBattleUnitD9ReturnPositionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitD9ReturnPositionListener.value;
        listeners.Remove(value);
        // The component is only removed when the caller allows it and the list has just become
        // empty; every other case replaces it with the edited list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitD9ReturnPositionListener();
        } else {
            ReplaceBattleUnitD9ReturnPositionListener(listeners);
        }
    }
    /// <summary>
    /// D9 dig-delay timer value, held as an ObscuredFloat from the CodeStage anti-cheat library,
    /// which keeps the number encoded in memory; reading it without the component throws.
    /// </summary>
    public Battle.Unit.D9.TimerDigDelayComponent battleUnitD9TimerDigDelay { get { return (Battle.Unit.D9.TimerDigDelayComponent)GetComponent(BattleComponentsLookup.BattleUnitD9TimerDigDelay); } }
    public bool hasBattleUnitD9TimerDigDelay { get { return HasComponent(BattleComponentsLookup.BattleUnitD9TimerDigDelay); } }

    /// <summary>
    /// Precondition: no dig-delay component yet; for a timer already running, use
    /// ReplaceBattleUnitD9TimerDigDelay so the new value overwrites the old one.
    /// </summary>
    public void AddBattleUnitD9TimerDigDelay(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitD9TimerDigDelay;
        var component = (Battle.Unit.D9.TimerDigDelayComponent)CreateComponent(index, typeof(Battle.Unit.D9.TimerDigDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites the dig-delay value and raises the replaced event if one was present.
    /// </summary>
    public void ReplaceBattleUnitD9TimerDigDelay(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitD9TimerDigDelay;
        var component = (Battle.Unit.D9.TimerDigDelayComponent)CreateComponent(index, typeof(Battle.Unit.D9.TimerDigDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails when no dig-delay component is attached.
    /// </summary>
    public void RemoveBattleUnitD9TimerDigDelay() {
        RemoveComponent(BattleComponentsLookup.BattleUnitD9TimerDigDelay);
    }
    /// <summary>
    /// DOPE selected skill index, stored as a plain int, unlike the obscured numeric values
    /// elsewhere in this class.
    /// </summary>
    public Battle.Unit.DOPE.SelectedSkillIndexComponent battleUnitDOPESelectedSkillIndex { get { return (Battle.Unit.DOPE.SelectedSkillIndexComponent)GetComponent(BattleComponentsLookup.BattleUnitDOPESelectedSkillIndex); } }
    public bool hasBattleUnitDOPESelectedSkillIndex { get { return HasComponent(BattleComponentsLookup.BattleUnitDOPESelectedSkillIndex); } }

    /// <summary>
    /// Stores the index as given; no range check is done here, so bounds are up to the code that
    /// reads it.
    /// </summary>
    public void AddBattleUnitDOPESelectedSkillIndex(int newValue) {
        var index = BattleComponentsLookup.BattleUnitDOPESelectedSkillIndex;
        var component = (Battle.Unit.DOPE.SelectedSkillIndexComponent)CreateComponent(index, typeof(Battle.Unit.DOPE.SelectedSkillIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the index component when missing, else swaps in a new instance with this index.
    /// </summary>
    public void ReplaceBattleUnitDOPESelectedSkillIndex(int newValue) {
        var index = BattleComponentsLookup.BattleUnitDOPESelectedSkillIndex;
        var component = (Battle.Unit.DOPE.SelectedSkillIndexComponent)CreateComponent(index, typeof(Battle.Unit.DOPE.SelectedSkillIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitDOPESelectedSkillIndex() {
        RemoveComponent(BattleComponentsLookup.BattleUnitDOPESelectedSkillIndex);
    }
    /// <summary>
    /// Tick value recorded for a dead unit, held as an ObscuredLong so it stays encoded in memory.
    /// </summary>
    public Battle.Unit.DeadTickComponent battleUnitDeadTick { get { return (Battle.Unit.DeadTickComponent)GetComponent(BattleComponentsLookup.BattleUnitDeadTick); } }
    public bool hasBattleUnitDeadTick { get { return HasComponent(BattleComponentsLookup.BattleUnitDeadTick); } }

    /// <summary>
    /// Precondition: no dead-tick component yet; AddComponent throws if the unit already has one.
    /// </summary>
    public void AddBattleUnitDeadTick(ObscuredLong newValue) {
        var index = BattleComponentsLookup.BattleUnitDeadTick;
        var component = (Battle.Unit.DeadTickComponent)CreateComponent(index, typeof(Battle.Unit.DeadTickComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the stored tick or adds it if absent.
    /// </summary>
    public void ReplaceBattleUnitDeadTick(ObscuredLong newValue) {
        var index = BattleComponentsLookup.BattleUnitDeadTick;
        var component = (Battle.Unit.DeadTickComponent)CreateComponent(index, typeof(Battle.Unit.DeadTickComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitDeadTick() {
        RemoveComponent(BattleComponentsLookup.BattleUnitDeadTick);
    }
    /// <summary>
    /// Deck skill bonus rate for the unit, held as an ObscuredFloat; reading it without the
    /// component throws.
    /// </summary>
    public Battle.Unit.DeckSkillBonusComponent battleUnitDeckSkillBonus { get { return (Battle.Unit.DeckSkillBonusComponent)GetComponent(BattleComponentsLookup.BattleUnitDeckSkillBonus); } }
    public bool hasBattleUnitDeckSkillBonus { get { return HasComponent(BattleComponentsLookup.BattleUnitDeckSkillBonus); } }

    /// <summary>
    /// Stores the rate unchanged; no clamping or range check happens here.
    /// </summary>
    public void AddBattleUnitDeckSkillBonus(ObscuredFloat newBonusRate) {
        var index = BattleComponentsLookup.BattleUnitDeckSkillBonus;
        var component = (Battle.Unit.DeckSkillBonusComponent)CreateComponent(index, typeof(Battle.Unit.DeckSkillBonusComponent));
        component.BonusRate = newBonusRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the bonus rate, raising the replaced event when a previous rate was
    /// present.
    /// </summary>
    public void ReplaceBattleUnitDeckSkillBonus(ObscuredFloat newBonusRate) {
        var index = BattleComponentsLookup.BattleUnitDeckSkillBonus;
        var component = (Battle.Unit.DeckSkillBonusComponent)CreateComponent(index, typeof(Battle.Unit.DeckSkillBonusComponent));
        component.BonusRate = newBonusRate;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitDeckSkillBonus() {
        RemoveComponent(BattleComponentsLookup.BattleUnitDeckSkillBonus);
    }


    /// <summary>
    /// Marker flag for a dropped unit. Equal writes are ignored, true adds the marker and false
    /// removes it.
    /// </summary>
    public bool isBattleUnitDropped {
        get { return HasComponent(BattleComponentsLookup.BattleUnitDropped); }
        set {
            if (value != isBattleUnitDropped) {
                var index = BattleComponentsLookup.BattleUnitDropped;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled DroppedComponent when one is waiting, else the
                    // battleUnitDroppedComponent member.
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.DroppedComponent)componentPool.Pop()
                            : battleUnitDroppedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Dropper data: a list of unit drop entries and a list of float delays; reading it without the
    /// component throws.
    /// </summary>
    public Battle.UnitDropperComponent battleUnitDropper { get { return (Battle.UnitDropperComponent)GetComponent(BattleComponentsLookup.BattleUnitDropper); } }
    public bool hasBattleUnitDropper { get { return HasComponent(BattleComponentsLookup.BattleUnitDropper); } }

    /// <summary>
    /// Both lists are stored by reference, not copied. Nothing here checks that they are non-null
    /// or of equal length, so callers must keep them consistent.
    /// </summary>
    public void AddBattleUnitDropper(List<Battle.UnitDropData> newUnitDropList, List<float> newUnitDropDelay) {
        var index = BattleComponentsLookup.BattleUnitDropper;
        var component = (Battle.UnitDropperComponent)CreateComponent(index, typeof(Battle.UnitDropperComponent));
        component.UnitDropList = newUnitDropList;
        component.UnitDropDelay = newUnitDropDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both lists together in one new instance; the previous instance goes back to the
    /// pool.
    /// </summary>
    public void ReplaceBattleUnitDropper(List<Battle.UnitDropData> newUnitDropList, List<float> newUnitDropDelay) {
        var index = BattleComponentsLookup.BattleUnitDropper;
        var component = (Battle.UnitDropperComponent)CreateComponent(index, typeof(Battle.UnitDropperComponent));
        component.UnitDropList = newUnitDropList;
        component.UnitDropDelay = newUnitDropDelay;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails when no dropper component is attached.
    /// </summary>
    public void RemoveBattleUnitDropper() {
        RemoveComponent(BattleComponentsLookup.BattleUnitDropper);
    }
    /// <summary>
    /// ERIKA normal-attack target, held as an entity id rather than a reference to the target
    /// entity; reading it without the component throws.
    /// </summary>
    public Battle.Unit.ERIKA.NormalAttackTargetComponent battleUnitERIKANormalAttackTarget { get { return (Battle.Unit.ERIKA.NormalAttackTargetComponent)GetComponent(BattleComponentsLookup.BattleUnitERIKANormalAttackTarget); } }
    public bool hasBattleUnitERIKANormalAttackTarget { get { return HasComponent(BattleComponentsLookup.BattleUnitERIKANormalAttackTarget); } }

    /// <summary>
    /// Stores the id as given; nothing here checks that an entity with that id exists.
    /// </summary>
    public void AddBattleUnitERIKANormalAttackTarget(int newEid) {
        var index = BattleComponentsLookup.BattleUnitERIKANormalAttackTarget;
        var component = (Battle.Unit.ERIKA.NormalAttackTargetComponent)CreateComponent(index, typeof(Battle.Unit.ERIKA.NormalAttackTargetComponent));
        component.Eid = newEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Retargets by replacing the component, which raises the replaced event, or adds it when no
    /// target was set.
    /// </summary>
    public void ReplaceBattleUnitERIKANormalAttackTarget(int newEid) {
        var index = BattleComponentsLookup.BattleUnitERIKANormalAttackTarget;
        var component = (Battle.Unit.ERIKA.NormalAttackTargetComponent)CreateComponent(index, typeof(Battle.Unit.ERIKA.NormalAttackTargetComponent));
        component.Eid = newEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitERIKANormalAttackTarget() {
        RemoveComponent(BattleComponentsLookup.BattleUnitERIKANormalAttackTarget);
    }
    /// <summary>
    /// ERIKA return position as a Vector2 value; reading it without the component throws.
    /// </summary>
    public Battle.Unit.ERIKA.ReturnPositionComponent battleUnitERIKAReturnPosition { get { return (Battle.Unit.ERIKA.ReturnPositionComponent)GetComponent(BattleComponentsLookup.BattleUnitERIKAReturnPosition); } }
    public bool hasBattleUnitERIKAReturnPosition { get { return HasComponent(BattleComponentsLookup.BattleUnitERIKAReturnPosition); } }

    /// <summary>
    /// Precondition: no return position stored yet; use the Replace method to move an existing one.
    /// </summary>
    public void AddBattleUnitERIKAReturnPosition(Vector2 newValue) {
        var index = BattleComponentsLookup.BattleUnitERIKAReturnPosition;
        var component = (Battle.Unit.ERIKA.ReturnPositionComponent)CreateComponent(index, typeof(Battle.Unit.ERIKA.ReturnPositionComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the stored position or adds it when absent.
    /// </summary>
    public void ReplaceBattleUnitERIKAReturnPosition(Vector2 newValue) {
        var index = BattleComponentsLookup.BattleUnitERIKAReturnPosition;
        var component = (Battle.Unit.ERIKA.ReturnPositionComponent)CreateComponent(index, typeof(Battle.Unit.ERIKA.ReturnPositionComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitERIKAReturnPosition() {
        RemoveComponent(BattleComponentsLookup.BattleUnitERIKAReturnPosition);
    }


    /// <summary>
    /// Marker flag for enlarging a unit when it appears, using the same guarded add and remove as
    /// the other markers.
    /// </summary>
    public bool isBattleUnitEnlargeWhenAppear {
        get { return HasComponent(BattleComponentsLookup.BattleUnitEnlargeWhenAppear); }
        set {
            if (value != isBattleUnitEnlargeWhenAppear) {
                var index = BattleComponentsLookup.BattleUnitEnlargeWhenAppear;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pops a pooled instance if available, else uses the
                    // battleUnitEnlargeWhenAppearComponent member.
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.EnlargeWhenAppearComponent)componentPool.Pop()
                            : battleUnitEnlargeWhenAppearComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag for forcing aggro to unlock. It is present or absent with no data, and equal
    /// writes do nothing.
    /// </summary>
    public bool isBattleUnitForceUnlockAggro {
        get { return HasComponent(BattleComponentsLookup.BattleUnitForceUnlockAggro); }
        set {
            if (value != isBattleUnitForceUnlockAggro) {
                var index = BattleComponentsLookup.BattleUnitForceUnlockAggro;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.ForceUnlockAggroComponent)componentPool.Pop()
                            : battleUnitForceUnlockAggroComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Holds two UnitAI references, one for normal behaviour and one for skill behaviour; reading
    /// it without the component throws.
    /// </summary>
    public Battle.Unit.GDAIComponent battleUnitGDAI { get { return (Battle.Unit.GDAIComponent)GetComponent(BattleComponentsLookup.BattleUnitGDAI); } }
    public bool hasBattleUnitGDAI { get { return HasComponent(BattleComponentsLookup.BattleUnitGDAI); } }

    /// <summary>
    /// Stores both AI references as given, without null checks; precondition: no GDAI component
    /// yet.
    /// </summary>
    public void AddBattleUnitGDAI(UnitAI newNormalAI, UnitAI newSkillAI) {
        var index = BattleComponentsLookup.BattleUnitGDAI;
        var component = (Battle.Unit.GDAIComponent)CreateComponent(index, typeof(Battle.Unit.GDAIComponent));
        component.NormalAI = newNormalAI;
        component.SkillAI = newSkillAI;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in both AI references together through one new component instance, or adds them if the
    /// component is missing.
    /// </summary>
    public void ReplaceBattleUnitGDAI(UnitAI newNormalAI, UnitAI newSkillAI) {
        var index = BattleComponentsLookup.BattleUnitGDAI;
        var component = (Battle.Unit.GDAIComponent)CreateComponent(index, typeof(Battle.Unit.GDAIComponent));
        component.NormalAI = newNormalAI;
        component.SkillAI = newSkillAI;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitGDAI() {
        RemoveComponent(BattleComponentsLookup.BattleUnitGDAI);
    }
    /// <summary>
    /// HANNAH type A skill attack state, reduced to an ObscuredInt count of attacks left.
    /// </summary>
    public Battle.Unit.HANNAH.TypeASkillAttackComponent battleUnitHANNAHTypeASkillAttack { get { return (Battle.Unit.HANNAH.TypeASkillAttackComponent)GetComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillAttack); } }
    public bool hasBattleUnitHANNAHTypeASkillAttack { get { return HasComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillAttack); } }

    /// <summary>
    /// Precondition: no such component yet. The starting count is stored unchanged, with no check
    /// that it is positive.
    /// </summary>
    public void AddBattleUnitHANNAHTypeASkillAttack(ObscuredInt newCountLeft) {
        var index = BattleComponentsLookup.BattleUnitHANNAHTypeASkillAttack;
        var component = (Battle.Unit.HANNAH.TypeASkillAttackComponent)CreateComponent(index, typeof(Battle.Unit.HANNAH.TypeASkillAttackComponent));
        component.CountLeft = newCountLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Lowering the count means calling this again with the new value. A fresh instance is stored
    /// each time, so the replaced event fires on every update.
    /// </summary>
    public void ReplaceBattleUnitHANNAHTypeASkillAttack(ObscuredInt newCountLeft) {
        var index = BattleComponentsLookup.BattleUnitHANNAHTypeASkillAttack;
        var component = (Battle.Unit.HANNAH.TypeASkillAttackComponent)CreateComponent(index, typeof(Battle.Unit.HANNAH.TypeASkillAttackComponent));
        component.CountLeft = newCountLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitHANNAHTypeASkillAttack() {
        RemoveComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillAttack);
    }
    /// <summary>
    /// HANNAH type A skill targets as a list of ObscuredInt entity ids; reading it without the
    /// component throws.
    /// </summary>
    public Battle.Unit.HANNAH.TypeASkillTargetListComponent battleUnitHANNAHTypeASkillTargetList { get { return (Battle.Unit.HANNAH.TypeASkillTargetListComponent)GetComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillTargetList); } }
    public bool hasBattleUnitHANNAHTypeASkillTargetList { get { return HasComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillTargetList); } }

    /// <summary>
    /// Keeps the caller's list by reference, so later edits to that list change the stored targets
    /// without raising any event.
    /// </summary>
    public void AddBattleUnitHANNAHTypeASkillTargetList(List<ObscuredInt> newUnitEids) {
        var index = BattleComponentsLookup.BattleUnitHANNAHTypeASkillTargetList;
        var component = (Battle.Unit.HANNAH.TypeASkillTargetListComponent)CreateComponent(index, typeof(Battle.Unit.HANNAH.TypeASkillTargetListComponent));
        component.UnitEids = newUnitEids;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a new list, or with the same list object, still raises the replaced event,
    /// which a plain edit of the list does not.
    /// </summary>
    public void ReplaceBattleUnitHANNAHTypeASkillTargetList(List<ObscuredInt> newUnitEids) {
        var index = BattleComponentsLookup.BattleUnitHANNAHTypeASkillTargetList;
        var component = (Battle.Unit.HANNAH.TypeASkillTargetListComponent)CreateComponent(index, typeof(Battle.Unit.HANNAH.TypeASkillTargetListComponent));
        component.UnitEids = newUnitEids;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitHANNAHTypeASkillTargetList() {
        RemoveComponent(BattleComponentsLookup.BattleUnitHANNAHTypeASkillTargetList);
    }


    /// <summary>
    /// Marker flag recording that the HANNAH type C skill attack has triggered; equal writes are
    /// ignored.
    /// </summary>
    public bool isBattleUnitHANNAHTypeCSkillAttackTriggered {
        get { return HasComponent(BattleComponentsLookup.BattleUnitHANNAHTypeCSkillAttackTriggered); }
        set {
            if (value != isBattleUnitHANNAHTypeCSkillAttackTriggered) {
                var index = BattleComponentsLookup.BattleUnitHANNAHTypeCSkillAttackTriggered;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled TypeCSkillAttackTriggeredComponent when one exists, else the
                    // battleUnitHANNAHTypeCSkillAttackTriggeredComponent member.
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.HANNAH.TypeCSkillAttackTriggeredComponent)componentPool.Pop()
                            : battleUnitHANNAHTypeCSkillAttackTriggeredComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// HELENA skill heal delay timer, held as an ObscuredFloat; reading it without the component
    /// throws.
    /// </summary>
    public Battle.Unit.HELENA.TimerSkillHealDelayComponent battleUnitHELENATimerSkillHealDelay { get { return (Battle.Unit.HELENA.TimerSkillHealDelayComponent)GetComponent(BattleComponentsLookup.BattleUnitHELENATimerSkillHealDelay); } }
    public bool hasBattleUnitHELENATimerSkillHealDelay { get { return HasComponent(BattleComponentsLookup.BattleUnitHELENATimerSkillHealDelay); } }

    /// <summary>
    /// Precondition: no heal-delay timer yet; use the Replace method to update a running value.
    /// </summary>
    public void AddBattleUnitHELENATimerSkillHealDelay(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitHELENATimerSkillHealDelay;
        var component = (Battle.Unit.HELENA.TimerSkillHealDelayComponent)CreateComponent(index, typeof(Battle.Unit.HELENA.TimerSkillHealDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites the heal-delay value.
    /// </summary>
    public void ReplaceBattleUnitHELENATimerSkillHealDelay(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitHELENATimerSkillHealDelay;
        var component = (Battle.Unit.HELENA.TimerSkillHealDelayComponent)CreateComponent(index, typeof(Battle.Unit.HELENA.TimerSkillHealDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitHELENATimerSkillHealDelay() {
        RemoveComponent(BattleComponentsLookup.BattleUnitHELENATimerSkillHealDelay);
    }
    /// <summary>
    /// HP restore state, reduced to an ObscuredFloat time left.
    /// </summary>
    public Battle.Unit.HPRestoreComponent battleUnitHPRestore { get { return (Battle.Unit.HPRestoreComponent)GetComponent(BattleComponentsLookup.BattleUnitHPRestore); } }
    public bool hasBattleUnitHPRestore { get { return HasComponent(BattleComponentsLookup.BattleUnitHPRestore); } }

    /// <summary>
    /// Stores the starting time unchanged, with no check that it is positive.
    /// </summary>
    public void AddBattleUnitHPRestore(ObscuredFloat newTimeLeft) {
        var index = BattleComponentsLookup.BattleUnitHPRestore;
        var component = (Battle.Unit.HPRestoreComponent)CreateComponent(index, typeof(Battle.Unit.HPRestoreComponent));
        component.TimeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updating the remaining time goes through here; each call stores a new instance and raises
    /// the replaced event.
    /// </summary>
    public void ReplaceBattleUnitHPRestore(ObscuredFloat newTimeLeft) {
        var index = BattleComponentsLookup.BattleUnitHPRestore;
        var component = (Battle.Unit.HPRestoreComponent)CreateComponent(index, typeof(Battle.Unit.HPRestoreComponent));
        component.TimeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitHPRestore() {
        RemoveComponent(BattleComponentsLookup.BattleUnitHPRestore);
    }


    /// <summary>
    /// Marker flag for highlighting the unit while paused, using the same guarded add and remove.
    /// </summary>
    public bool isBattleUnitHighlightWhenPaused {
        get { return HasComponent(BattleComponentsLookup.BattleUnitHighlightWhenPaused); }
        set {
            if (value != isBattleUnitHighlightWhenPaused) {
                var index = BattleComponentsLookup.BattleUnitHighlightWhenPaused;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.HighlightWhenPausedComponent)componentPool.Pop()
                            : battleUnitHighlightWhenPausedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag for ignoring spearhead unit picks. Equal writes are ignored, true adds and false
    /// removes.
    /// </summary>
    public bool isBattleUnitIgnoreSpearheadUnitPick {
        get { return HasComponent(BattleComponentsLookup.BattleUnitIgnoreSpearheadUnitPick); }
        set {
            if (value != isBattleUnitIgnoreSpearheadUnitPick) {
                var index = BattleComponentsLookup.BattleUnitIgnoreSpearheadUnitPick;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instances for this slot are cast to
                    // Battle.Unit.IgnoreSpearheadUnitPick; with an empty pool the
                    // battleUnitIgnoreSpearheadUnitPickComponent member is used.
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.IgnoreSpearheadUnitPick)componentPool.Pop()
                            : battleUnitIgnoreSpearheadUnitPickComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Incident definition group index, held as an ObscuredInt; reading it without the component
    /// throws.
    /// </summary>
    public Battle.Unit.IncidentDefGroupIndexComponent battleUnitIncidentDefGroupIndex { get { return (Battle.Unit.IncidentDefGroupIndexComponent)GetComponent(BattleComponentsLookup.BattleUnitIncidentDefGroupIndex); } }
    public bool hasBattleUnitIncidentDefGroupIndex { get { return HasComponent(BattleComponentsLookup.BattleUnitIncidentDefGroupIndex); } }

    /// <summary>
    /// Stores the index unchanged; no range check happens here.
    /// </summary>
    public void AddBattleUnitIncidentDefGroupIndex(ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitIncidentDefGroupIndex;
        var component = (Battle.Unit.IncidentDefGroupIndexComponent)CreateComponent(index, typeof(Battle.Unit.IncidentDefGroupIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the index component when missing, otherwise replaces it with a new instance.
    /// </summary>
    public void ReplaceBattleUnitIncidentDefGroupIndex(ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitIncidentDefGroupIndex;
        var component = (Battle.Unit.IncidentDefGroupIndexComponent)CreateComponent(index, typeof(Battle.Unit.IncidentDefGroupIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitIncidentDefGroupIndex() {
        RemoveComponent(BattleComponentsLookup.BattleUnitIncidentDefGroupIndex);
    }
    /// <summary>
    /// Marker flag for an incident DPS boss. It is present or absent with no data, and equal writes
    /// do nothing.
    /// </summary>
    public bool isBattleUnitIncidentDpsBoss {
        get { return HasComponent(BattleComponentsLookup.BattleUnitIncidentDpsBoss); }
        set {
            if (value != isBattleUnitIncidentDpsBoss) {
                var index = BattleComponentsLookup.BattleUnitIncidentDpsBoss;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.IncidentDpsBossComponent)componentPool.Pop()
                            : battleUnitIncidentDpsBossComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker flag for an incident slime, using the same guarded add and remove; nothing here keeps
    /// it exclusive with the DPS boss marker.
    /// </summary>
    public bool isBattleUnitIncidentSlime {
        get { return HasComponent(BattleComponentsLookup.BattleUnitIncidentSlime); }
        set {
            if (value != isBattleUnitIncidentSlime) {
                var index = BattleComponentsLookup.BattleUnitIncidentSlime;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Battle.Unit.IncidentSlimeComponent)componentPool.Pop()
                            : battleUnitIncidentSlimeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
    /// <summary>
    /// Initial move speed boost value, held as an ObscuredFloat; reading it without the component
    /// throws.
    /// </summary>
    public Battle.Unit.InitialMoveSpeedBoostComponent battleUnitInitialMoveSpeedBoost { get { return (Battle.Unit.InitialMoveSpeedBoostComponent)GetComponent(BattleComponentsLookup.BattleUnitInitialMoveSpeedBoost); } }
    public bool hasBattleUnitInitialMoveSpeedBoost { get { return HasComponent(BattleComponentsLookup.BattleUnitInitialMoveSpeedBoost); } }

    /// <summary>
    /// Precondition: no boost component yet. The value is stored unchanged, with no clamping.
    /// </summary>
    public void AddBattleUnitInitialMoveSpeedBoost(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitInitialMoveSpeedBoost;
        var component = (Battle.Unit.InitialMoveSpeedBoostComponent)CreateComponent(index, typeof(Battle.Unit.InitialMoveSpeedBoostComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites the boost value, raising the replaced event when one was present.
    /// </summary>
    public void ReplaceBattleUnitInitialMoveSpeedBoost(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitInitialMoveSpeedBoost;
        var component = (Battle.Unit.InitialMoveSpeedBoostComponent)CreateComponent(index, typeof(Battle.Unit.InitialMoveSpeedBoostComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitInitialMoveSpeedBoost() {
        RemoveComponent(BattleComponentsLookup.BattleUnitInitialMoveSpeedBoost);
    }
    /// <summary>
    /// Jump motion values: an ObscuredFloat speed and an ObscuredFloat acceleration; reading them
    /// without the component throws.
    /// </summary>
    public Battle.Unit.JumpSpeedComponent battleUnitJumpSpeed { get { return (Battle.Unit.JumpSpeedComponent)GetComponent(BattleComponentsLookup.BattleUnitJumpSpeed); } }
    public bool hasBattleUnitJumpSpeed { get { return HasComponent(BattleComponentsLookup.BattleUnitJumpSpeed); } }

    /// <summary>
    /// Precondition: no jump-speed component yet, since AddComponent throws on a duplicate. Both
    /// values are set together, because a pooled instance from CreateComponent may still hold an
    /// earlier speed and acceleration.
    /// </summary>
    public void AddBattleUnitJumpSpeed(ObscuredFloat newSpeed, ObscuredFloat newAccel) {
        var index = BattleComponentsLookup.BattleUnitJumpSpeed;
        var component = (Battle.Unit.JumpSpeedComponent)CreateComponent(index, typeof(Battle.Unit.JumpSpeedComponent));
        component.Speed = newSpeed;
        component.Accel = newAccel;
        AddComponent(index, component);
    }
}
