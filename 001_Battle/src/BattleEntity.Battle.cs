public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {
    /// <summary>
    /// Attaches a Battle.AttackGlowEffectComponent with the given color at slot 53. Entitas's
    /// AddComponent throws if the entity already holds a component in that slot, so callers that do
    /// not know the current state should use ReplaceBattleAttackGlowEffect instead.
    /// </summary>
    public void AddBattleAttackGlowEffect(Battle.Event.GlowColor newColor) {
        var index = 53;
        // CreateComponent can return a recycled instance from slot 53's pool instead of a new
        // object, so every field has to be written before the component is attached or it keeps
        // the values of its previous owner.
        var component = (Battle.AttackGlowEffectComponent)CreateComponent(index, typeof(Battle.AttackGlowEffectComponent));
        component.Color = newColor;
        // Adding raises the entity's component-added event, and that event is what groups and
        // reactive systems keyed on slot 53 respond to; setting Color after this line would change
        // the data without any notification.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 53 is already filled: Entitas's ReplaceComponent adds the
    /// component when the slot is empty and swaps it in when a component is present.
    /// </summary>
    public void ReplaceBattleAttackGlowEffect(Battle.Event.GlowColor newColor) {
        var index = 53;
        var component = (Battle.AttackGlowEffectComponent)CreateComponent(index, typeof(Battle.AttackGlowEffectComponent));
        component.Color = newColor;
        // A fresh or pooled instance is built on each call rather than editing the existing
        // component in place, so listeners receive a replace notification and the previous
        // instance can be returned to slot 53's pool.
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackGlowEffect() {
        // Entitas's RemoveComponent throws when slot 53 is empty; otherwise it detaches the
        // component, raises the removed event and pushes the instance onto the slot's pool for
        // later CreateComponent calls.
        RemoveComponent(53);
    }

    /// <summary>
    /// GetComponent in Entitas throws when the slot is empty, so read battleAttackGroup only after
    /// hasBattleAttackGroup has returned true.
    /// </summary>
    public Battle.AttackGroupComponent battleAttackGroup { get { return (Battle.AttackGroupComponent)GetComponent(54); } }
    public bool hasBattleAttackGroup { get { return HasComponent(54); } }

    /// <summary>
    /// Stores the attacker entity id and the suspend flag together in slot 54, so both values
    /// always arrive in one add event and a reader never sees one updated without the other.
    /// </summary>
    public void AddBattleAttackGroup(System.Int32 newAttackerEid, Battle.AttackSuspendFlag newAttackSuspendFlag) {
        var index = 54;
        var component = (Battle.AttackGroupComponent)CreateComponent(index, typeof(Battle.AttackGroupComponent));
        // The id is stored as a plain int; nothing here checks that it refers to a live entity.
        component.AttackerEid = newAttackerEid;
        component.AttackSuspendFlag = newAttackSuspendFlag;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same two fields as the Add method, but this is safe to call whether or not slot 54 is
    /// occupied, which makes it the usual way to update AttackerEid or AttackSuspendFlag.
    /// </summary>
    public void ReplaceBattleAttackGroup(System.Int32 newAttackerEid, Battle.AttackSuspendFlag newAttackSuspendFlag) {
        var index = 54;
        var component = (Battle.AttackGroupComponent)CreateComponent(index, typeof(Battle.AttackGroupComponent));
        component.AttackerEid = newAttackerEid;
        component.AttackSuspendFlag = newAttackSuspendFlag;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackGroup() {
        // Throws if slot 54 is empty, so guard with hasBattleAttackGroup when the state is
        // uncertain.
        RemoveComponent(54);
    }

    /// <summary>
    /// Slot 55 holds a single int Value and is independent of slot 54; having one of the two
    /// components does not imply having the other.
    /// </summary>
    public Battle.AttackGroupEidComponent battleAttackGroupEid { get { return (Battle.AttackGroupEidComponent)GetComponent(55); } }
    public bool hasBattleAttackGroupEid { get { return HasComponent(55); } }

    /// <summary>
    /// Fails in Entitas if slot 55 is already present; for example, a second
    /// AddBattleAttackGroupEid(7) after AddBattleAttackGroupEid(3) throws instead of overwriting,
    /// whereas ReplaceBattleAttackGroupEid(7) ends with Value 7.
    /// </summary>
    public void AddBattleAttackGroupEid(System.Int32 newValue) {
        var index = 55;
        var component = (Battle.AttackGroupEidComponent)CreateComponent(index, typeof(Battle.AttackGroupEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackGroupEid(System.Int32 newValue) {
        var index = 55;
        var component = (Battle.AttackGroupEidComponent)CreateComponent(index, typeof(Battle.AttackGroupEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackGroupEid() {
        RemoveComponent(55);
    }

    /// <summary>
    /// Flag member: slot 56 carries no data, so the boolean is simply whether the slot is occupied.
    /// </summary>
    public bool isBattleAttackHANNAHTypeCNormal {
        get { return HasComponent(56); }
        set {
            // Comparing against the current state first makes repeated assignments harmless:
            // without it, setting true twice would make AddComponent throw, and setting false on
            // an entity without the flag would make RemoveComponent throw.
            if (value != isBattleAttackHANNAHTypeCNormal) {
                var index = 56;
                if (value) {
                    // A component removed earlier from slot 56 sits in this pool; popping it
                    // avoids allocating and keeps instances circulating within the slot.
                    var componentPool = GetComponentPool(index);
                    // When the pool is empty the battleAttackHANNAHTypeCNormalComponent member is
                    // attached instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackHANNAHTypeCNormalComponent;

                    // Example: on an entity without the flag, setting true finds the pool empty
                    // and adds the fallback instance; setting false removes it into the pool;
                    // setting true again pops that same instance back.
                    AddComponent(index, component);
                } else {
                    // Only reached when the flag was true, so RemoveComponent cannot hit an empty
                    // slot here.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 57 pairs the HILLEid id with a Duration; read it only after hasBattleAttackHILLStun is
    /// true.
    /// </summary>
    public Battle.AttackHILLStunComponent battleAttackHILLStun { get { return (Battle.AttackHILLStunComponent)GetComponent(57); } }
    public bool hasBattleAttackHILLStun { get { return HasComponent(57); } }

    /// <summary>
    /// Parameters are CodeStage Anti-Cheat obscured types; callers can pass plain int and float
    /// values through the library's implicit conversions, and the component keeps them in obscured
    /// form.
    /// </summary>
    public void AddBattleAttackHILLStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHILLEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 57;
        var component = (Battle.AttackHILLStunComponent)CreateComponent(index, typeof(Battle.AttackHILLStunComponent));
        component.HILLEid = newHILLEid;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing builds a new instance, so both HILLEid and Duration are taken from the arguments;
    /// to change only the duration, pass the current HILLEid back in.
    /// </summary>
    public void ReplaceBattleAttackHILLStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHILLEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 57;
        var component = (Battle.AttackHILLStunComponent)CreateComponent(index, typeof(Battle.AttackHILLStunComponent));
        component.HILLEid = newHILLEid;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackHILLStun() {
        // Throws when slot 57 is empty.
        RemoveComponent(57);
    }

    /// <summary>
    /// Slot 58 holds one sound id string for the attack.
    /// </summary>
    public Battle.AttackHitSoundComponent battleAttackHitSound { get { return (Battle.AttackHitSoundComponent)GetComponent(58); } }
    public bool hasBattleAttackHitSound { get { return HasComponent(58); } }

    /// <summary>
    /// The string is stored as given; null or empty values are not rejected here, so any check must
    /// happen in the code that reads SoundID.
    /// </summary>
    public void AddBattleAttackHitSound(System.String newSoundID) {
        var index = 58;
        var component = (Battle.AttackHitSoundComponent)CreateComponent(index, typeof(Battle.AttackHitSoundComponent));
        component.SoundID = newSoundID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Usable whether or not slot 58 is set; it replaces SoundID wholesale.
    /// </summary>
    public void ReplaceBattleAttackHitSound(System.String newSoundID) {
        var index = 58;
        var component = (Battle.AttackHitSoundComponent)CreateComponent(index, typeof(Battle.AttackHitSoundComponent));
        component.SoundID = newSoundID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackHitSound() {
        RemoveComponent(58);
    }

    /// <summary>
    /// Flag member on slot 59; like the other flags, presence is the value and the component holds
    /// no fields.
    /// </summary>
    public bool isBattleAttackIgnoreDef {
        get { return HasComponent(59); }
        set {
            // Example: setting isBattleAttackIgnoreDef to false on an entity that never had it is
            // a no-op because the comparison fails, so no RemoveComponent call and no exception
            // occur.
            if (value != isBattleAttackIgnoreDef) {
                var index = 59;
                if (value) {
                    // Reuses an instance left by an earlier removal from slot 59 before falling
                    // back to battleAttackIgnoreDefComponent.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackIgnoreDefComponent;

                    AddComponent(index, component);
                } else {
                    // The removed instance goes back to slot 59's pool, where the next true
                    // assignment will find it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 60 holds a list of int ids; read it only after hasBattleAttackLogicExtension is true.
    /// </summary>
    public Battle.AttackLogicExtensionComponent battleAttackLogicExtension { get { return (Battle.AttackLogicExtensionComponent)GetComponent(60); } }
    public bool hasBattleAttackLogicExtension { get { return HasComponent(60); } }

    /// <summary>
    /// The list reference is stored, not copied, so later edits the caller makes to newLogicEids
    /// show up in the component without any add or replace event; passing null stores null.
    /// </summary>
    public void AddBattleAttackLogicExtension(System.Collections.Generic.List<System.Int32> newLogicEids) {
        var index = 60;
        var component = (Battle.AttackLogicExtensionComponent)CreateComponent(index, typeof(Battle.AttackLogicExtensionComponent));
        component.LogicEids = newLogicEids;
        AddComponent(index, component);
    }

    /// <summary>
    /// Because a new component object is created on every call, passing the same list instance
    /// again still counts as a replacement and notifies listeners, which is one way to announce
    /// in-place edits to the list.
    /// </summary>
    public void ReplaceBattleAttackLogicExtension(System.Collections.Generic.List<System.Int32> newLogicEids) {
        var index = 60;
        var component = (Battle.AttackLogicExtensionComponent)CreateComponent(index, typeof(Battle.AttackLogicExtensionComponent));
        component.LogicEids = newLogicEids;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackLogicExtension() {
        RemoveComponent(60);
    }

    /// <summary>
    /// Slot 61 holds two obscured floats, a chance and a proportion; neither is range-checked here,
    /// so the percent scale consumers expect has to be supplied by the caller.
    /// </summary>
    public Battle.AttackMaxHPProportionDmgComponent battleAttackMaxHPProportionDmg { get { return (Battle.AttackMaxHPProportionDmgComponent)GetComponent(61); } }
    public bool hasBattleAttackMaxHPProportionDmg { get { return HasComponent(61); } }

    /// <summary>
    /// Both values are written on each call because a pooled instance may still carry the previous
    /// owner's ChancePct and ProportionPct.
    /// </summary>
    public void AddBattleAttackMaxHPProportionDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChancePct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newProportionPct) {
        var index = 61;
        var component = (Battle.AttackMaxHPProportionDmgComponent)CreateComponent(index, typeof(Battle.AttackMaxHPProportionDmgComponent));
        component.ChancePct = newChancePct;
        component.ProportionPct = newProportionPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackMaxHPProportionDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newChancePct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newProportionPct) {
        var index = 61;
        var component = (Battle.AttackMaxHPProportionDmgComponent)CreateComponent(index, typeof(Battle.AttackMaxHPProportionDmgComponent));
        component.ChancePct = newChancePct;
        component.ProportionPct = newProportionPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackMaxHPProportionDmg() {
        RemoveComponent(61);
    }

    /// <summary>
    /// Slot 62 holds a GameEnums.AttackMode value.
    /// </summary>
    public Battle.AttackModeComponent battleAttackMode { get { return (Battle.AttackModeComponent)GetComponent(62); } }
    public bool hasBattleAttackMode { get { return HasComponent(62); } }

    /// <summary>
    /// Enum values are not validated, so an int cast to AttackMode that matches no named member is
    /// stored unchanged.
    /// </summary>
    public void AddBattleAttackMode(GameEnums.AttackMode newValue) {
        var index = 62;
        var component = (Battle.AttackModeComponent)CreateComponent(index, typeof(Battle.AttackModeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackMode(GameEnums.AttackMode newValue) {
        var index = 62;
        var component = (Battle.AttackModeComponent)CreateComponent(index, typeof(Battle.AttackModeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackMode() {
        RemoveComponent(62);
    }

    /// <summary>
    /// Slot 63 combines an int MaxProtectCount with a float Duration.
    /// </summary>
    public Battle.AttackProtectorComponent battleAttackProtector { get { return (Battle.AttackProtectorComponent)GetComponent(63); } }
    public bool hasBattleAttackProtector { get { return HasComponent(63); } }

    /// <summary>
    /// No bounds are enforced: zero or negative counts and durations are stored as given.
    /// </summary>
    public void AddBattleAttackProtector(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newMaxProtectCount, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 63;
        var component = (Battle.AttackProtectorComponent)CreateComponent(index, typeof(Battle.AttackProtectorComponent));
        component.MaxProtectCount = newMaxProtectCount;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackProtector(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newMaxProtectCount, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 63;
        var component = (Battle.AttackProtectorComponent)CreateComponent(index, typeof(Battle.AttackProtectorComponent));
        component.MaxProtectCount = newMaxProtectCount;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackProtector() {
        RemoveComponent(63);
    }

    /// <summary>
    /// Slot 64 holds a Pct and Duration pair, the same shape as the shackle, shrink, silence,
    /// sleep, stun and taunt slots that follow, but in its own slot so they can coexist on one
    /// entity.
    /// </summary>
    public Battle.AttackPuppetComponent battleAttackPuppet { get { return (Battle.AttackPuppetComponent)GetComponent(64); } }
    public bool hasBattleAttackPuppet { get { return HasComponent(64); } }

    /// <summary>
    /// The index literal and the component type must stay paired: if 64 were used with another
    /// type, CreateComponent could pop a pooled instance of the wrong class and the cast would
    /// throw InvalidCastException.
    /// </summary>
    public void AddBattleAttackPuppet(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 64;
        var component = (Battle.AttackPuppetComponent)CreateComponent(index, typeof(Battle.AttackPuppetComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackPuppet(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 64;
        var component = (Battle.AttackPuppetComponent)CreateComponent(index, typeof(Battle.AttackPuppetComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackPuppet() {
        RemoveComponent(64);
    }

    /// <summary>
    /// Slot 65 holds three values: a Pct, a Distance and a GameEnums.UnitPushType.
    /// </summary>
    public Battle.AttackPushUnitComponent battleAttackPushUnit { get { return (Battle.AttackPushUnitComponent)GetComponent(65); } }
    public bool hasBattleAttackPushUnit { get { return HasComponent(65); } }

    /// <summary>
    /// All three fields are assigned before AddComponent, so listeners on slot 65 never see a
    /// partly filled component.
    /// </summary>
    public void AddBattleAttackPushUnit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDistance, GameEnums.UnitPushType newPushType) {
        var index = 65;
        var component = (Battle.AttackPushUnitComponent)CreateComponent(index, typeof(Battle.AttackPushUnitComponent));
        component.Pct = newPct;
        component.Distance = newDistance;
        component.PushType = newPushType;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackPushUnit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDistance, GameEnums.UnitPushType newPushType) {
        var index = 65;
        var component = (Battle.AttackPushUnitComponent)CreateComponent(index, typeof(Battle.AttackPushUnitComponent));
        component.Pct = newPct;
        component.Distance = newDistance;
        component.PushType = newPushType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackPushUnit() {
        RemoveComponent(65);
    }

    /// <summary>
    /// Slot 66 holds only a Pct value.
    /// </summary>
    public Battle.AttackRecoveryComponent battleAttackRecovery { get { return (Battle.AttackRecoveryComponent)GetComponent(66); } }
    public bool hasBattleAttackRecovery { get { return HasComponent(66); } }

    /// <summary>
    /// Unlike most neighbouring effects there is no Duration field here, so the component carries a
    /// single obscured float.
    /// </summary>
    public void AddBattleAttackRecovery(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 66;
        var component = (Battle.AttackRecoveryComponent)CreateComponent(index, typeof(Battle.AttackRecoveryComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackRecovery(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 66;
        var component = (Battle.AttackRecoveryComponent)CreateComponent(index, typeof(Battle.AttackRecoveryComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackRecovery() {
        RemoveComponent(66);
    }

    /// <summary>
    /// Slot 67 uses the shared Pct and Duration shape; read it only after hasBattleAttackShackle is
    /// true.
    /// </summary>
    public Battle.AttackShackleComponent battleAttackShackle { get { return (Battle.AttackShackleComponent)GetComponent(67); } }
    public bool hasBattleAttackShackle { get { return HasComponent(67); } }

    /// <summary>
    /// Each call writes both fields even though the component type is identical in shape to slots
    /// 68–72, because a recycled instance keeps whatever its last owner set.
    /// </summary>
    public void AddBattleAttackShackle(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 67;
        var component = (Battle.AttackShackleComponent)CreateComponent(index, typeof(Battle.AttackShackleComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackShackle(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 67;
        var component = (Battle.AttackShackleComponent)CreateComponent(index, typeof(Battle.AttackShackleComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackShackle() {
        RemoveComponent(67);
    }

    /// <summary>
    /// Slot 68, same Pct and Duration layout as slot 67 but a separate component type and pool.
    /// </summary>
    public Battle.AttackShrinkComponent battleAttackShrink { get { return (Battle.AttackShrinkComponent)GetComponent(68); } }
    public bool hasBattleAttackShrink { get { return HasComponent(68); } }

    /// <summary>
    /// Copying one of these blocks to make a new effect means changing the index literal, the cast
    /// and the typeof together; a mismatch among them breaks the pooling described above.
    /// </summary>
    public void AddBattleAttackShrink(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 68;
        var component = (Battle.AttackShrinkComponent)CreateComponent(index, typeof(Battle.AttackShrinkComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackShrink(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 68;
        var component = (Battle.AttackShrinkComponent)CreateComponent(index, typeof(Battle.AttackShrinkComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackShrink() {
        RemoveComponent(68);
    }

    /// <summary>
    /// Slot 69, again Pct plus Duration.
    /// </summary>
    public Battle.AttackSilenceComponent battleAttackSilence { get { return (Battle.AttackSilenceComponent)GetComponent(69); } }
    public bool hasBattleAttackSilence { get { return HasComponent(69); } }

    public void AddBattleAttackSilence(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 69;
        var component = (Battle.AttackSilenceComponent)CreateComponent(index, typeof(Battle.AttackSilenceComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackSilence(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 69;
        var component = (Battle.AttackSilenceComponent)CreateComponent(index, typeof(Battle.AttackSilenceComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackSilence() {
        RemoveComponent(69);
    }

    /// <summary>
    /// Slot 70, Pct plus Duration.
    /// </summary>
    public Battle.AttackSleepComponent battleAttackSleep { get { return (Battle.AttackSleepComponent)GetComponent(70); } }
    public bool hasBattleAttackSleep { get { return HasComponent(70); } }

    public void AddBattleAttackSleep(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 70;
        var component = (Battle.AttackSleepComponent)CreateComponent(index, typeof(Battle.AttackSleepComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackSleep(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 70;
        var component = (Battle.AttackSleepComponent)CreateComponent(index, typeof(Battle.AttackSleepComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackSleep() {
        RemoveComponent(70);
    }

    /// <summary>
    /// Slot 71, Pct plus Duration.
    /// </summary>
    public Battle.AttackStunComponent battleAttackStun { get { return (Battle.AttackStunComponent)GetComponent(71); } }
    public bool hasBattleAttackStun { get { return HasComponent(71); } }

    /// <summary>
    /// Adding when slot 71 is already set throws in Entitas, so re-applying the effect to an entity
    /// that still has it should go through ReplaceBattleAttackStun.
    /// </summary>
    public void AddBattleAttackStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 71;
        var component = (Battle.AttackStunComponent)CreateComponent(index, typeof(Battle.AttackStunComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackStun(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 71;
        var component = (Battle.AttackStunComponent)CreateComponent(index, typeof(Battle.AttackStunComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackStun() {
        RemoveComponent(71);
    }

    /// <summary>
    /// Slot 72, Pct plus Duration.
    /// </summary>
    public Battle.AttackTauntComponent battleAttackTaunt { get { return (Battle.AttackTauntComponent)GetComponent(72); } }
    public bool hasBattleAttackTaunt { get { return HasComponent(72); } }

    public void AddBattleAttackTaunt(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 72;
        var component = (Battle.AttackTauntComponent)CreateComponent(index, typeof(Battle.AttackTauntComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackTaunt(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 72;
        var component = (Battle.AttackTauntComponent)CreateComponent(index, typeof(Battle.AttackTauntComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackTaunt() {
        RemoveComponent(72);
    }

    /// <summary>
    /// Flag member on slot 73 with no data; assigning the current value again does nothing.
    /// </summary>
    public bool isBattleAttackTriggerActiveSkillBuff {
        get { return HasComponent(73); }
        set {
            if (value != isBattleAttackTriggerActiveSkillBuff) {
                var index = 73;
                if (value) {
                    // Pops a pooled instance from slot 73 when one exists and otherwise uses
                    // battleAttackTriggerActiveSkillBuffComponent.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackTriggerActiveSkillBuffComponent;

                    AddComponent(index, component);
                } else {
                    // Reached only when the flag was set, so this removal always finds a component
                    // in slot 73.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 74 holds two string lists and a Battle.UnitHitEffectType.
    /// </summary>
    public Battle.AttackUnitHitEffectComponent battleAttackUnitHitEffect { get { return (Battle.AttackUnitHitEffectComponent)GetComponent(74); } }
    public bool hasBattleAttackUnitHitEffect { get { return HasComponent(74); } }

    /// <summary>
    /// Both lists are stored by reference and not copied, so they stay shared with the caller;
    /// either may be null, since nothing here checks them.
    /// </summary>
    public void AddBattleAttackUnitHitEffect(System.Collections.Generic.List<System.String> newHitEffectPrefabIDs, System.Collections.Generic.List<System.String> newCriEffectPrefabIDs, Battle.UnitHitEffectType newHitEffectType) {
        var index = 74;
        var component = (Battle.AttackUnitHitEffectComponent)CreateComponent(index, typeof(Battle.AttackUnitHitEffectComponent));
        component.HitEffectPrefabIDs = newHitEffectPrefabIDs;
        component.CriEffectPrefabIDs = newCriEffectPrefabIDs;
        component.HitEffectType = newHitEffectType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps in all three values at once; to change only HitEffectType, the current lists
    /// must be passed back in.
    /// </summary>
    public void ReplaceBattleAttackUnitHitEffect(System.Collections.Generic.List<System.String> newHitEffectPrefabIDs, System.Collections.Generic.List<System.String> newCriEffectPrefabIDs, Battle.UnitHitEffectType newHitEffectType) {
        var index = 74;
        var component = (Battle.AttackUnitHitEffectComponent)CreateComponent(index, typeof(Battle.AttackUnitHitEffectComponent));
        component.HitEffectPrefabIDs = newHitEffectPrefabIDs;
        component.CriEffectPrefabIDs = newCriEffectPrefabIDs;
        component.HitEffectType = newHitEffectType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackUnitHitEffect() {
        RemoveComponent(74);
    }

    /// <summary>
    /// Slot 75 holds two obscured floats, ADPct and APPct.
    /// </summary>
    public Battle.AttackVampComponent battleAttackVamp { get { return (Battle.AttackVampComponent)GetComponent(75); } }
    public bool hasBattleAttackVamp { get { return HasComponent(75); } }

    /// <summary>
    /// Each percentage is stored independently and neither is range-checked; zero is accepted like
    /// any other value.
    /// </summary>
    public void AddBattleAttackVamp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPPct) {
        var index = 75;
        var component = (Battle.AttackVampComponent)CreateComponent(index, typeof(Battle.AttackVampComponent));
        component.ADPct = newADPct;
        component.APPct = newAPPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackVamp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPPct) {
        var index = 75;
        var component = (Battle.AttackVampComponent)CreateComponent(index, typeof(Battle.AttackVampComponent));
        component.ADPct = newADPct;
        component.APPct = newAPPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackVamp() {
        RemoveComponent(75);
    }

    /// <summary>
    /// Slot 76 holds a list of int ids, stored by reference like the logic extension list in slot
    /// 60.
    /// </summary>
    public Battle.AttackViewExtensionComponent battleAttackViewExtension { get { return (Battle.AttackViewExtensionComponent)GetComponent(76); } }
    public bool hasBattleAttackViewExtension { get { return HasComponent(76); } }

    /// <summary>
    /// Later changes to newViewEIDs by the caller appear in the component without raising any
    /// event, so use the Replace method when listeners must be told.
    /// </summary>
    public void AddBattleAttackViewExtension(System.Collections.Generic.List<System.Int32> newViewEIDs) {
        var index = 76;
        var component = (Battle.AttackViewExtensionComponent)CreateComponent(index, typeof(Battle.AttackViewExtensionComponent));
        component.ViewEIDs = newViewEIDs;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackViewExtension(System.Collections.Generic.List<System.Int32> newViewEIDs) {
        var index = 76;
        var component = (Battle.AttackViewExtensionComponent)CreateComponent(index, typeof(Battle.AttackViewExtensionComponent));
        component.ViewEIDs = newViewEIDs;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackViewExtension() {
        RemoveComponent(76);
    }

    /// <summary>
    /// Slot 50 is read-only through this member; the getter throws if the slot is empty, so check
    /// hasBattleAttackerInfo first.
    /// </summary>
    public Battle.AttackerInfoComponent battleAttackerInfo { get { return (Battle.AttackerInfoComponent)GetComponent(50); } }
    public bool hasBattleAttackerInfo { get { return HasComponent(50); } }
}
