/*
 * Gives BattleEntity typed access to a run of battle-unit components: shield totals, skill attack
 * and cooldown modifiers, spawning state, a stat stash and several listener lists. Each value
 * component follows one pattern: a getter and has-check keyed by a BattleComponentsLookup index,
 * plus Add, Replace and Remove that go through the Entitas entity methods, so groups and reactive
 * systems see every change. Listener components hold a list of callback objects. The
 * single-listener helpers edit that list in place and then call Replace, so the edit is still
 * raised as an event. Add needs the component absent, Remove needs it present, and Replace works
 * in either case.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using Battle.Unit;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;

public sealed partial class BattleEntity
{
    #region BattleUnitShieldTotalCurHP
    /// <summary>
    /// Takes a fresh or reused component object for this index, sets it and swaps it in.
    /// ReplaceComponent adds the component when the entity lacks it, so this call also serves as
    /// the first write of the current shield HP. The value is an ObscuredLong from the anti-cheat
    /// library, which keeps the number masked in memory and unmasks it on read.
    /// </summary>
    public void ReplaceBattleUnitShieldTotalCurHP(ObscuredLong newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalCurHP;
        // CreateComponent can hand back an instance taken from the entity's component pool after
        // an earlier removal. That is why Value is assigned before the component is attached: any
        // field not set here would keep whatever the previous user left in it.
        var comp = (ShieldTotalCurHPComponent)CreateComponent(component, typeof(ShieldTotalCurHPComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    /// <summary>
    /// Entitas throws when the entity does not have this component, so callers must be sure it is
    /// present before removing it.
    /// </summary>
    public void RemoveBattleUnitShieldTotalCurHP() {
        RemoveComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHP);
    }

    /// <summary>
    /// GetComponent throws when the listener component is absent, so check
    /// hasBattleUnitShieldTotalCurHPListener first. The component's value is the live list that the
    /// single-listener helpers below edit in place.
    /// </summary>
    public BattleUnitShieldTotalCurHPListenerComponent battleUnitShieldTotalCurHPListener { get { return (BattleUnitShieldTotalCurHPListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHPListener); } }
    public bool hasBattleUnitShieldTotalCurHPListener { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHPListener); } }

    /// <summary>
    /// Stores the caller's list by reference, not a copy, so later helper calls and any outside
    /// edits change this same list. AddComponent throws if a listener component is already
    /// attached; when one may exist, use Replace or the single-listener overload instead.
    /// </summary>
    public void AddBattleUnitShieldTotalCurHPListener(System.Collections.Generic.List<IBattleUnitShieldTotalCurHPListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalCurHPListener;
        var comp = (BattleUnitShieldTotalCurHPListenerComponent)CreateComponent(component, typeof(BattleUnitShieldTotalCurHPListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Replacing with a list marks the component as replaced even when the list is the same object
    /// as before. The helpers rely on this to turn an in-place edit into an entity event.
    /// </summary>
    public void ReplaceBattleUnitShieldTotalCurHPListener(System.Collections.Generic.List<IBattleUnitShieldTotalCurHPListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalCurHPListener;
        var comp = (BattleUnitShieldTotalCurHPListenerComponent)CreateComponent(component, typeof(BattleUnitShieldTotalCurHPListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitShieldTotalCurHPListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHPListener);
    }

    /// <summary>
    /// Reuses the attached list when there is one, or starts a new one. Listeners are not checked
    /// for duplicates: adding the same object twice takes the count from 1 to 2, and it then
    /// appears twice in the list.
    /// </summary>
    public void AddBattleUnitShieldTotalCurHPListener(IBattleUnitShieldTotalCurHPListener value) {
        var list = hasBattleUnitShieldTotalCurHPListener
            ? battleUnitShieldTotalCurHPListener.value
            : new System.Collections.Generic.List<IBattleUnitShieldTotalCurHPListener>();
        list.Add(value);
        // Replace is used instead of Add because on the first call the component does not exist
        // yet and on later calls it does; ReplaceComponent handles both. It also raises the change
        // event that a bare list.Add would not.
        ReplaceBattleUnitShieldTotalCurHPListener(list);
    }

    /// <summary>
    /// Reads the listener component directly, so it throws if no listener component is attached.
    /// List.Remove drops only the first matching entry and does nothing when the listener is not in
    /// the list. In that case the list is still passed to Replace, or removed if it is already
    /// empty.
    /// </summary>
    public void RemoveBattleUnitShieldTotalCurHPListener(IBattleUnitShieldTotalCurHPListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitShieldTotalCurHPListener.value;
        list.Remove(value);
        // Worked case: with two listeners, removing one leaves Count 1 and the component is
        // replaced; removing the second leaves Count 0 and the whole component is detached. With
        // removeComponentWhenEmpty false, an empty list stays attached and a replace event still
        // fires.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitShieldTotalCurHPListener();
        } else {
            ReplaceBattleUnitShieldTotalCurHPListener(list);
        }
    }
    #endregion

    #region BattleUnitShieldTotalMaxHP
    /// <summary>
    /// Holds the shield's maximum HP as an ObscuredLong. GetComponent throws if the component is
    /// absent, so read this only after checking hasBattleUnitShieldTotalMaxHP.
    /// </summary>
    public Battle.Unit.ShieldTotalMaxHPComponent battleUnitShieldTotalMaxHP { get { return (Battle.Unit.ShieldTotalMaxHPComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHP); } }
    public bool hasBattleUnitShieldTotalMaxHP { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHP); } }

    /// <summary>
    /// AddComponent throws when the entity already has a max shield value. Code that may run more
    /// than once for the same unit should call ReplaceBattleUnitShieldTotalMaxHP.
    /// </summary>
    public void AddBattleUnitShieldTotalMaxHP(ObscuredLong newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalMaxHP;
        var comp = (Battle.Unit.ShieldTotalMaxHPComponent)CreateComponent(component, typeof(Battle.Unit.ShieldTotalMaxHPComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Works whether or not the component is attached, and each call raises a replace event, even
    /// when newValue equals the current value.
    /// </summary>
    public void ReplaceBattleUnitShieldTotalMaxHP(ObscuredLong newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalMaxHP;
        var comp = (Battle.Unit.ShieldTotalMaxHPComponent)CreateComponent(component, typeof(Battle.Unit.ShieldTotalMaxHPComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitShieldTotalMaxHP() {
        RemoveComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHP);
    }
    #endregion

    #region BattleUnitShieldTotalMaxHPListener
    /// <summary>
    /// The listener list for max shield HP changes. It is separate from the current-HP listener
    /// list above, so a view that tracks both must register in each.
    /// </summary>
    public BattleUnitShieldTotalMaxHPListenerComponent battleUnitShieldTotalMaxHPListener { get { return (BattleUnitShieldTotalMaxHPListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener); } }
    public bool hasBattleUnitShieldTotalMaxHPListener { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener); } }

    /// <summary>
    /// Attaches the caller's list object itself; later changes to that list through the helpers
    /// below show up here without a copy being made.
    /// </summary>
    public void AddBattleUnitShieldTotalMaxHPListener(System.Collections.Generic.List<IBattleUnitShieldTotalMaxHPListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener;
        var comp = (BattleUnitShieldTotalMaxHPListenerComponent)CreateComponent(component, typeof(BattleUnitShieldTotalMaxHPListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitShieldTotalMaxHPListener(System.Collections.Generic.List<IBattleUnitShieldTotalMaxHPListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener;
        var comp = (BattleUnitShieldTotalMaxHPListenerComponent)CreateComponent(component, typeof(BattleUnitShieldTotalMaxHPListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitShieldTotalMaxHPListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitShieldTotalMaxHPListener);
    }

    /// <summary>
    /// Same flow as the current-HP helper: reuse or create the list, append without a duplicate
    /// check, then Replace so the change is raised as an event.
    /// </summary>
    public void AddBattleUnitShieldTotalMaxHPListener(IBattleUnitShieldTotalMaxHPListener value) {
        var list = hasBattleUnitShieldTotalMaxHPListener
            ? battleUnitShieldTotalMaxHPListener.value
            : new System.Collections.Generic.List<IBattleUnitShieldTotalMaxHPListener>();
        list.Add(value);
        ReplaceBattleUnitShieldTotalMaxHPListener(list);
    }

    /// <summary>
    /// Throws if no listener component is attached, because the getter is read before anything else
    /// is checked.
    /// </summary>
    public void RemoveBattleUnitShieldTotalMaxHPListener(IBattleUnitShieldTotalMaxHPListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitShieldTotalMaxHPListener.value;
        list.Remove(value);
        // The component is dropped only when the flag is true and the list has just become empty;
        // otherwise the edited list is re-attached through Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitShieldTotalMaxHPListener();
        } else {
            ReplaceBattleUnitShieldTotalMaxHPListener(list);
        }
    }
    #endregion

    #region BattleUnitSkillAttackForbidden
    /// <summary>
    /// Holds a bool Value instead of acting as a presence-only flag. An entity can therefore carry
    /// this component with Value false, so code must read Value and not rely on
    /// hasBattleUnitSkillAttackForbidden alone.
    /// </summary>
    public Battle.Unit.SkillAttackForbidden battleUnitSkillAttackForbidden { get { return (Battle.Unit.SkillAttackForbidden)GetComponent(BattleComponentsLookup.BattleUnitSkillAttackForbidden); } }
    public bool hasBattleUnitSkillAttackForbidden { get { return HasComponent(BattleComponentsLookup.BattleUnitSkillAttackForbidden); } }

    /// <summary>
    /// Throws if the component is already attached; to flip the flag on a unit that may already
    /// have it, use Replace.
    /// </summary>
    public void AddBattleUnitSkillAttackForbidden(bool newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillAttackForbidden;
        var comp = (Battle.Unit.SkillAttackForbidden)CreateComponent(component, typeof(Battle.Unit.SkillAttackForbidden));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSkillAttackForbidden(bool newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillAttackForbidden;
        var comp = (Battle.Unit.SkillAttackForbidden)CreateComponent(component, typeof(Battle.Unit.SkillAttackForbidden));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSkillAttackForbidden() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSkillAttackForbidden);
    }
    #endregion

    #region BattleUnitSkillCooltimeBonus
    /// <summary>
    /// Value is a plain float, unlike the obscured types used for most other values in this class,
    /// and is read and written directly.
    /// </summary>
    public Battle.Unit.SkillCooltimeBonusComponent battleUnitSkillCooltimeBonus { get { return (Battle.Unit.SkillCooltimeBonusComponent)GetComponent(BattleComponentsLookup.BattleUnitSkillCooltimeBonus); } }
    public bool hasBattleUnitSkillCooltimeBonus { get { return HasComponent(BattleComponentsLookup.BattleUnitSkillCooltimeBonus); } }

    /// <summary>
    /// AddComponent throws when a cooldown bonus is already attached, so a unit can get only one
    /// Add before Replace or Remove.
    /// </summary>
    public void AddBattleUnitSkillCooltimeBonus(float newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillCooltimeBonus;
        var comp = (Battle.Unit.SkillCooltimeBonusComponent)CreateComponent(component, typeof(Battle.Unit.SkillCooltimeBonusComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSkillCooltimeBonus(float newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillCooltimeBonus;
        var comp = (Battle.Unit.SkillCooltimeBonusComponent)CreateComponent(component, typeof(Battle.Unit.SkillCooltimeBonusComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSkillCooltimeBonus() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSkillCooltimeBonus);
    }
    #endregion

    #region BattleUnitSkillSelectTypeIDs
    /// <summary>
    /// Holds a list of ObscuredString IDs. The component keeps the list by reference, so editing it
    /// after attaching changes the stored IDs without any entity event.
    /// </summary>
    public Battle.Unit.SkillSelectTypeIDsComponent battleUnitSkillSelectTypeIDs { get { return (Battle.Unit.SkillSelectTypeIDsComponent)GetComponent(BattleComponentsLookup.BattleUnitSkillSelectTypeIDs); } }
    public bool hasBattleUnitSkillSelectTypeIDs { get { return HasComponent(BattleComponentsLookup.BattleUnitSkillSelectTypeIDs); } }

    /// <summary>
    /// Pass a list the caller will not keep editing, or call Replace after each edit, so systems
    /// that react to this component see the new contents.
    /// </summary>
    public void AddBattleUnitSkillSelectTypeIDs(System.Collections.Generic.List<ObscuredString> newList) {
        const int component = BattleComponentsLookup.BattleUnitSkillSelectTypeIDs;
        var comp = (Battle.Unit.SkillSelectTypeIDsComponent)CreateComponent(component, typeof(Battle.Unit.SkillSelectTypeIDsComponent));
        comp.List = newList;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Replacing with the same list object still counts as a change, so this can be used to
    /// announce in-place edits to the ID list.
    /// </summary>
    public void ReplaceBattleUnitSkillSelectTypeIDs(System.Collections.Generic.List<ObscuredString> newList) {
        const int component = BattleComponentsLookup.BattleUnitSkillSelectTypeIDs;
        var comp = (Battle.Unit.SkillSelectTypeIDsComponent)CreateComponent(component, typeof(Battle.Unit.SkillSelectTypeIDsComponent));
        comp.List = newList;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSkillSelectTypeIDs() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSkillSelectTypeIDs);
    }
    #endregion

    #region BattleUnitSkillSpeedRate
    /// <summary>
    /// The component type sits in the Battle namespace, not Battle.Unit like the neighbouring unit
    /// components, so code that names it directly must use that namespace.
    /// </summary>
    public Battle.UnitSkillSpeedRateComponent battleUnitSkillSpeedRate { get { return (Battle.UnitSkillSpeedRateComponent)GetComponent(BattleComponentsLookup.BattleUnitSkillSpeedRate); } }
    public bool hasBattleUnitSkillSpeedRate { get { return HasComponent(BattleComponentsLookup.BattleUnitSkillSpeedRate); } }

    /// <summary>
    /// Stores the rate as an ObscuredFloat; reading Value unmasks it. AddComponent throws if a rate
    /// is already attached.
    /// </summary>
    public void AddBattleUnitSkillSpeedRate(ObscuredFloat newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillSpeedRate;
        var comp = (Battle.UnitSkillSpeedRateComponent)CreateComponent(component, typeof(Battle.UnitSkillSpeedRateComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Works with or without an existing rate component and raises a replace event on every call,
    /// which is what the skill-speed listeners below are tied to.
    /// </summary>
    public void ReplaceBattleUnitSkillSpeedRate(ObscuredFloat newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillSpeedRate;
        var comp = (Battle.UnitSkillSpeedRateComponent)CreateComponent(component, typeof(Battle.UnitSkillSpeedRateComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSkillSpeedRate() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSkillSpeedRate);
    }
    #endregion

    #region BattleUnitSkillSpeedRateListener
    /// <summary>
    /// GetComponent throws when absent; check hasBattleUnitSkillSpeedRateListener before reading
    /// the list.
    /// </summary>
    public BattleUnitSkillSpeedRateListenerComponent battleUnitSkillSpeedRateListener { get { return (BattleUnitSkillSpeedRateListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitSkillSpeedRateListener); } }
    public bool hasBattleUnitSkillSpeedRateListener { get { return HasComponent(BattleComponentsLookup.BattleUnitSkillSpeedRateListener); } }

    public void AddBattleUnitSkillSpeedRateListener(System.Collections.Generic.List<IBattleUnitSkillSpeedRateListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillSpeedRateListener;
        var comp = (BattleUnitSkillSpeedRateListenerComponent)CreateComponent(component, typeof(BattleUnitSkillSpeedRateListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSkillSpeedRateListener(System.Collections.Generic.List<IBattleUnitSkillSpeedRateListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitSkillSpeedRateListener;
        var comp = (BattleUnitSkillSpeedRateListenerComponent)CreateComponent(component, typeof(BattleUnitSkillSpeedRateListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSkillSpeedRateListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSkillSpeedRateListener);
    }

    /// <summary>
    /// Appends to the attached list or a new one, then Replace turns the in-place append into an
    /// entity event. Repeated registration of one listener stores it more than once.
    /// </summary>
    public void AddBattleUnitSkillSpeedRateListener(IBattleUnitSkillSpeedRateListener value) {
        var list = hasBattleUnitSkillSpeedRateListener
            ? battleUnitSkillSpeedRateListener.value
            : new System.Collections.Generic.List<IBattleUnitSkillSpeedRateListener>();
        list.Add(value);
        ReplaceBattleUnitSkillSpeedRateListener(list);
    }

    /// <summary>
    /// Needs the listener component present. Example: with listeners [A, B], removing A leaves [B]
    /// and replaces the component; removing B next leaves [] and detaches it, unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleUnitSkillSpeedRateListener(IBattleUnitSkillSpeedRateListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitSkillSpeedRateListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitSkillSpeedRateListener();
        } else {
            ReplaceBattleUnitSkillSpeedRateListener(list);
        }
    }
    #endregion

    #region BattleUnitSleepAccumAtkCount
    /// <summary>
    /// Holds an ObscuredInt count. This class only stores and replaces it; it does not increment
    /// it.
    /// </summary>
    public Battle.Unit.SleepAccumAtkCountComponent battleUnitSleepAccumAtkCount { get { return (Battle.Unit.SleepAccumAtkCountComponent)GetComponent(BattleComponentsLookup.BattleUnitSleepAccumAtkCount); } }
    public bool hasBattleUnitSleepAccumAtkCount { get { return HasComponent(BattleComponentsLookup.BattleUnitSleepAccumAtkCount); } }

    /// <summary>
    /// Adding when a count is already attached throws, so counters that start per unit should use
    /// Replace or check hasBattleUnitSleepAccumAtkCount first.
    /// </summary>
    public void AddBattleUnitSleepAccumAtkCount(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSleepAccumAtkCount;
        var comp = (Battle.Unit.SleepAccumAtkCountComponent)CreateComponent(component, typeof(Battle.Unit.SleepAccumAtkCountComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// To advance the count, read Value, compute the next number and pass it here; changing Value
    /// on the fetched component skips the replace event.
    /// </summary>
    public void ReplaceBattleUnitSleepAccumAtkCount(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSleepAccumAtkCount;
        var comp = (Battle.Unit.SleepAccumAtkCountComponent)CreateComponent(component, typeof(Battle.Unit.SleepAccumAtkCountComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSleepAccumAtkCount() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSleepAccumAtkCount);
    }
    #endregion

    #region BattleUnitSoundInfo
    /// <summary>
    /// Holds a reference to an IUnitSoundInfo from the view-interface layer; the entity keeps only
    /// that reference and does not copy or own what it points to.
    /// </summary>
    public Battle.UnitSoundInfoComponent battleUnitSoundInfo { get { return (Battle.UnitSoundInfoComponent)GetComponent(BattleComponentsLookup.BattleUnitSoundInfo); } }
    public bool hasBattleUnitSoundInfo { get { return HasComponent(BattleComponentsLookup.BattleUnitSoundInfo); } }

    /// <summary>
    /// Throws if sound info is already attached; use Replace to swap in a different sound source
    /// for the same unit.
    /// </summary>
    public void AddBattleUnitSoundInfo(FF.EntitasBase.ViewInterface.IUnitSoundInfo newValue) {
        const int component = BattleComponentsLookup.BattleUnitSoundInfo;
        var comp = (Battle.UnitSoundInfoComponent)CreateComponent(component, typeof(Battle.UnitSoundInfoComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSoundInfo(FF.EntitasBase.ViewInterface.IUnitSoundInfo newValue) {
        const int component = BattleComponentsLookup.BattleUnitSoundInfo;
        var comp = (Battle.UnitSoundInfoComponent)CreateComponent(component, typeof(Battle.UnitSoundInfoComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSoundInfo() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSoundInfo);
    }
    #endregion

    #region BattleUnitSpawnGroupIndex
    /// <summary>
    /// Holds an ObscuredInt group index. It is set with a normal Add or Replace; nothing here
    /// checks its range.
    /// </summary>
    public Battle.Unit.SpawnGroupIndexComponent battleUnitSpawnGroupIndex { get { return (Battle.Unit.SpawnGroupIndexComponent)GetComponent(BattleComponentsLookup.BattleUnitSpawnGroupIndex); } }
    public bool hasBattleUnitSpawnGroupIndex { get { return HasComponent(BattleComponentsLookup.BattleUnitSpawnGroupIndex); } }

    /// <summary>
    /// AddComponent throws if an index is already attached to this entity.
    /// </summary>
    public void AddBattleUnitSpawnGroupIndex(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnGroupIndex;
        var comp = (Battle.Unit.SpawnGroupIndexComponent)CreateComponent(component, typeof(Battle.Unit.SpawnGroupIndexComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSpawnGroupIndex(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnGroupIndex;
        var comp = (Battle.Unit.SpawnGroupIndexComponent)CreateComponent(component, typeof(Battle.Unit.SpawnGroupIndexComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSpawnGroupIndex() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSpawnGroupIndex);
    }
    #endregion

    #region BattleUnitSpawnList
    /// <summary>
    /// Holds the list of UnitSpawnData by reference, so edits made through the list after attaching
    /// change the component's contents without an event.
    /// </summary>
    public Battle.UnitSpawnListComponent battleUnitSpawnList { get { return (Battle.UnitSpawnListComponent)GetComponent(BattleComponentsLookup.BattleUnitSpawnList); } }
    public bool hasBattleUnitSpawnList { get { return HasComponent(BattleComponentsLookup.BattleUnitSpawnList); } }

    /// <summary>
    /// Throws if a spawn list is already attached; use Replace to swap in a new list.
    /// </summary>
    public void AddBattleUnitSpawnList(System.Collections.Generic.List<Battle.UnitSpawnData> newList) {
        const int component = BattleComponentsLookup.BattleUnitSpawnList;
        var comp = (Battle.UnitSpawnListComponent)CreateComponent(component, typeof(Battle.UnitSpawnListComponent));
        comp.List = newList;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSpawnList(System.Collections.Generic.List<Battle.UnitSpawnData> newList) {
        const int component = BattleComponentsLookup.BattleUnitSpawnList;
        var comp = (Battle.UnitSpawnListComponent)CreateComponent(component, typeof(Battle.UnitSpawnListComponent));
        comp.List = newList;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSpawnList() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSpawnList);
    }
    #endregion

    #region BattleUnitSpawnedCount
    /// <summary>
    /// Holds the spawned count as an ObscuredInt; updates must go through Replace to be seen by
    /// reactive systems.
    /// </summary>
    public Battle.UnitSpawnedCountComponent battleUnitSpawnedCount { get { return (Battle.UnitSpawnedCountComponent)GetComponent(BattleComponentsLookup.BattleUnitSpawnedCount); } }
    public bool hasBattleUnitSpawnedCount { get { return HasComponent(BattleComponentsLookup.BattleUnitSpawnedCount); } }

    public void AddBattleUnitSpawnedCount(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnedCount;
        var comp = (Battle.UnitSpawnedCountComponent)CreateComponent(component, typeof(Battle.UnitSpawnedCountComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Example: to move from 3 to 4 spawned units, read 3 from battleUnitSpawnedCount.Value and
    /// pass 4 here. The old component object returns to the pool and a new one carries 4.
    /// </summary>
    public void ReplaceBattleUnitSpawnedCount(ObscuredInt newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnedCount;
        var comp = (Battle.UnitSpawnedCountComponent)CreateComponent(component, typeof(Battle.UnitSpawnedCountComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSpawnedCount() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSpawnedCount);
    }
    #endregion

    #region BattleUnitSpawner
    /// <summary>
    /// The spawner component's one field is CoolTime, an ObscuredFloat, so its Add and Replace take
    /// newCoolTime rather than newValue.
    /// </summary>
    public Battle.UnitSpawnerComponent battleUnitSpawner { get { return (Battle.UnitSpawnerComponent)GetComponent(BattleComponentsLookup.BattleUnitSpawner); } }
    public bool hasBattleUnitSpawner { get { return HasComponent(BattleComponentsLookup.BattleUnitSpawner); } }

    /// <summary>
    /// Throws if the entity already has a spawner component.
    /// </summary>
    public void AddBattleUnitSpawner(ObscuredFloat newCoolTime) {
        const int component = BattleComponentsLookup.BattleUnitSpawner;
        var comp = (Battle.UnitSpawnerComponent)CreateComponent(component, typeof(Battle.UnitSpawnerComponent));
        comp.CoolTime = newCoolTime;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Sets the spawner's CoolTime whether or not a spawner is attached, raising a replace event
    /// each time.
    /// </summary>
    public void ReplaceBattleUnitSpawner(ObscuredFloat newCoolTime) {
        const int component = BattleComponentsLookup.BattleUnitSpawner;
        var comp = (Battle.UnitSpawnerComponent)CreateComponent(component, typeof(Battle.UnitSpawnerComponent));
        comp.CoolTime = newCoolTime;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSpawner() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSpawner);
    }
    #endregion

    #region BattleUnitSpawnerSpeedBoost
    /// <summary>
    /// Holds an ObscuredFloat boost value as its own component, apart from the spawner's CoolTime;
    /// this class does not combine the two.
    /// </summary>
    public Battle.UnitSpawnerSpeedBoostComponent battleUnitSpawnerSpeedBoost { get { return (Battle.UnitSpawnerSpeedBoostComponent)GetComponent(BattleComponentsLookup.BattleUnitSpawnerSpeedBoost); } }
    public bool hasBattleUnitSpawnerSpeedBoost { get { return HasComponent(BattleComponentsLookup.BattleUnitSpawnerSpeedBoost); } }

    /// <summary>
    /// AddComponent throws if a boost is already attached; use Replace to change it.
    /// </summary>
    public void AddBattleUnitSpawnerSpeedBoost(ObscuredFloat newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnerSpeedBoost;
        var comp = (Battle.UnitSpawnerSpeedBoostComponent)CreateComponent(component, typeof(Battle.UnitSpawnerSpeedBoostComponent));
        comp.Value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitSpawnerSpeedBoost(ObscuredFloat newValue) {
        const int component = BattleComponentsLookup.BattleUnitSpawnerSpeedBoost;
        var comp = (Battle.UnitSpawnerSpeedBoostComponent)CreateComponent(component, typeof(Battle.UnitSpawnerSpeedBoostComponent));
        comp.Value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitSpawnerSpeedBoost() {
        RemoveComponent(BattleComponentsLookup.BattleUnitSpawnerSpeedBoost);
    }
    #endregion

    #region BattleUnitStatStash
    /// <summary>
    /// Bundles three int-keyed dictionaries, for HP, skill cooldown and active-effect stash data,
    /// into one component, so all three are attached, replaced and removed together.
    /// </summary>
    public Battle.UnitStatStashComponent battleUnitStatStash { get { return (Battle.UnitStatStashComponent)GetComponent(BattleComponentsLookup.BattleUnitStatStash); } }
    public bool hasBattleUnitStatStash { get { return HasComponent(BattleComponentsLookup.BattleUnitStatStash); } }

    /// <summary>
    /// All three dictionaries are set before attaching, so a reused pooled instance never keeps
    /// dictionaries from its earlier use. They are stored by reference, so later edits to them are
    /// not announced.
    /// </summary>
    public void AddBattleUnitStatStash(Dictionary<int, ObscuredLong> newDicHP, Dictionary<int, ObscuredFloat> newDicSkillCooltime, Dictionary<int, List<AEStashData>> newDicActiveEffect) {
        const int component = BattleComponentsLookup.BattleUnitStatStash;
        var comp = (Battle.UnitStatStashComponent)CreateComponent(component, typeof(Battle.UnitStatStashComponent));
        comp.DicHP = newDicHP;
        comp.DicSkillCooltime = newDicSkillCooltime;
        comp.DicActiveEffect = newDicActiveEffect;
        AddComponent(component, comp);
    }

    /// <summary>
    /// Replaces all three dictionaries at once. To change just one, pass the current references for
    /// the other two, read from battleUnitStatStash.
    /// </summary>
    public void ReplaceBattleUnitStatStash(Dictionary<int, ObscuredLong> newDicHP, Dictionary<int, ObscuredFloat> newDicSkillCooltime, Dictionary<int, List<AEStashData>> newDicActiveEffect) {
        const int component = BattleComponentsLookup.BattleUnitStatStash;
        var comp = (Battle.UnitStatStashComponent)CreateComponent(component, typeof(Battle.UnitStatStashComponent));
        comp.DicHP = newDicHP;
        comp.DicSkillCooltime = newDicSkillCooltime;
        comp.DicActiveEffect = newDicActiveEffect;
        ReplaceComponent(component, comp);
    }

    /// <summary>
    /// Detaches the stash, dropping the component's references to all three dictionaries; it throws
    /// if no stash is attached.
    /// </summary>
    public void RemoveBattleUnitStatStash() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStatStash);
    }
    #endregion

    #region BattleUnitStateAnyAppearListener
    /// <summary>
    /// Holds the callback list for the appear state. GetComponent throws when it is absent, so
    /// check hasBattleUnitStateAnyAppearListener first.
    /// </summary>
    public BattleUnitStateAnyAppearListenerComponent battleUnitStateAnyAppearListener { get { return (BattleUnitStateAnyAppearListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStateAnyAppearListener); } }
    public bool hasBattleUnitStateAnyAppearListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStateAnyAppearListener); } }

    /// <summary>
    /// Attaches the caller's list as is; it throws if a list is already attached.
    /// </summary>
    public void AddBattleUnitStateAnyAppearListener(System.Collections.Generic.List<IBattleUnitStateAnyAppearListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyAppearListener;
        var comp = (BattleUnitStateAnyAppearListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyAppearListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitStateAnyAppearListener(System.Collections.Generic.List<IBattleUnitStateAnyAppearListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyAppearListener;
        var comp = (BattleUnitStateAnyAppearListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyAppearListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitStateAnyAppearListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateAnyAppearListener);
    }

    /// <summary>
    /// Reuses or creates the list, appends without a duplicate check, then calls Replace so the
    /// registration is raised as an event even though the list object is unchanged.
    /// </summary>
    public void AddBattleUnitStateAnyAppearListener(IBattleUnitStateAnyAppearListener value) {
        var list = hasBattleUnitStateAnyAppearListener
            ? battleUnitStateAnyAppearListener.value
            : new System.Collections.Generic.List<IBattleUnitStateAnyAppearListener>();
        list.Add(value);
        ReplaceBattleUnitStateAnyAppearListener(list);
    }

    /// <summary>
    /// Needs the listener component present. An unregistered value leaves the list as it was, but
    /// the component is still replaced or, when empty, removed.
    /// </summary>
    public void RemoveBattleUnitStateAnyAppearListener(IBattleUnitStateAnyAppearListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitStateAnyAppearListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStateAnyAppearListener();
        } else {
            ReplaceBattleUnitStateAnyAppearListener(list);
        }
    }
    #endregion

    #region BattleUnitStateAnyDeadListener
    /// <summary>
    /// Holds the callback list for the dead state; it follows the same rules as the appear-listener
    /// list above.
    /// </summary>
    public BattleUnitStateAnyDeadListenerComponent battleUnitStateAnyDeadListener { get { return (BattleUnitStateAnyDeadListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStateAnyDeadListener); } }
    public bool hasBattleUnitStateAnyDeadListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStateAnyDeadListener); } }

    /// <summary>
    /// Throws if a dead-state listener list is already attached; the single-listener overload below
    /// avoids that by using Replace.
    /// </summary>
    public void AddBattleUnitStateAnyDeadListener(System.Collections.Generic.List<IBattleUnitStateAnyDeadListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyDeadListener;
        var comp = (BattleUnitStateAnyDeadListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyDeadListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    public void ReplaceBattleUnitStateAnyDeadListener(System.Collections.Generic.List<IBattleUnitStateAnyDeadListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyDeadListener;
        var comp = (BattleUnitStateAnyDeadListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyDeadListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    public void RemoveBattleUnitStateAnyDeadListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateAnyDeadListener);
    }

    /// <summary>
    /// First registration creates the list and attaches it through Replace; later ones append to
    /// the same list and replace the component again.
    /// </summary>
    public void AddBattleUnitStateAnyDeadListener(IBattleUnitStateAnyDeadListener value) {
        var list = hasBattleUnitStateAnyDeadListener
            ? battleUnitStateAnyDeadListener.value
            : new System.Collections.Generic.List<IBattleUnitStateAnyDeadListener>();
        list.Add(value);
        ReplaceBattleUnitStateAnyDeadListener(list);
    }

    /// <summary>
    /// Removing the last listener detaches the component by default, so a later registration starts
    /// over with a new list.
    /// </summary>
    public void RemoveBattleUnitStateAnyDeadListener(IBattleUnitStateAnyDeadListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitStateAnyDeadListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitStateAnyDeadListener();
        } else {
            ReplaceBattleUnitStateAnyDeadListener(list);
        }
    }
    #endregion

    #region BattleUnitStateAnyRetreatListener
    /// <summary>
    /// Holds the callback list for the retreat state. For this component, listeners are set only as
    /// a whole list through Add or Replace.
    /// </summary>
    public BattleUnitStateAnyRetreatListenerComponent battleUnitStateAnyRetreatListener { get { return (BattleUnitStateAnyRetreatListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitStateAnyRetreatListener); } }
    public bool hasBattleUnitStateAnyRetreatListener { get { return HasComponent(BattleComponentsLookup.BattleUnitStateAnyRetreatListener); } }

    /// <summary>
    /// Throws if a retreat listener list is already attached.
    /// </summary>
    public void AddBattleUnitStateAnyRetreatListener(System.Collections.Generic.List<IBattleUnitStateAnyRetreatListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyRetreatListener;
        var comp = (BattleUnitStateAnyRetreatListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyRetreatListenerComponent));
        comp.value = newValue;
        AddComponent(component, comp);
    }

    /// <summary>
    /// To register one more listener, read the current list when present, append, and pass it back
    /// here; passing the same object still raises a replace event.
    /// </summary>
    public void ReplaceBattleUnitStateAnyRetreatListener(System.Collections.Generic.List<IBattleUnitStateAnyRetreatListener> newValue) {
        const int component = BattleComponentsLookup.BattleUnitStateAnyRetreatListener;
        var comp = (BattleUnitStateAnyRetreatListenerComponent)CreateComponent(component, typeof(BattleUnitStateAnyRetreatListenerComponent));
        comp.value = newValue;
        ReplaceComponent(component, comp);
    }

    /// <summary>
    /// Drops the whole retreat listener list at once and throws when none is attached.
    /// </summary>
    public void RemoveBattleUnitStateAnyRetreatListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitStateAnyRetreatListener);
    }
    #endregion

}
