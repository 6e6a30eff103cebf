/*
 * Gives BattleEntity typed access to a run of Entitas components, each stored in the entity's
 * component array at a fixed integer index (387 through 405, plus 649 for a listener list). Value
 * components get a getter, a has-check, and Add, Replace and Remove methods. These build the
 * component with CreateComponent, copy the arguments into its fields and hand it to the entity.
 * Flag components are a bool property that adds or removes a field-less component. The listener
 * block keeps a List of IBattleUnitPassiveEffectAnyActiveTypeListener inside a component and
 * rewrites it through Replace on each add or remove. Every accessor for one component must use the
 * same index, since the index alone picks the array slot.
 */
using System;
using System.Collections.Generic;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using GameEnums;

public partial class BattleEntity
{
    /// <summary>
    /// Casts whatever sits at slot 387 to FireSkillMissileIndexComponent; reading it while
    /// hasBattleUnitNKAHOFireSkillMissileIndex is false gives no usable component, so check the
    /// has-property first.
    /// </summary>
    public Battle.Unit.NKAHO.FireSkillMissileIndexComponent battleUnitNKAHOFireSkillMissileIndex { get { return (Battle.Unit.NKAHO.FireSkillMissileIndexComponent)GetComponent(387); } }
    public bool hasBattleUnitNKAHOFireSkillMissileIndex { get { return HasComponent(387); } }

