public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity, IDontDestroyOnResetEntity {

    /// <summary>
    /// Drops the whole Burn listener component however many listeners it holds. Entitas throws when
    /// the entity has no such component, so callers who are unsure should check
    /// hasBattleActiveSkillAnyDotRemoveBurnListener first.
    /// </summary>
    public void RemoveBattleActiveSkillAnyDotRemoveBurnListener() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemoveBurnListener);
    }

    /// <summary>
    /// Appends one listener. It reuses the attached list when the component exists and otherwise
    /// starts a fresh list, then goes through Replace so the change event fires either way. Adding
    /// the same listener twice stores it twice, and it then takes two removals to clear it.
    /// </summary>
    public void AddBattleActiveSkillAnyDotRemoveBurnListener(IBattleActiveSkillAnyDotRemoveBurnListener value) {
        var list = hasBattleActiveSkillAnyDotRemoveBurnListener
            ? battleActiveSkillAnyDotRemoveBurnListener.value
            : new System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveBurnListener>();
        list.Add(value);
        // Replace is needed here instead of Add: Entitas throws on Add when the component is
        // already attached, while Replace adds it when missing and swaps it when present.
        ReplaceBattleActiveSkillAnyDotRemoveBurnListener(list);
    }

    /// <summary>
    /// Removes one listener from the attached list. The component must already exist, because the
    /// getter reads it unconditionally and Entitas throws when it is missing. List.Remove drops
    /// only the first matching entry and does nothing if the listener is not in the list.
    /// </summary>
    public void RemoveBattleActiveSkillAnyDotRemoveBurnListener(IBattleActiveSkillAnyDotRemoveBurnListener value, bool removeComponentWhenEmpty = true) {
        var list = battleActiveSkillAnyDotRemoveBurnListener.value;
        list.Remove(value);
        // Example: one listener is registered and then removed, so Count becomes 0. With the
        // default flag the component is removed and the has-flag turns false. With
        // removeComponentWhenEmpty false, an empty list stays attached and the has-flag stays
        // true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleActiveSkillAnyDotRemoveBurnListener();
        } else {
            // The list was changed in place, so this Replace wraps the same list instance again.
            // Its job is to raise the replace event so systems watching this component see that a
            // listener left.
            ReplaceBattleActiveSkillAnyDotRemoveBurnListener(list);
        }
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Casts whatever sits at the Debuff listener index. Entitas throws when that component is
    /// absent, so read hasBattleActiveSkillAnyDotRemoveDebuffListener first when unsure.
    /// </summary>
    public BattleActiveSkillAnyDotRemoveDebuffListenerComponent battleActiveSkillAnyDotRemoveDebuffListener { get { return (BattleActiveSkillAnyDotRemoveDebuffListenerComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemoveDebuffListener); } }
    /// <summary>
    /// True while any component sits at this index, even one whose list is empty.
    /// </summary>
    public bool hasBattleActiveSkillAnyDotRemoveDebuffListener { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemoveDebuffListener); } }

    /// <summary>
    /// Attaches a whole listener list as a new component, and Entitas throws if one is already
    /// attached. The list is stored by reference, so later edits by the caller show up in the
    /// component without any event firing.
    /// </summary>
    public void AddBattleActiveSkillAnyDotRemoveDebuffListener(System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveDebuffListener> newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillAnyDotRemoveDebuffListener;
        // CreateComponent takes an instance from the context's pool for this index, or builds a
        // new one of the given type. A pooled instance may still hold old values, which is why
        // every field is written before the component is attached.
        var component = (BattleActiveSkillAnyDotRemoveDebuffListenerComponent)CreateComponent(index, typeof(BattleActiveSkillAnyDotRemoveDebuffListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not the component exists. It adds the component when absent;
    /// otherwise it swaps in this instance, returns the previous one to the pool and raises the
    /// replace event.
    /// </summary>
    public void ReplaceBattleActiveSkillAnyDotRemoveDebuffListener(System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveDebuffListener> newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillAnyDotRemoveDebuffListener;
        var component = (BattleActiveSkillAnyDotRemoveDebuffListenerComponent)CreateComponent(index, typeof(BattleActiveSkillAnyDotRemoveDebuffListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears every Debuff listener at once. The single-listener remover below calls this when its
    /// list becomes empty and the flag allows it.
    /// </summary>
    public void RemoveBattleActiveSkillAnyDotRemoveDebuffListener() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemoveDebuffListener);
    }

    /// <summary>
    /// Same flow as the Burn version. After the first call the has-flag is true and later calls
    /// append to that same list, so two calls leave one component holding a list of Count 2.
    /// </summary>
    public void AddBattleActiveSkillAnyDotRemoveDebuffListener(IBattleActiveSkillAnyDotRemoveDebuffListener value) {
        var list = hasBattleActiveSkillAnyDotRemoveDebuffListener
            ? battleActiveSkillAnyDotRemoveDebuffListener.value
            : new System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveDebuffListener>();
        list.Add(value);
        ReplaceBattleActiveSkillAnyDotRemoveDebuffListener(list);
    }

    /// <summary>
    /// Precondition: a Debuff listener component must be attached. If the listener is not in the
    /// list, Count is unchanged and the component is still replaced. It is removed instead only if
    /// the list was already empty and the flag is set.
    /// </summary>
    public void RemoveBattleActiveSkillAnyDotRemoveDebuffListener(IBattleActiveSkillAnyDotRemoveDebuffListener value, bool removeComponentWhenEmpty = true) {
        var list = battleActiveSkillAnyDotRemoveDebuffListener.value;
        list.Remove(value);
        // Both conditions are required. Passing false keeps an empty list attached, so later
        // single-listener Add calls reuse it instead of allocating a new list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleActiveSkillAnyDotRemoveDebuffListener();
        } else {
            ReplaceBattleActiveSkillAnyDotRemoveDebuffListener(list);
        }
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// The Poison listener accessors follow the Debuff ones exactly; only the component index and
    /// the listener interface differ. Keep the three listener sections consistent when changing one
    /// of them.
    /// </summary>
    public BattleActiveSkillAnyDotRemovePoisonListenerComponent battleActiveSkillAnyDotRemovePoisonListener { get { return (BattleActiveSkillAnyDotRemovePoisonListenerComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemovePoisonListener); } }
    public bool hasBattleActiveSkillAnyDotRemovePoisonListener { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemovePoisonListener); } }

    /// <summary>
    /// Entitas throws if a Poison listener component is already attached. When more than one caller
    /// registers, use the single-listener Add instead.
    /// </summary>
    public void AddBattleActiveSkillAnyDotRemovePoisonListener(System.Collections.Generic.List<IBattleActiveSkillAnyDotRemovePoisonListener> newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillAnyDotRemovePoisonListener;
        var component = (BattleActiveSkillAnyDotRemovePoisonListenerComponent)CreateComponent(index, typeof(BattleActiveSkillAnyDotRemovePoisonListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillAnyDotRemovePoisonListener(System.Collections.Generic.List<IBattleActiveSkillAnyDotRemovePoisonListener> newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillAnyDotRemovePoisonListener;
        var component = (BattleActiveSkillAnyDotRemovePoisonListenerComponent)CreateComponent(index, typeof(BattleActiveSkillAnyDotRemovePoisonListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillAnyDotRemovePoisonListener() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillAnyDotRemovePoisonListener);
    }

    /// <summary>
    /// Reuses the attached Poison list when there is one. Otherwise the list built here becomes the
    /// component's value through Replace, which adds the component since none exists yet.
    /// </summary>
    public void AddBattleActiveSkillAnyDotRemovePoisonListener(IBattleActiveSkillAnyDotRemovePoisonListener value) {
        var list = hasBattleActiveSkillAnyDotRemovePoisonListener
            ? battleActiveSkillAnyDotRemovePoisonListener.value
            : new System.Collections.Generic.List<IBattleActiveSkillAnyDotRemovePoisonListener>();
        list.Add(value);
        ReplaceBattleActiveSkillAnyDotRemovePoisonListener(list);
    }

    /// <summary>
    /// Requires an attached Poison listener component; the getter throws otherwise.
    /// </summary>
    public void RemoveBattleActiveSkillAnyDotRemovePoisonListener(IBattleActiveSkillAnyDotRemovePoisonListener value, bool removeComponentWhenEmpty = true) {
        var list = battleActiveSkillAnyDotRemovePoisonListener.value;
        list.Remove(value);
        // Example: the list holds A and B and A is removed. Count is now 1, so the else branch
        // replaces the component with the same list, which now holds only B.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleActiveSkillAnyDotRemovePoisonListener();
        } else {
            ReplaceBattleActiveSkillAnyDotRemovePoisonListener(list);
        }
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// An entity holds at most one aura component, because Entitas keeps one component per index.
    /// Setting different aura data on the same entity goes through Replace, which overwrites all
    /// five fields.
    /// </summary>
    public Battle.ActiveSkill.AuraComponent battleActiveSkillAura { get { return (Battle.ActiveSkill.AuraComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillAura); } }
    public bool hasBattleActiveSkillAura { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillAura); } }

    /// <summary>
    /// Duration and Radius are ObscuredFloat from the CodeStage anti-cheat library. That type
    /// converts implicitly from float, so plain float arguments are accepted.
    /// </summary>
    public void AddBattleActiveSkillAura(int newOwnerEID, GameEnums.AuraType newType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, string newEffectSetID) {
        var index = BattleComponentsLookup.BattleActiveSkillAura;
        var component = (Battle.ActiveSkill.AuraComponent)CreateComponent(index, typeof(Battle.ActiveSkill.AuraComponent));
        // The owner is stored only as a plain int entity id, not as an entity reference.
        component.OwnerEID = newOwnerEID;
        component.Type = newType;
        component.Duration = newDuration;
        component.Radius = newRadius;
        component.EffectSetID = newEffectSetID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all five fields together. To change only one of them, pass the current values of
    /// the others as read from battleActiveSkillAura.
    /// </summary>
    public void ReplaceBattleActiveSkillAura(int newOwnerEID, GameEnums.AuraType newType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, string newEffectSetID) {
        var index = BattleComponentsLookup.BattleActiveSkillAura;
        var component = (Battle.ActiveSkill.AuraComponent)CreateComponent(index, typeof(Battle.ActiveSkill.AuraComponent));
        component.OwnerEID = newOwnerEID;
        component.Type = newType;
        component.Duration = newDuration;
        component.Radius = newRadius;
        component.EffectSetID = newEffectSetID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws here when no aura is attached.
    /// </summary>
    public void RemoveBattleActiveSkillAura() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillAura);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Holds a single ObscuredFloat, read through battleActiveSkillBonus.Value.
    /// </summary>
    public Battle.ActiveSkill.BonusComponent battleActiveSkillBonus { get { return (Battle.ActiveSkill.BonusComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillBonus); } }
    public bool hasBattleActiveSkillBonus { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillBonus); } }

    /// <summary>
    /// Use this only when no Bonus is attached. To update an existing bonus, call Replace, which
    /// also raises the replace event.
    /// </summary>
    public void AddBattleActiveSkillBonus(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillBonus;
        var component = (Battle.ActiveSkill.BonusComponent)CreateComponent(index, typeof(Battle.ActiveSkill.BonusComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillBonus(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillBonus;
        var component = (Battle.ActiveSkill.BonusComponent)CreateComponent(index, typeof(Battle.ActiveSkill.BonusComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillBonus() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillBonus);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Because there is one component per index, an entity carries at most one BuffDebuffInst at a
    /// time, and a new one replaces the old one entirely.
    /// </summary>
    public Battle.ActiveSkill.BuffDebuffInstComponent battleActiveSkillBuffDebuffInst { get { return (Battle.ActiveSkill.BuffDebuffInstComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillBuffDebuffInst); } }
    public bool hasBattleActiveSkillBuffDebuffInst { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillBuffDebuffInst); } }

    /// <summary>
    /// All eight fields, including both stat enums, are written before AddComponent, so add-event
    /// handlers never see a half-filled pooled instance.
    /// </summary>
    public void AddBattleActiveSkillBuffDebuffInst(int newOwnerEID, string newEffectID, GameEnums.ActiveSkillEffectType newBuffType, GameEnums.StatTypeEnum newStatTypeEnum, GameEnums.StatApplyTypeEnum newStatApplyTypeEnum, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillBuffDebuffInst;
        var component = (Battle.ActiveSkill.BuffDebuffInstComponent)CreateComponent(index, typeof(Battle.ActiveSkill.BuffDebuffInstComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.BuffType = newBuffType;
        component.statTypeEnum = newStatTypeEnum;
        component.statApplyTypeEnum = newStatApplyTypeEnum;
        component.Duration = newDuration;
        component.Value = newValue;
        component.EffPrefab = newEffPrefab;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing returns the previous BuffDebuffInst instance to the pool. Code must not keep using
    /// a reference to the old component after this call, because the pool can hand that instance
    /// out again.
    /// </summary>
    public void ReplaceBattleActiveSkillBuffDebuffInst(int newOwnerEID, string newEffectID, GameEnums.ActiveSkillEffectType newBuffType, GameEnums.StatTypeEnum newStatTypeEnum, GameEnums.StatApplyTypeEnum newStatApplyTypeEnum, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillBuffDebuffInst;
        var component = (Battle.ActiveSkill.BuffDebuffInstComponent)CreateComponent(index, typeof(Battle.ActiveSkill.BuffDebuffInstComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.BuffType = newBuffType;
        component.statTypeEnum = newStatTypeEnum;
        component.statApplyTypeEnum = newStatApplyTypeEnum;
        component.Duration = newDuration;
        component.Value = newValue;
        component.EffPrefab = newEffPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillBuffDebuffInst() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillBuffDebuffInst);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Holds a single field, DmgRestoreInstEid, as an ObscuredInt, which converts implicitly from
    /// int.
    /// </summary>
    public Battle.ActiveSkill.CarawayAuraComponent battleActiveSkillCarawayAura { get { return (Battle.ActiveSkill.CarawayAuraComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillCarawayAura); } }
    public bool hasBattleActiveSkillCarawayAura { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillCarawayAura); } }

    public void AddBattleActiveSkillCarawayAura(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newDmgRestoreInstEid) {
        var index = BattleComponentsLookup.BattleActiveSkillCarawayAura;
        var component = (Battle.ActiveSkill.CarawayAuraComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CarawayAuraComponent));
        component.DmgRestoreInstEid = newDmgRestoreInstEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// The component has only one field, so changing the id swaps the whole component and raises
    /// the replace event.
    /// </summary>
    public void ReplaceBattleActiveSkillCarawayAura(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newDmgRestoreInstEid) {
        var index = BattleComponentsLookup.BattleActiveSkillCarawayAura;
        var component = (Battle.ActiveSkill.CarawayAuraComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CarawayAuraComponent));
        component.DmgRestoreInstEid = newDmgRestoreInstEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillCarawayAura() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillCarawayAura);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// The has-flag only tells whether a Cooltime value is attached at all; it says nothing about
    /// the value itself.
    /// </summary>
    public Battle.ActiveSkill.CooltimeComponent battleActiveSkillCooltime { get { return (Battle.ActiveSkill.CooltimeComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillCooltime); } }
    public bool hasBattleActiveSkillCooltime { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillCooltime); } }

    /// <summary>
    /// Throws if a Cooltime is already attached, so updates to the value belong in Replace.
    /// </summary>
    public void AddBattleActiveSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillCooltime;
        var component = (Battle.ActiveSkill.CooltimeComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call swaps in a fresh or pooled component and raises the replace event, even when the
    /// value has not changed.
    /// </summary>
    public void ReplaceBattleActiveSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillCooltime;
        var component = (Battle.ActiveSkill.CooltimeComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillCooltime() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillCooltime);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Keeps a list of string ids, stored by reference.
    /// </summary>
    public Battle.ActiveSkill.CurrentIDComponent battleActiveSkillCurrentID { get { return (Battle.ActiveSkill.CurrentIDComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillCurrentID); } }
    public bool hasBattleActiveSkillCurrentID { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillCurrentID); } }

    /// <summary>
    /// The list is stored as passed, not copied. A later change to it by the caller is visible
    /// through battleActiveSkillCurrentID.IDs without any event firing.
    /// </summary>
    public void AddBattleActiveSkillCurrentID(System.Collections.Generic.List<string> newIDs) {
        var index = BattleComponentsLookup.BattleActiveSkillCurrentID;
        var component = (Battle.ActiveSkill.CurrentIDComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CurrentIDComponent));
        component.IDs = newIDs;
        AddComponent(index, component);
    }

    /// <summary>
    /// To make watchers notice a change to the ids, edit the list and pass it back here; this
    /// raises the replace event even for the same list instance.
    /// </summary>
    public void ReplaceBattleActiveSkillCurrentID(System.Collections.Generic.List<string> newIDs) {
        var index = BattleComponentsLookup.BattleActiveSkillCurrentID;
        var component = (Battle.ActiveSkill.CurrentIDComponent)CreateComponent(index, typeof(Battle.ActiveSkill.CurrentIDComponent));
        component.IDs = newIDs;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillCurrentID() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillCurrentID);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// DmgAcc and DmgRestore take the same five parameters in the same order but sit at different
    /// component indexes, so one entity can carry both at once.
    /// </summary>
    public Battle.ActiveSkill.DmgAccComponent battleActiveSkillDmgAcc { get { return (Battle.ActiveSkill.DmgAccComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDmgAcc); } }
    public bool hasBattleActiveSkillDmgAcc { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDmgAcc); } }

    /// <summary>
    /// newValue comes before newDuration, and both are ObscuredFloat, so swapping the two arguments
    /// at a call site still compiles.
    /// </summary>
    public void AddBattleActiveSkillDmgAcc(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgAcc;
        var component = (Battle.ActiveSkill.DmgAccComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgAccComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Value = newValue;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDmgAcc(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgAcc;
        var component = (Battle.ActiveSkill.DmgAccComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgAccComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Value = newValue;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDmgAcc() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDmgAcc);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// ImmuneStat holds a single StatTypeEnum. Replacing it with another value drops the earlier
    /// one, since an entity keeps one component per index.
    /// </summary>
    public Battle.ActiveSkill.DmgImmuneComponent battleActiveSkillDmgImmune { get { return (Battle.ActiveSkill.DmgImmuneComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDmgImmune); } }
    public bool hasBattleActiveSkillDmgImmune { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDmgImmune); } }

    public void AddBattleActiveSkillDmgImmune(int newOwnerEID, GameEnums.StatTypeEnum newImmuneStat, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgImmune;
        var component = (Battle.ActiveSkill.DmgImmuneComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgImmuneComponent));
        component.OwnerEID = newOwnerEID;
        component.ImmuneStat = newImmuneStat;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        AddComponent(index, component);
    }

    /// <summary>
    /// The owner id, ImmuneStat, Duration and EffPrefab are all overwritten together on every
    /// Replace.
    /// </summary>
    public void ReplaceBattleActiveSkillDmgImmune(int newOwnerEID, GameEnums.StatTypeEnum newImmuneStat, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgImmune;
        var component = (Battle.ActiveSkill.DmgImmuneComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgImmuneComponent));
        component.OwnerEID = newOwnerEID;
        component.ImmuneStat = newImmuneStat;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDmgImmune() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDmgImmune);
    }
}
public sealed partial class BattleEntity {

