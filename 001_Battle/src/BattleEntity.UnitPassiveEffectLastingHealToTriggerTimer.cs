/*
 * Gives BattleEntity typed access to a group of passive-effect components kept in Entitas'
 * index-based component slots, each slot addressed by a constant from BattleComponentsLookup. For
 * each component there is a getter that casts the stored object, a has-check, and Add, Replace and
 * Remove methods that share the same index. Add and Replace both take an instance from
 * CreateComponent, overwrite every field from the arguments, then attach it. Add demands an empty
 * slot, while Replace works whether or not the component is present. Components holding a
 * Dictionary or HashSet keep the caller's collection by reference, so later edits through either
 * reference are seen by both.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using GameEnums;
using Battle;
using System;
using System.Collections.Generic;
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle.Unit.PassiveEffect;

public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {
/// <summary>
/// Builds an ImmuneTo component holding the given immune type and chance and swaps it into the
/// slot. Because Replace adds when the slot is empty, callers need no has-check first.
/// CreateComponent may return a pooled instance still carrying values from an earlier use, so both
/// fields are written before attaching it.
/// </summary>
public void ReplaceBattleUnitPassiveEffectImmuneTo(GameEnums.ImmuneType newImmuneType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChancePct) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectImmuneTo;
    var component = (Battle.Unit.PassiveEffect.ImmuneToComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.ImmuneToComponent));
    component.ImmuneType = newImmuneType;
    component.ChancePct = newChancePct;
    ReplaceComponent(index, component);
}

/// <summary>
/// Entitas throws when the entity does not hold this component, so guard with the has-check when
/// presence is uncertain. The detached instance returns to the component pool and can be handed out
/// again by the next create for this index, so references to it should not be kept.
/// </summary>
public void RemoveBattleUnitPassiveEffectImmuneTo() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectImmuneTo);
}

/// <summary>
/// Casts whatever sits at the LastingHeal index. Entitas throws, rather than returning null, when
/// the slot is empty, so check hasBattleUnitPassiveEffectLastingHeal first. The result is the live
/// component, and writing its fields directly bypasses the replaced event that the Replace method
/// raises.
/// </summary>
public Battle.Unit.PassiveEffect.LastingHealComponent battleUnitPassiveEffectLastingHeal { get { return (Battle.Unit.PassiveEffect.LastingHealComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal); } }
public bool hasBattleUnitPassiveEffectLastingHeal { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal); } }

/// <summary>
/// Attaches LastingHeal with Interval, HealPct and TimeLeft taken from the arguments. Add throws if
/// the entity already holds this component, which is the practical difference from Replace below.
/// For example, a first Add with 1, 5 and 10 succeeds, and a second Add on the same entity throws.
/// </summary>
public void AddBattleUnitPassiveEffectLastingHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newInterval, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHealPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTimeLeft) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal;
    var component = (Battle.Unit.PassiveEffect.LastingHealComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LastingHealComponent));
    component.Interval = newInterval;
    component.HealPct = newHealPct;
    component.TimeLeft = newTimeLeft;
    AddComponent(index, component);
}

/// <summary>
/// Fills a new or pooled instance and swaps it in. When a component was already present, the
/// previous instance goes back to the pool and a replaced event fires; otherwise the call behaves
/// like Add. Changing only TimeLeft still needs the current Interval and HealPct passed in, since
/// all three fields are overwritten.
/// </summary>
public void ReplaceBattleUnitPassiveEffectLastingHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newInterval, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHealPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTimeLeft) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal;
    var component = (Battle.Unit.PassiveEffect.LastingHealComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LastingHealComponent));
    component.Interval = newInterval;
    component.HealPct = newHealPct;
    component.TimeLeft = newTimeLeft;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches LastingHeal and pools it. Any reference obtained earlier through the getter then points
/// at an object the pool may reuse for a later LastingHeal.
/// </summary>
public void RemoveBattleUnitPassiveEffectLastingHeal() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectLastingHeal);
}

/// <summary>
/// Returns the attached LoseHP component and throws when it is absent; pair it with the has-check
/// below.
/// </summary>
public Battle.Unit.PassiveEffect.LoseHPComponent battleUnitPassiveEffectLoseHP { get { return (Battle.Unit.PassiveEffect.LoseHPComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHP); } }
public bool hasBattleUnitPassiveEffectLoseHP { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHP); } }

/// <summary>
/// Sets HPPct, EffectSetID and ResetCool on the instance before attaching it. EffectSetID is stored
/// exactly as passed, with no check here, and a pooled instance would otherwise keep the ID from
/// its previous owner. Throws if LoseHP is already present.
/// </summary>
public void AddBattleUnitPassiveEffectLoseHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectSetID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newResetCool) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLoseHP;
    var component = (Battle.Unit.PassiveEffect.LoseHPComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LoseHPComponent));
    component.HPPct = newHPPct;
    component.EffectSetID = newEffectSetID;
    component.ResetCool = newResetCool;
    AddComponent(index, component);
}

/// <summary>
/// Rewrites all three LoseHP fields and swaps the instance in, adding it if absent. To keep
/// EffectSetID while changing HPPct, read it from the current component and pass it back.
/// </summary>
public void ReplaceBattleUnitPassiveEffectLoseHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredString newEffectSetID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newResetCool) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLoseHP;
    var component = (Battle.Unit.PassiveEffect.LoseHPComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LoseHPComponent));
    component.HPPct = newHPPct;
    component.EffectSetID = newEffectSetID;
    component.ResetCool = newResetCool;
    ReplaceComponent(index, component);
}

/// <summary>
/// Fails in Entitas when LoseHP is not attached. On success the instance is pooled and a removed
/// event is raised.
/// </summary>
public void RemoveBattleUnitPassiveEffectLoseHP() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHP);
}

/// <summary>
/// Holds a plain int rather than an obscured type, unlike most neighbouring components. Reading it
/// throws when the component is absent.
/// </summary>
public Battle.Unit.PassiveEffect.LoseHPCurStepComponent battleUnitPassiveEffectLoseHPCurStep { get { return (Battle.Unit.PassiveEffect.LoseHPCurStepComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep); } }
public bool hasBattleUnitPassiveEffectLoseHPCurStep { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep); } }

/// <summary>
/// Attaches LoseHPCurStep with the given int and throws if one is already attached. Use Replace
/// when the current presence is unknown.
/// </summary>
public void AddBattleUnitPassiveEffectLoseHPCurStep(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep;
    var component = (Battle.Unit.PassiveEffect.LoseHPCurStepComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LoseHPCurStepComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Suits stepping the value. With a current value of 2, passing
/// battleUnitPassiveEffectLoseHPCurStep.Value + 1 attaches a fresh instance holding 3, and the
/// instance holding 2 returns to the pool. The read inside that expression throws if the component
/// is missing, so an entity without it needs Add or a has-check first.
/// </summary>
public void ReplaceBattleUnitPassiveEffectLoseHPCurStep(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep;
    var component = (Battle.Unit.PassiveEffect.LoseHPCurStepComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.LoseHPCurStepComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches LoseHPCurStep. Reading the value afterwards throws until it is added again.
/// </summary>
public void RemoveBattleUnitPassiveEffectLoseHPCurStep() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectLoseHPCurStep);
}

/// <summary>
/// Returns the NKAHOToken component, which carries EnlargePct and SummonPct; throws when absent.
/// </summary>
public Battle.Unit.PassiveEffect.NKAHOTokenComponent battleUnitPassiveEffectNKAHOToken { get { return (Battle.Unit.PassiveEffect.NKAHOTokenComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken); } }
public bool hasBattleUnitPassiveEffectNKAHOToken { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken); } }

/// <summary>
/// Writes both percentages before attaching, so a pooled instance never leaks old values. Throws if
/// NKAHOToken is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectNKAHOToken(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newEnlargePct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSummonPct) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken;
    var component = (Battle.Unit.PassiveEffect.NKAHOTokenComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.NKAHOTokenComponent));
    component.EnlargePct = newEnlargePct;
    component.SummonPct = newSummonPct;
    AddComponent(index, component);
}

/// <summary>
/// Replaces both percentages together. Keeping one unchanged means reading it from the current
/// component and passing it back in.
/// </summary>
public void ReplaceBattleUnitPassiveEffectNKAHOToken(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newEnlargePct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSummonPct) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken;
    var component = (Battle.Unit.PassiveEffect.NKAHOTokenComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.NKAHOTokenComponent));
    component.EnlargePct = newEnlargePct;
    component.SummonPct = newSummonPct;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes NKAHOToken and sends the instance back to its pool.
/// </summary>
public void RemoveBattleUnitPassiveEffectNKAHOToken() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectNKAHOToken);
}

/// <summary>
/// Getter for the OwnerEid int. It throws when the entity has no OwnerEid, so callers reading an
/// owner should check hasBattleUnitPassiveEffectOwnerEid first.
/// </summary>
public Battle.Unit.PassiveEffect.OwnerEidComponent battleUnitPassiveEffectOwnerEid { get { return (Battle.Unit.PassiveEffect.OwnerEidComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid); } }
public bool hasBattleUnitPassiveEffectOwnerEid { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid); } }

/// <summary>
/// Attaches OwnerEid with the given int. Throws if the entity already has one, so changing the
/// value needs the Replace method below.
/// </summary>
public void AddBattleUnitPassiveEffectOwnerEid(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid;
    var component = (Battle.Unit.PassiveEffect.OwnerEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerEidComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Sets OwnerEid whether or not one is present; an existing instance is pooled and a replaced event
/// fires.
/// </summary>
public void ReplaceBattleUnitPassiveEffectOwnerEid(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid;
    var component = (Battle.Unit.PassiveEffect.OwnerEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerEidComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches OwnerEid. The getter throws from then on until the component is added again.
/// </summary>
public void RemoveBattleUnitPassiveEffectOwnerEid() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerEid);
}

/// <summary>
/// Returns the team recorded in OwnerPartyTeam as a GameEnums.TeamType, and throws when the
/// component is absent.
/// </summary>
public Battle.Unit.PassiveEffect.OwnerPartyTeamComponent battleUnitPassiveEffectOwnerPartyTeam { get { return (Battle.Unit.PassiveEffect.OwnerPartyTeamComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam); } }
public bool hasBattleUnitPassiveEffectOwnerPartyTeam { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam); } }

/// <summary>
/// Stores the TeamType value. Any enum value, including one with no named member, is accepted as
/// passed, since nothing here validates it.
/// </summary>
public void AddBattleUnitPassiveEffectOwnerPartyTeam(GameEnums.TeamType newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam;
    var component = (Battle.Unit.PassiveEffect.OwnerPartyTeamComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerPartyTeamComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Updates the stored team, adding the component if needed, and raises a replaced event when one
/// already existed.
/// </summary>
public void ReplaceBattleUnitPassiveEffectOwnerPartyTeam(GameEnums.TeamType newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam;
    var component = (Battle.Unit.PassiveEffect.OwnerPartyTeamComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerPartyTeamComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes OwnerPartyTeam. Subsequent reads of the getter throw.
/// </summary>
public void RemoveBattleUnitPassiveEffectOwnerPartyTeam() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerPartyTeam);
}

/// <summary>
/// Reads the OwnerWorldEid int, a separate slot from OwnerEid above. Each has its own index, so
/// setting one leaves the other untouched.
/// </summary>
public Battle.Unit.PassiveEffect.OwnerWorldEidComponent battleUnitPassiveEffectOwnerWorldEid { get { return (Battle.Unit.PassiveEffect.OwnerWorldEidComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid); } }
public bool hasBattleUnitPassiveEffectOwnerWorldEid { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid); } }

/// <summary>
/// Adds OwnerWorldEid and throws on a second Add to the same entity.
/// </summary>
public void AddBattleUnitPassiveEffectOwnerWorldEid(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid;
    var component = (Battle.Unit.PassiveEffect.OwnerWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerWorldEidComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Overwrites or adds OwnerWorldEid, pooling any previous instance.
/// </summary>
public void ReplaceBattleUnitPassiveEffectOwnerWorldEid(int newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid;
    var component = (Battle.Unit.PassiveEffect.OwnerWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.OwnerWorldEidComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches OwnerWorldEid and returns it to the pool.
/// </summary>
public void RemoveBattleUnitPassiveEffectOwnerWorldEid() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectOwnerWorldEid);
}

/// <summary>
/// Returns the Persevere component, whose only field is Duration; throws when absent.
/// </summary>
public Battle.Unit.PassiveEffect.PersevereComponent battleUnitPassiveEffectPersevere { get { return (Battle.Unit.PassiveEffect.PersevereComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectPersevere); } }
public bool hasBattleUnitPassiveEffectPersevere { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectPersevere); } }

/// <summary>
/// Attaches Persevere with the given Duration and throws if it is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectPersevere(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectPersevere;
    var component = (Battle.Unit.PassiveEffect.PersevereComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.PersevereComponent));
    component.Duration = newDuration;
    AddComponent(index, component);
}

/// <summary>
/// Swaps in a Persevere instance carrying the new Duration, adding it when missing.
/// </summary>
public void ReplaceBattleUnitPassiveEffectPersevere(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectPersevere;
    var component = (Battle.Unit.PassiveEffect.PersevereComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.PersevereComponent));
    component.Duration = newDuration;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes Persevere and pools the instance.
/// </summary>
public void RemoveBattleUnitPassiveEffectPersevere() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectPersevere);
}

/// <summary>
/// PushDecrease holds a single obscured float in Value; the getter throws when the component is
/// absent.
/// </summary>
public Battle.Unit.PassiveEffect.PushDecreaseComponent battleUnitPassiveEffectPushDecrease { get { return (Battle.Unit.PassiveEffect.PushDecreaseComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease); } }
public bool hasBattleUnitPassiveEffectPushDecrease { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease); } }

/// <summary>
/// Attaches PushDecrease with the given Value and throws if it is already present.
/// </summary>
public void AddBattleUnitPassiveEffectPushDecrease(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease;
    var component = (Battle.Unit.PassiveEffect.PushDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.PushDecreaseComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Sets PushDecrease to a new Value, adding the component if it is absent.
/// </summary>
public void ReplaceBattleUnitPassiveEffectPushDecrease(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease;
    var component = (Battle.Unit.PassiveEffect.PushDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.PushDecreaseComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches PushDecrease. Later has-checks report false.
/// </summary>
public void RemoveBattleUnitPassiveEffectPushDecrease() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectPushDecrease);
}

/// <summary>
/// Same single-value shape as PushDecrease but in its own slot, so the two values are stored and
/// replaced independently.
/// </summary>
public Battle.Unit.PassiveEffect.StunDecreaseComponent battleUnitPassiveEffectStunDecrease { get { return (Battle.Unit.PassiveEffect.StunDecreaseComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease); } }
public bool hasBattleUnitPassiveEffectStunDecrease { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease); } }

/// <summary>
/// Attaches StunDecrease and throws when one is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectStunDecrease(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease;
    var component = (Battle.Unit.PassiveEffect.StunDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.StunDecreaseComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Writes the new StunDecrease Value into a fresh or pooled instance and swaps it in.
/// </summary>
public void ReplaceBattleUnitPassiveEffectStunDecrease(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease;
    var component = (Battle.Unit.PassiveEffect.StunDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.StunDecreaseComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes StunDecrease and pools it.
/// </summary>
public void RemoveBattleUnitPassiveEffectStunDecrease() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectStunDecrease);
}

/// <summary>
/// Returns the PsvEffTargetType stored for this entity, and throws if none is attached.
/// </summary>
public Battle.Unit.PassiveEffect.TargetTypeComponent battleUnitPassiveEffectTargetType { get { return (Battle.Unit.PassiveEffect.TargetTypeComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTargetType); } }
public bool hasBattleUnitPassiveEffectTargetType { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTargetType); } }

/// <summary>
/// Attaches TargetType with the given enum value, unchecked, and throws if already present.
/// </summary>
public void AddBattleUnitPassiveEffectTargetType(GameEnums.PsvEffTargetType newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTargetType;
    var component = (Battle.Unit.PassiveEffect.TargetTypeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TargetTypeComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Changes the stored target type, adding the component when absent.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTargetType(GameEnums.PsvEffTargetType newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTargetType;
    var component = (Battle.Unit.PassiveEffect.TargetTypeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TargetTypeComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches TargetType and returns the instance to the pool.
/// </summary>
public void RemoveBattleUnitPassiveEffectTargetType() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTargetType);
}

/// <summary>
/// TriggerComponent pairs a condition type with a PassiveEffect_TRIGGER data object. Both stash
/// components below use that same data type as their dictionary key.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerComponent battleUnitPassiveEffectTrigger { get { return (Battle.Unit.PassiveEffect.TriggerComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTrigger); } }
public bool hasBattleUnitPassiveEffectTrigger { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTrigger); } }

/// <summary>
/// Stores ConditionType and a reference to the Data object. Nothing here checks that the two agree
/// or that Data is non-null, and later changes made through the caller's Data object are visible
/// through this component. Throws if Trigger is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectTrigger(GameEnums.PsvEff_TRIGGER_ConditionType newConditionType, GameData.JsonObject.PassiveEffect_TRIGGER newData) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTrigger;
    var component = (Battle.Unit.PassiveEffect.TriggerComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerComponent));
    component.ConditionType = newConditionType;
    component.Data = newData;
    AddComponent(index, component);
}

/// <summary>
/// Replaces both ConditionType and Data in one step, adding the component if it is missing. The old
/// instance is pooled.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTrigger(GameEnums.PsvEff_TRIGGER_ConditionType newConditionType, GameData.JsonObject.PassiveEffect_TRIGGER newData) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTrigger;
    var component = (Battle.Unit.PassiveEffect.TriggerComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerComponent));
    component.ConditionType = newConditionType;
    component.Data = newData;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches the Trigger component and pools it.
/// </summary>
public void RemoveBattleUnitPassiveEffectTrigger() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTrigger);
}

/// <summary>
/// Returns the TriggerCount component holding an ObscuredInt; throws when absent.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerCountComponent battleUnitPassiveEffectTriggerCount { get { return (Battle.Unit.PassiveEffect.TriggerCountComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount); } }
public bool hasBattleUnitPassiveEffectTriggerCount { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount); } }

/// <summary>
/// Attaches TriggerCount with the given count and throws on a duplicate Add.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount;
    var component = (Battle.Unit.PassiveEffect.TriggerCountComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerCountComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Updating the count goes through here. With a current count of 2, Replace with 3 attaches a new
/// instance holding 3 and pools the one holding 2.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount;
    var component = (Battle.Unit.PassiveEffect.TriggerCountComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerCountComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes TriggerCount. Reads then throw until it is added again.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerCount() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCount);
}

/// <summary>
/// Returns the component whose Dic maps PassiveEffect_TRIGGER keys to ObscuredInt counts; throws
/// when absent.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerCountStashComponent battleUnitPassiveEffectTriggerCountStash { get { return (Battle.Unit.PassiveEffect.TriggerCountStashComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash); } }
public bool hasBattleUnitPassiveEffectTriggerCountStash { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash); } }

/// <summary>
/// Stores the caller's dictionary by reference, so later edits made through that reference also
/// show up here. The dictionary is stored as passed, including null, with no check.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerCountStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newDic) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash;
    var component = (Battle.Unit.PassiveEffect.TriggerCountStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerCountStashComponent));
    component.Dic = newDic;
    AddComponent(index, component);
}

/// <summary>
/// Swaps in a component pointing at newDic. The previous component returns to the pool, but the
/// dictionary it referenced is not cleared by this code.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerCountStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newDic) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash;
    var component = (Battle.Unit.PassiveEffect.TriggerCountStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerCountStashComponent));
    component.Dic = newDic;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes the count stash. The dictionary itself stays reachable through any other reference still
/// held to it.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerCountStash() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerCountStash);
}

/// <summary>
/// Holds a HashSet of ObscuredInt world eids. Membership checks and inserts go through that set, so
/// adding an eid that is already present leaves it unchanged.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent battleUnitPassiveEffectTriggerHPBelowUnitWorldEid { get { return (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid); } }
public bool hasBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid); } }

/// <summary>
/// Stores the caller's HashSet itself, not a copy, so adding eids to the set through either
/// reference needs no Replace. Throws if the component is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid(System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newWorldEids) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid;
    var component = (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent));
    component.WorldEids = newWorldEids;
    AddComponent(index, component);
}

/// <summary>
/// Points the component at a different set, or adds it when absent, and raises a replaced event
/// when a component was present.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid(System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newWorldEids) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid;
    var component = (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent));
    component.WorldEids = newWorldEids;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches the eid-set component. The HashSet is left as it was.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid);
}

/// <summary>
/// Dic maps each PassiveEffect_TRIGGER key to its own HashSet of ObscuredInt eids. Both the outer
/// dictionary and the inner sets are shared by reference with whoever built them.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent battleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash { get { return (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash); } }
public bool hasBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash); } }

/// <summary>
/// Attaches the nested dictionary as given and throws if the stash is already present. Inner sets
/// are not copied or checked here.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newDic) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash;
    var component = (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent));
    component.Dic = newDic;
    AddComponent(index, component);
}

/// <summary>
/// Replaces the whole nested dictionary reference, adding the component when it is missing.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newDic) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash;
    var component = (Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent));
    component.Dic = newDic;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes the eid-set stash and pools the instance.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash);
}

/// <summary>
/// TriggerRelicSetData pairs a RelicSet data object with an ObscuredInt Index; the getter throws
/// when the component is absent.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent battleUnitPassiveEffectTriggerRelicSetData { get { return (Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData); } }
public bool hasBattleUnitPassiveEffectTriggerRelicSetData { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData); } }

/// <summary>
/// Stores the RelicSet reference and the Index. No range check ties Index to Data here. Throws if
/// the component is already attached.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerRelicSetData(GameData.JsonObject.RelicSet newData, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newIndex) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData;
    var component = (Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent));
    component.Data = newData;
    component.Index = newIndex;
    AddComponent(index, component);
}

/// <summary>
/// Replaces Data and Index together; keeping one unchanged means passing its current value back in.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerRelicSetData(GameData.JsonObject.RelicSet newData, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newIndex) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData;
    var component = (Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent));
    component.Data = newData;
    component.Index = newIndex;
    ReplaceComponent(index, component);
}

/// <summary>
/// Detaches the relic-set component and pools it.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerRelicSetData() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerRelicSetData);
}

/// <summary>
/// Returns the TriggerTimer component, a single ObscuredFloat in Value; throws when absent.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerTimerComponent battleUnitPassiveEffectTriggerTimer { get { return (Battle.Unit.PassiveEffect.TriggerTimerComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer); } }
public bool hasBattleUnitPassiveEffectTriggerTimer { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer); } }

/// <summary>
/// Attaches TriggerTimer with the starting Value and throws if the entity already has one.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer;
    var component = (Battle.Unit.PassiveEffect.TriggerTimerComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerTimerComponent));
    component.Value = newValue;
    AddComponent(index, component);
}

/// <summary>
/// Writing a new timer value goes through here. With a current Value of 1.5, Replace with 1.0
/// attaches a new instance holding 1.0 and pools the old one, raising a replaced event.
/// </summary>
public void ReplaceBattleUnitPassiveEffectTriggerTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer;
    var component = (Battle.Unit.PassiveEffect.TriggerTimerComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerTimerComponent));
    component.Value = newValue;
    ReplaceComponent(index, component);
}

/// <summary>
/// Removes TriggerTimer, after which the has-check reports false.
/// </summary>
public void RemoveBattleUnitPassiveEffectTriggerTimer() {
    RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimer);
}

/// <summary>
/// Returns the stash whose Dic maps PassiveEffect_TRIGGER keys to ObscuredFloat timer values;
/// throws when absent.
/// </summary>
public Battle.Unit.PassiveEffect.TriggerTimerStashComponent battleUnitPassiveEffectTriggerTimerStash { get { return (Battle.Unit.PassiveEffect.TriggerTimerStashComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash); } }
public bool hasBattleUnitPassiveEffectTriggerTimerStash { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash); } }

/// <summary>
/// Attaches the caller's dictionary by reference and throws if the stash already exists. Entries
/// added later through the caller's reference appear here without any Replace call.
/// </summary>
public void AddBattleUnitPassiveEffectTriggerTimerStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newDic) {
    var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash;
    var component = (Battle.Unit.PassiveEffect.TriggerTimerStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerTimerStashComponent));
    component.Dic = newDic;
    AddComponent(index, component);
}
}