    /// <summary>
    /// Attaches the component for the first time. Entitas' AddComponent rejects an entity that
    /// already holds index 387, so use the Replace method when the component may already be there.
    /// </summary>
    public void AddBattleUnitNKAHOFireSkillMissileIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 387;
        // CreateComponent hands back a pooled instance for this index when one is free, otherwise
        // a new FireSkillMissileIndexComponent. Any old Value it carries is overwritten on the
        // next line before the component is attached.
        var component = (Battle.Unit.NKAHO.FireSkillMissileIndexComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.FireSkillMissileIndexComponent));
        // Value is an ObscuredInt, so callers can pass a plain int such as 2 through its implicit
        // conversion.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present. A fresh instance is built and swapped in
    /// rather than editing the current one, so ReplaceComponent sees a different object, reports
    /// the replace and pushes the previous instance back to the pool for this index.
    /// </summary>
    public void ReplaceBattleUnitNKAHOFireSkillMissileIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 387;
        var component = (Battle.Unit.NKAHO.FireSkillMissileIndexComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.FireSkillMissileIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent expects slot 387 to be filled; guard with
    /// hasBattleUnitNKAHOFireSkillMissileIndex when the component may already be gone.
    /// </summary>
    public void RemoveBattleUnitNKAHOFireSkillMissileIndex() {
        RemoveComponent(387);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// One field-less instance is shared by every entity. Because PlantAttackedComponent carries no
    /// data, the same object can sit in many entities' slot 388 at once. It is used only when the
    /// pool for that index is empty.
    /// </summary>
    static readonly Battle.Unit.NKAHO.PlantAttackedComponent battleUnitNKAHOPlantAttackedComponent = new Battle.Unit.NKAHO.PlantAttackedComponent();

    /// <summary>
    /// The flag is true exactly while slot 388 holds a component, so reading it costs one
    /// HasComponent lookup.
    /// </summary>
    public bool isBattleUnitNKAHOPlantAttacked {
        get { return HasComponent(388); }
        set {
            // Skipping equal writes makes repeated sets do nothing. Otherwise, setting true twice
            // would call AddComponent on a filled slot, and setting false twice would call
            // RemoveComponent on an empty one.
            if (value != isBattleUnitNKAHOPlantAttacked) {
                var index = 388;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Example: on the first set to true, the pool for 388 is empty, Count is 0 and
                    // the shared static instance is attached. After removed components have been
                    // pushed back to that pool, the next set to true pops one of them instead.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleUnitNKAHOPlantAttackedComponent;

                    AddComponent(index, component);
                } else {
                    // Removing clears slot 388, which turns isBattleUnitNKAHOPlantAttacked back to
                    // false for later reads.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// SkillIndexComponent lives at slot 389 and follows the same Add, Replace and Remove pattern
    /// as the component at 387, with its Value set from one ObscuredInt.
    /// </summary>
    public Battle.Unit.NKAHO.SkillIndexComponent battleUnitNKAHOSkillIndex { get { return (Battle.Unit.NKAHO.SkillIndexComponent)GetComponent(389); } }
    public bool hasBattleUnitNKAHOSkillIndex { get { return HasComponent(389); } }

    public void AddBattleUnitNKAHOSkillIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 389;
        var component = (Battle.Unit.NKAHO.SkillIndexComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.SkillIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with an equal number still builds a new component and reports a replace, since
    /// nothing here compares the new value to the current one.
    /// </summary>
    public void ReplaceBattleUnitNKAHOSkillIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 389;
        var component = (Battle.Unit.NKAHO.SkillIndexComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.SkillIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitNKAHOSkillIndex() {
        RemoveComponent(389);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 390 holds an ObscuredFloat Value for TimerSkillStartComponent. Unlike the two int
    /// components above, fractional numbers such as 1.5 are kept as given.
    /// </summary>
    public Battle.Unit.NKAHO.TimerSkillStartComponent battleUnitNKAHOTimerSkillStart { get { return (Battle.Unit.NKAHO.TimerSkillStartComponent)GetComponent(390); } }
    public bool hasBattleUnitNKAHOTimerSkillStart { get { return HasComponent(390); } }

    public void AddBattleUnitNKAHOTimerSkillStart(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 390;
        var component = (Battle.Unit.NKAHO.TimerSkillStartComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.TimerSkillStartComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this rather than Add when the value is written repeatedly. Add refuses a slot that is
    /// already filled, while Replace covers both the empty and the filled case.
    /// </summary>
    public void ReplaceBattleUnitNKAHOTimerSkillStart(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 390;
        var component = (Battle.Unit.NKAHO.TimerSkillStartComponent)CreateComponent(index, typeof(Battle.Unit.NKAHO.TimerSkillStartComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitNKAHOTimerSkillStart() {
        // After removal, hasBattleUnitNKAHOTimerSkillStart reads false and the getter no longer
        // returns a component.
        RemoveComponent(390);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Shared field-less instance for slot 391, attached whenever the pool for that index has
    /// nothing to reuse. The property below follows the same add-once, remove-once guard as the
    /// flag at 388.
    /// </summary>
    static readonly Battle.Unit.NonPausableComponent battleUnitNonPausableComponent = new Battle.Unit.NonPausableComponent();

    public bool isBattleUnitNonPausable {
        get { return HasComponent(391); }
        set {
            // Example: on an entity without slot 391, set to false does nothing, set to true adds
            // the component, set to true again does nothing, and set to false removes it.
            if (value != isBattleUnitNonPausable) {
                var index = 391;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleUnitNonPausableComponent;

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
    /// Shared instance for slot 392. The type name has no Component suffix, but it is used the same
    /// way as the other field-less flag components.
    /// </summary>
    static readonly Battle.Unit.NormalAttackForbidden battleUnitNormalAttackForbiddenComponent = new Battle.Unit.NormalAttackForbidden();

    public bool isBattleUnitNormalAttackForbidden {
        get { return HasComponent(392); }
        set {
            if (value != isBattleUnitNormalAttackForbidden) {
                var index = 392;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleUnitNormalAttackForbiddenComponent;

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
    /// Flag at slot 393 with its own shared instance. A separate static per flag keeps each slot
    /// holding an object of its own component type, which the casts in the getters rely on.
    /// </summary>
    static readonly Battle.Unit.OJ.UsingSkillToEnemyComponent battleUnitOJUsingSkillToEnemyComponent = new Battle.Unit.OJ.UsingSkillToEnemyComponent();

    public bool isBattleUnitOJUsingSkillToEnemy {
        get { return HasComponent(393); }
        set {
            if (value != isBattleUnitOJUsingSkillToEnemy) {
                var index = 393;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleUnitOJUsingSkillToEnemyComponent;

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
    /// Slot 394 groups three values for one passive effect: a string EffectID, a float Duration and
    /// a string EffectPrefab.
    /// </summary>
    public Battle.Unit.PassiveEffect.ActiveTypeComponent battleUnitPassiveEffectActiveType { get { return (Battle.Unit.PassiveEffect.ActiveTypeComponent)GetComponent(394); } }
    public bool hasBattleUnitPassiveEffectActiveType { get { return HasComponent(394); } }

    /// <summary>
    /// All three fields are written before AddComponent, so anything reacting to the add sees a
    /// filled component. The strings are stored as passed, with no check for null or empty.
    /// </summary>
    public void AddBattleUnitPassiveEffectActiveType(string newEffectID, System.Single newDuration, string newEffectPrefab) {
        var index = 394;
        var component = (Battle.Unit.PassiveEffect.ActiveTypeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.ActiveTypeComponent));
        component.EffectID = newEffectID;
        // Duration is a plain System.Single here, not an ObscuredFloat like the float fields of
        // the other passive-effect components.
        component.Duration = newDuration;
        component.EffectPrefab = newEffectPrefab;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three values must be passed again on replace. The new component starts from
    /// CreateComponent and does not copy fields from the current one.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectActiveType(string newEffectID, System.Single newDuration, string newEffectPrefab) {
        var index = 394;
        var component = (Battle.Unit.PassiveEffect.ActiveTypeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.ActiveTypeComponent));
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffectPrefab = newEffectPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectActiveType() {
        RemoveComponent(394);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// The listener list lives at slot 649, outside the 387–405 run used by the rest of this code,
    /// and must be read and written through that index only.
    /// </summary>
    public BattleUnitPassiveEffectAnyActiveTypeListenerComponent battleUnitPassiveEffectAnyActiveTypeListener { get { return (BattleUnitPassiveEffectAnyActiveTypeListenerComponent)GetComponent(649); } }
    public bool hasBattleUnitPassiveEffectAnyActiveTypeListener { get { return HasComponent(649); } }

    /// <summary>
    /// Stores the given List reference itself as value, so later changes the caller makes to that
    /// list are seen through the component.
    /// </summary>
    public void AddBattleUnitPassiveEffectAnyActiveTypeListener(List<IBattleUnitPassiveEffectAnyActiveTypeListener> newValue) {
        var index = 649;
        var component = (BattleUnitPassiveEffectAnyActiveTypeListenerComponent)CreateComponent(index, typeof(BattleUnitPassiveEffectAnyActiveTypeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAnyActiveTypeListener(List<IBattleUnitPassiveEffectAnyActiveTypeListener> newValue) {
        var index = 649;
        var component = (BattleUnitPassiveEffectAnyActiveTypeListenerComponent)CreateComponent(index, typeof(BattleUnitPassiveEffectAnyActiveTypeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAnyActiveTypeListener() {
        RemoveComponent(649);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Appends one listener. It reuses the current list when the component exists and otherwise
    /// starts an empty one. It then always goes through Replace, so a missing component is added
    /// and a present one reports a replace.
    /// </summary>
    public void AddBattleUnitPassiveEffectAnyActiveTypeListener(IBattleUnitPassiveEffectAnyActiveTypeListener value) {
        var listeners = hasBattleUnitPassiveEffectAnyActiveTypeListener
            ? battleUnitPassiveEffectAnyActiveTypeListener.value
            : new List<IBattleUnitPassiveEffectAnyActiveTypeListener>();
        // List.Add does not check for duplicates, so adding the same listener twice stores it
        // twice. Example: adding A then B first makes [A] in a new list, then appends to give [A,
        // B] in that same list.
        listeners.Add(value);
        // Replace is called even though the list object is unchanged. Because a new component
        // instance is created each time, the entity still reports a replace for slot 649.
        ReplaceBattleUnitPassiveEffectAnyActiveTypeListener(listeners);
    }

    /// <summary>
    /// Unlike the add overload, this reads the component directly, so the listener component must
    /// already be present on the entity.
    /// </summary>
    public void RemoveBattleUnitPassiveEffectAnyActiveTypeListener(IBattleUnitPassiveEffectAnyActiveTypeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleUnitPassiveEffectAnyActiveTypeListener.value;
        // List.Remove drops only the first match and does nothing if the listener is absent; with
        // [A, A], one call leaves [A].
        listeners.Remove(value);
        // Example: with [A, B], removing A leaves [B] and Replace runs. Removing B then leaves
        // Count 0 and the component is removed, so hasBattleUnitPassiveEffectAnyActiveTypeListener
        // becomes false. Passing false for removeComponentWhenEmpty keeps the component with an
        // empty list instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleUnitPassiveEffectAnyActiveTypeListener();
        } else {
            // Also reached with an empty list when removeComponentWhenEmpty is false, or when
            // Remove found nothing; in both cases a replace is still reported.
            ReplaceBattleUnitPassiveEffectAnyActiveTypeListener(listeners);
        }
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 395 pairs a string EffectSetID with an ObscuredFloat Chance. Nothing here limits Chance
    /// to any range, so whatever is passed is stored.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkActiveEffectComponent battleUnitPassiveEffectAtkActiveEffect { get { return (Battle.Unit.PassiveEffect.AtkActiveEffectComponent)GetComponent(395); } }
    public bool hasBattleUnitPassiveEffectAtkActiveEffect { get { return HasComponent(395); } }

    public void AddBattleUnitPassiveEffectAtkActiveEffect(string newEffectSetID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance) {
        var index = 395;
        var component = (Battle.Unit.PassiveEffect.AtkActiveEffectComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkActiveEffectComponent));
        component.EffectSetID = newEffectSetID;
        component.Chance = newChance;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkActiveEffect(string newEffectSetID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance) {
        var index = 395;
        var component = (Battle.Unit.PassiveEffect.AtkActiveEffectComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkActiveEffectComponent));
        component.EffectSetID = newEffectSetID;
        component.Chance = newChance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkActiveEffect() {
        RemoveComponent(395);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// AtkAddADComponent at 396 and AtkAddAPComponent at 397 each hold a Chance and a Value, both
    /// ObscuredFloat, in that argument order.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkAddADComponent battleUnitPassiveEffectAtkAddAD { get { return (Battle.Unit.PassiveEffect.AtkAddADComponent)GetComponent(396); } }
    public bool hasBattleUnitPassiveEffectAtkAddAD { get { return HasComponent(396); } }

    /// <summary>
    /// The first float becomes Chance and the second becomes Value. Since both share a type, a call
    /// with the two swapped still compiles.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkAddAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 396;
        var component = (Battle.Unit.PassiveEffect.AtkAddADComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAddADComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkAddAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 396;
        var component = (Battle.Unit.PassiveEffect.AtkAddADComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAddADComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkAddAD() {
        RemoveComponent(396);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Same Chance-then-Value layout as slot 396, but at its own index 397, so both components can
    /// be present on one entity together.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkAddAPComponent battleUnitPassiveEffectAtkAddAP { get { return (Battle.Unit.PassiveEffect.AtkAddAPComponent)GetComponent(397); } }
    public bool hasBattleUnitPassiveEffectAtkAddAP { get { return HasComponent(397); } }

    public void AddBattleUnitPassiveEffectAtkAddAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 397;
        var component = (Battle.Unit.PassiveEffect.AtkAddAPComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAddAPComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkAddAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 397;
        var component = (Battle.Unit.PassiveEffect.AtkAddAPComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAddAPComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkAddAP() {
        RemoveComponent(397);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 398 carries a Chance only; Replace with a new Chance rebuilds the whole component.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent battleUnitPassiveEffectAtkAllRemoveBuff { get { return (Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent)GetComponent(398); } }
    public bool hasBattleUnitPassiveEffectAtkAllRemoveBuff { get { return HasComponent(398); } }

    public void AddBattleUnitPassiveEffectAtkAllRemoveBuff(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance) {
        var index = 398;
        var component = (Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent));
        component.Chance = newChance;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkAllRemoveBuff(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance) {
        var index = 398;
        var component = (Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent));
        component.Chance = newChance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkAllRemoveBuff() {
        RemoveComponent(398);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 399 holds a GameEnums.CCType together with a Chance and a Duration.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkCCComponent battleUnitPassiveEffectAtkCC { get { return (Battle.Unit.PassiveEffect.AtkCCComponent)GetComponent(399); } }
    public bool hasBattleUnitPassiveEffectAtkCC { get { return HasComponent(399); } }

    /// <summary>
    /// Arguments map in order to CCType, Chance and Duration. Chance and Duration are both
    /// ObscuredFloat, so swapping them is not caught by the compiler.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkCC(GameEnums.CCType newCCType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 399;
        var component = (Battle.Unit.PassiveEffect.AtkCCComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkCCComponent));
        component.CCType = newCCType;
        component.Chance = newChance;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkCC(GameEnums.CCType newCCType, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 399;
        var component = (Battle.Unit.PassiveEffect.AtkCCComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkCCComponent));
        component.CCType = newCCType;
        component.Chance = newChance;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkCC() {
        RemoveComponent(399);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 400 uses the same Chance-then-Value pair of floats seen at 396 and 397.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkCooltimeResetComponent battleUnitPassiveEffectAtkCooltimeReset { get { return (Battle.Unit.PassiveEffect.AtkCooltimeResetComponent)GetComponent(400); } }
    public bool hasBattleUnitPassiveEffectAtkCooltimeReset { get { return HasComponent(400); } }

    public void AddBattleUnitPassiveEffectAtkCooltimeReset(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 400;
        var component = (Battle.Unit.PassiveEffect.AtkCooltimeResetComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkCooltimeResetComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkCooltimeReset(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 400;
        var component = (Battle.Unit.PassiveEffect.AtkCooltimeResetComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkCooltimeResetComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkCooltimeReset() {
        RemoveComponent(400);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 401 holds the widest set here: HPPct, Chance and Value as ObscuredFloat, plus a
    /// GameEnums.StatTypeEnum StatType.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkHPBelowComponent battleUnitPassiveEffectAtkHPBelow { get { return (Battle.Unit.PassiveEffect.AtkHPBelowComponent)GetComponent(401); } }
    public bool hasBattleUnitPassiveEffectAtkHPBelow { get { return HasComponent(401); } }

    /// <summary>
    /// The three ObscuredFloat parameters come first, in the order HPPct, Chance, Value, followed
    /// by StatType. Swapping any two of the floats compiles but stores them in other fields.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkHPBelow(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, GameEnums.StatTypeEnum newStatType) {
        var index = 401;
        var component = (Battle.Unit.PassiveEffect.AtkHPBelowComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkHPBelowComponent));
        component.HPPct = newHPPct;
        component.Chance = newChance;
        component.Value = newValue;
        component.StatType = newStatType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace must restate all four fields. The component from CreateComponent may be a pooled
    /// instance still holding values from an earlier use until they are overwritten here.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAtkHPBelow(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newHPPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, GameEnums.StatTypeEnum newStatType) {
        var index = 401;
        var component = (Battle.Unit.PassiveEffect.AtkHPBelowComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkHPBelowComponent));
        component.HPPct = newHPPct;
        component.Chance = newChance;
        component.Value = newValue;
        component.StatType = newStatType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkHPBelow() {
        RemoveComponent(401);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 402 holds Chance and Value floats, set with the same two-argument pattern.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent battleUnitPassiveEffectAtkHPTrueDmg { get { return (Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent)GetComponent(402); } }
    public bool hasBattleUnitPassiveEffectAtkHPTrueDmg { get { return HasComponent(402); } }

    public void AddBattleUnitPassiveEffectAtkHPTrueDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 402;
        var component = (Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkHPTrueDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 402;
        var component = (Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkHPTrueDmg() {
        RemoveComponent(402);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slots 403, 404 and 405 form three parallel components with the same Chance and Value fields.
    /// Each has its own index, so one entity may hold any combination of them.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent battleUnitPassiveEffectAtkIgnoreADDef { get { return (Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent)GetComponent(403); } }
    public bool hasBattleUnitPassiveEffectAtkIgnoreADDef { get { return HasComponent(403); } }

    public void AddBattleUnitPassiveEffectAtkIgnoreADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 403;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkIgnoreADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 403;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkIgnoreADDef() {
        RemoveComponent(403);
    }
}

public partial class BattleEntity
{
    /// <summary>
    /// Slot 404 mirrors 403 field for field; only the index and the component type differ.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent battleUnitPassiveEffectAtkIgnoreAPDef { get { return (Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent)GetComponent(404); } }
    public bool hasBattleUnitPassiveEffectAtkIgnoreAPDef { get { return HasComponent(404); } }

    public void AddBattleUnitPassiveEffectAtkIgnoreAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 404;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkIgnoreAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 404;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkIgnoreAPDef() {
        RemoveComponent(404);
    }
}

public partial class BattleEntity
{
    public Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent battleUnitPassiveEffectAtkIgnoreTotalDef { get { return (Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent)GetComponent(405); } }
    public bool hasBattleUnitPassiveEffectAtkIgnoreTotalDef { get { return HasComponent(405); } }

    /// <summary>
    /// Adding to slot 405 while it is already set is refused by AddComponent. Call
    /// ReplaceBattleUnitPassiveEffectAtkIgnoreTotalDef to change an existing Chance or Value.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkIgnoreTotalDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 405;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkIgnoreTotalDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChance, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 405;
        var component = (Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing slot 405 leaves 403 and 404 untouched; each of the three is cleared only by its own
    /// Remove method.
    /// </summary>
    public void RemoveBattleUnitPassiveEffectAtkIgnoreTotalDef() {
        RemoveComponent(405);
    }
}