    public Battle.ActiveSkill.DmgRestoreComponent battleActiveSkillDmgRestore { get { return (Battle.ActiveSkill.DmgRestoreComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDmgRestore); } }
    public bool hasBattleActiveSkillDmgRestore { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDmgRestore); } }

    /// <summary>
    /// EffectID here is an ObscuredString, while DotDamage and DotHeal take a plain string for
    /// their effect id. Passing a plain string still works here because the conversion from string
    /// is implicit.
    /// </summary>
    public void AddBattleActiveSkillDmgRestore(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgRestore;
        var component = (Battle.ActiveSkill.DmgRestoreComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgRestoreComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Value = newValue;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDmgRestore(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = BattleComponentsLookup.BattleActiveSkillDmgRestore;
        var component = (Battle.ActiveSkill.DmgRestoreComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DmgRestoreComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Value = newValue;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDmgRestore() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDmgRestore);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// DotDamage is the largest component in this class, with seventeen fields set in one call.
    /// </summary>
    public Battle.ActiveSkill.DotDamageComponent battleActiveSkillDotDamage { get { return (Battle.ActiveSkill.DotDamageComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDotDamage); } }
    public bool hasBattleActiveSkillDotDamage { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDotDamage); } }

    /// <summary>
    /// Eight of the ObscuredFloat parameters come in pairs: ADRate/APRate, ADIgnoreDef/APIgnoreDef,
    /// ADPene/APPene and ADAmp/APAmp, always with AD first. They all share one type, so a swapped
    /// pair compiles without complaint; keep call sites in this order.
    /// </summary>
    public void AddBattleActiveSkillDotDamage(int newOwnerEID, string newEffectID, GameEnums.ActiveSkillEffectType newEffectType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDotValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPAmp, string newEffPrefab, GameEnums.TeamType newAttackerUnitTeam, string newAttackerUnitID, bool newIsHPBaseDot) {
        var index = BattleComponentsLookup.BattleActiveSkillDotDamage;
        var component = (Battle.ActiveSkill.DotDamageComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotDamageComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.EffectType = newEffectType;
        component.Duration = newDuration;
        component.DotValue = newDotValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        component.ADIgnoreDef = newADIgnoreDef;
        component.APIgnoreDef = newAPIgnoreDef;
        component.ADPene = newADPene;
        component.APPene = newAPPene;
        component.ADAmp = newADAmp;
        component.APAmp = newAPAmp;
        component.EffPrefab = newEffPrefab;
        component.AttackerUnitTeam = newAttackerUnitTeam;
        component.AttackerUnitID = newAttackerUnitID;
        // The attacker is recorded as a TeamType plus a string unit id, unlike the owner, which is
        // an int entity id. IsHPBaseDot is the only bool and comes last.
        component.IsHPBaseDot = newIsHPBaseDot;
        AddComponent(index, component);
    }

    /// <summary>
    /// All seventeen fields must be passed again. To change one, read the others from
    /// battleActiveSkillDotDamage before calling, because the old instance goes back to the pool
    /// during the Replace.
    /// </summary>
    public void ReplaceBattleActiveSkillDotDamage(int newOwnerEID, string newEffectID, GameEnums.ActiveSkillEffectType newEffectType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDotValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPAmp, string newEffPrefab, GameEnums.TeamType newAttackerUnitTeam, string newAttackerUnitID, bool newIsHPBaseDot) {
        var index = BattleComponentsLookup.BattleActiveSkillDotDamage;
        var component = (Battle.ActiveSkill.DotDamageComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotDamageComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.EffectType = newEffectType;
        component.Duration = newDuration;
        component.DotValue = newDotValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        component.ADIgnoreDef = newADIgnoreDef;
        component.APIgnoreDef = newAPIgnoreDef;
        component.ADPene = newADPene;
        component.APPene = newAPPene;
        component.ADAmp = newADAmp;
        component.APAmp = newAPAmp;
        component.EffPrefab = newEffPrefab;
        component.AttackerUnitTeam = newAttackerUnitTeam;
        component.AttackerUnitID = newAttackerUnitID;
        component.IsHPBaseDot = newIsHPBaseDot;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotDamage() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDotDamage);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// DotDuration is a single-value component of its own, separate from the Duration fields inside
    /// DotDamage and DotHeal; nothing here links them.
    /// </summary>
    public Battle.ActiveSkill.DotDurationComponent battleActiveSkillDotDuration { get { return (Battle.ActiveSkill.DotDurationComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDotDuration); } }
    public bool hasBattleActiveSkillDotDuration { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDotDuration); } }

    public void AddBattleActiveSkillDotDuration(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillDotDuration;
        var component = (Battle.ActiveSkill.DotDurationComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotDurationComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDotDuration(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleActiveSkillDotDuration;
        var component = (Battle.ActiveSkill.DotDurationComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotDurationComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotDuration() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDotDuration);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// DotHeal's DotValue is an ObscuredLong, whereas DotDamage's DotValue is an ObscuredFloat, so
    /// the two components hold their amounts in different numeric types.
    /// </summary>
    public Battle.ActiveSkill.DotHealComponent battleActiveSkillDotHeal { get { return (Battle.ActiveSkill.DotHealComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDotHeal); } }
    public bool hasBattleActiveSkillDotHeal { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDotHeal); } }

    /// <summary>
    /// The healer is recorded as a string unit id next to the int OwnerEID, and all six fields are
    /// set before the add event fires.
    /// </summary>
    public void AddBattleActiveSkillDotHeal(int newOwnerEID, string newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newDotValue, string newEffPrefab, string newHealerUnitID) {
        var index = BattleComponentsLookup.BattleActiveSkillDotHeal;
        var component = (Battle.ActiveSkill.DotHealComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotHealComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.DotValue = newDotValue;
        component.EffPrefab = newEffPrefab;
        component.HealerUnitID = newHealerUnitID;
        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDotHeal(int newOwnerEID, string newEffectID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newDotValue, string newEffPrefab, string newHealerUnitID) {
        var index = BattleComponentsLookup.BattleActiveSkillDotHeal;
        var component = (Battle.ActiveSkill.DotHealComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotHealComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.DotValue = newDotValue;
        component.EffPrefab = newEffPrefab;
        component.HealerUnitID = newHealerUnitID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotHeal() {
        RemoveComponent(BattleComponentsLookup.BattleActiveSkillDotHeal);
    }
}
public sealed partial class BattleEntity {

    /// <summary>
    /// Casts the component stored at the DotRemoveBleed index. Entitas throws if none is attached,
    /// so check the flag below first.
    /// </summary>
    public Battle.ActiveSkill.DotRemoveBleedComponent battleActiveSkillDotRemoveBleed { get { return (Battle.ActiveSkill.DotRemoveBleedComponent)GetComponent(BattleComponentsLookup.BattleActiveSkillDotRemoveBleed); } }
    /// <summary>
    /// Reports only whether the component is present; it reads nothing inside it.
    /// </summary>
    public bool hasBattleActiveSkillDotRemoveBleed { get { return HasComponent(BattleComponentsLookup.BattleActiveSkillDotRemoveBleed); } }
}
