public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {

    /// <summary>
    /// Builds an attenuation component for slot 28 and attaches it. CreateComponent takes the
    /// component object from the context's pool for index 28, or makes a new one if the pool is
    /// empty. Both fields are then overwritten, so stale values from a recycled instance never
    /// survive. Entitas AddComponent throws if the entity already has index 28, so use the Replace
    /// variant when the component may already be present.
    /// </summary>
    public void AddBattleAttackAttenuation(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newAttackIndex, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttenuationRate) {
        var index = 28;
        var component = (Battle.Attack.AttenuationComponent)CreateComponent(index, typeof(Battle.Attack.AttenuationComponent));
        component.AttackIndex = newAttackIndex;
        component.AttenuationRate = newAttenuationRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same construction as the Add method, but ReplaceComponent also works when slot 28 is empty:
    /// it then behaves as an add. When a component is already present, a fresh instance carries the
    /// new values instead of the old one being edited in place. Entitas hands the previous instance
    /// back to the pool and raises a replaced event, so groups and reactive systems watching this
    /// index see the change.
    /// </summary>
    public void ReplaceBattleAttackAttenuation(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newAttackIndex, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttenuationRate) {
        var index = 28;
        var component = (Battle.Attack.AttenuationComponent)CreateComponent(index, typeof(Battle.Attack.AttenuationComponent));
        component.AttackIndex = newAttackIndex;
        component.AttenuationRate = newAttenuationRate;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches slot 28. In Entitas this throws if the entity lacks the component, so callers that
    /// are unsure should check first. The removed instance goes back to the pool for the next
    /// CreateComponent on this index.
    /// </summary>
    public void RemoveBattleAttackAttenuation() {
        RemoveComponent(28);
    }

    /// <summary>
    /// GetComponent throws when slot 32 is empty, so test hasBattleAttackBanish before reading. The
    /// cast assumes index 32 is registered for AttackBanishComponent; if the index table and these
    /// literals fall out of step, this cast fails at runtime.
    /// </summary>
    public Battle.AttackBanishComponent battleAttackBanish { get { return (Battle.AttackBanishComponent)GetComponent(32); } }
    public bool hasBattleAttackBanish { get { return HasComponent(32); } }

    /// <summary>
    /// Stores a percentage and a duration on slot 32 as obscured floats. Plain float arguments
    /// reach these parameters through the ObscuredFloat conversion, so callers do not need to wrap
    /// them.
    /// </summary>
    public void AddBattleAttackBanish(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 32;
        var component = (Battle.AttackBanishComponent)CreateComponent(index, typeof(Battle.AttackBanishComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new instance rather than changing the attached one. Any code that cached the
    /// previous battleAttackBanish reference may therefore still hold the recycled object, and
    /// should read the property again after a replace.
    /// </summary>
    public void ReplaceBattleAttackBanish(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 32;
        var component = (Battle.AttackBanishComponent)CreateComponent(index, typeof(Battle.AttackBanishComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if slot 32 is not present on this entity.
    /// </summary>
    public void RemoveBattleAttackBanish() {
        RemoveComponent(32);
    }

    /// <summary>
    /// Gives access to the buff payload on slot 33. As with the other getters, reading it when
    /// hasBattleAttackBuffData is false throws instead of returning null.
    /// </summary>
    public Battle.AttackBuffDataComponent battleAttackBuffData { get { return (Battle.AttackBuffDataComponent)GetComponent(33); } }
    public bool hasBattleAttackBuffData { get { return HasComponent(33); } }

    /// <summary>
    /// Copies twenty-two values into the buff payload on slot 33: the effect identity and type,
    /// target and stat enums, duration and value, prefab and passive-effect ids, and a snapshot of
    /// the attacker's final stats and AD/AP rates. The two string ids are stored as given, with no
    /// null check. Argument order matters, because many neighbouring parameters share the
    /// ObscuredFloat type. Swapping two of them, for example ADPene and APPene, still compiles but
    /// stores wrong data.
    /// </summary>
    public void AddBattleAttackBuffData(string newEffectID, GameEnums.ActiveSkillEffectType newBuffType, GameEnums.EffectTarget newTargetType, GameEnums.StatTypeEnum newStatTypeEnum, GameEnums.StatApplyTypeEnum newStatApplyTypeEnum, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, string newEffPrefab, string newPsvEffID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAttackerFinalHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsGoodEffect, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPermanent) {
        var index = 33;
        var component = (Battle.AttackBuffDataComponent)CreateComponent(index, typeof(Battle.AttackBuffDataComponent));
        component.EffectID = newEffectID;
        component.BuffType = newBuffType;
        component.TargetType = newTargetType;
        component.statTypeEnum = newStatTypeEnum;
        component.statApplyTypeEnum = newStatApplyTypeEnum;
        component.Duration = newDuration;
        component.Value = newValue;
        component.EffPrefab = newEffPrefab;
        component.PsvEffID = newPsvEffID;
        component.AttackerFinalAD = newAttackerFinalAD;
        component.AttackerFinalAP = newAttackerFinalAP;
        // Unlike the other attacker stats, HP is an ObscuredLong, so an HP value larger than int
        // range still fits here.
        component.AttackerFinalHP = newAttackerFinalHP;
        component.AttackerFinalADIgnoreDef = newAttackerFinalADIgnoreDef;
        component.AttackerFinalAPIgnoreDef = newAttackerFinalAPIgnoreDef;
        component.AttackerFinalADPene = newAttackerFinalADPene;
        component.AttackerFinalAPPene = newAttackerFinalAPPene;
        component.AttackerFinalADAmp = newAttackerFinalADAmp;
        component.AttackerFinalAPAmp = newAttackerFinalAPAmp;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        // The two flags are the last parameters. Positional calls that leave one out will not
        // compile, but two bools passed in the wrong order compile and are silently swapped.
        component.IsGoodEffect = newIsGoodEffect;
        component.Permanent = newPermanent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Takes the same parameter list and order as AddBattleAttackBuffData. Any field added to the
    /// component has to be assigned in both methods, or a replace would leave that field at the
    /// recycled instance's old value.
    /// </summary>
    public void ReplaceBattleAttackBuffData(string newEffectID, GameEnums.ActiveSkillEffectType newBuffType, GameEnums.EffectTarget newTargetType, GameEnums.StatTypeEnum newStatTypeEnum, GameEnums.StatApplyTypeEnum newStatApplyTypeEnum, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, string newEffPrefab, string newPsvEffID, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAttackerFinalHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAttackerFinalAPAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsGoodEffect, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newPermanent) {
        var index = 33;
        var component = (Battle.AttackBuffDataComponent)CreateComponent(index, typeof(Battle.AttackBuffDataComponent));
        component.EffectID = newEffectID;
        component.BuffType = newBuffType;
        component.TargetType = newTargetType;
        component.statTypeEnum = newStatTypeEnum;
        component.statApplyTypeEnum = newStatApplyTypeEnum;
        component.Duration = newDuration;
        component.Value = newValue;
        component.EffPrefab = newEffPrefab;
        component.PsvEffID = newPsvEffID;
        component.AttackerFinalAD = newAttackerFinalAD;
        component.AttackerFinalAP = newAttackerFinalAP;
        component.AttackerFinalHP = newAttackerFinalHP;
        component.AttackerFinalADIgnoreDef = newAttackerFinalADIgnoreDef;
        component.AttackerFinalAPIgnoreDef = newAttackerFinalAPIgnoreDef;
        component.AttackerFinalADPene = newAttackerFinalADPene;
        component.AttackerFinalAPPene = newAttackerFinalAPPene;
        component.AttackerFinalADAmp = newAttackerFinalADAmp;
        component.AttackerFinalAPAmp = newAttackerFinalAPAmp;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        component.IsGoodEffect = newIsGoodEffect;
        component.Permanent = newPermanent;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if the entity has no buff payload on slot 33.
    /// </summary>
    public void RemoveBattleAttackBuffData() {
        RemoveComponent(33);
    }

    /// <summary>
    /// Slot 34 holds a list of integer entity ids. Reading it without first checking
    /// hasBattleAttackBuffDataLink throws.
    /// </summary>
    public Battle.AttackBuffDataLinkComponent battleAttackBuffDataLink { get { return (Battle.AttackBuffDataLinkComponent)GetComponent(34); } }
    public bool hasBattleAttackBuffDataLink { get { return HasComponent(34); } }

    /// <summary>
    /// The list reference is stored as given, not copied. Later changes by the caller to the same
    /// List are therefore visible through battleAttackBuffDataLink without any Replace, and so
    /// without any replaced event.
    /// </summary>
    public void AddBattleAttackBuffDataLink(System.Collections.Generic.List<int> newDataEids) {
        var index = 34;
        var component = (Battle.AttackBuffDataLinkComponent)CreateComponent(index, typeof(Battle.AttackBuffDataLinkComponent));
        component.DataEids = newDataEids;
        AddComponent(index, component);
    }

    /// <summary>
    /// The new component again holds the caller's list by reference. Passing the same list object
    /// that is already attached changes no data, but it still raises the replaced event, which can
    /// be used to announce in-place edits to the list.
    /// </summary>
    public void ReplaceBattleAttackBuffDataLink(System.Collections.Generic.List<int> newDataEids) {
        var index = 34;
        var component = (Battle.AttackBuffDataLinkComponent)CreateComponent(index, typeof(Battle.AttackBuffDataLinkComponent));
        component.DataEids = newDataEids;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackBuffDataLink() {
        RemoveComponent(34);
    }

    /// <summary>
    /// A flag component with no fields: its presence on slot 35 is the value. Reading the property
    /// is a HasComponent check, and writing it adds or removes the component.
    /// </summary>
    public bool isBattleAttackCancellable {
        get { return HasComponent(35); }
        set {
            // Setting the current value again does nothing. Without this guard, setting true twice
            // would make AddComponent throw, and setting false on an entity without the flag would
            // make RemoveComponent throw.
            if (value != isBattleAttackCancellable) {
                var index = 35;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled instance when one exists; otherwise it falls back to the
                    // battleAttackCancellableComponent member. A flag carries no data, so which
                    // object is attached makes no difference to readers.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackCancellableComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// GetComponent throws when slot 36 is empty, so check hasBattleAttackCharm first.
    /// </summary>
    public Battle.AttackCharmComponent battleAttackCharm { get { return (Battle.AttackCharmComponent)GetComponent(36); } }
    public bool hasBattleAttackCharm { get { return HasComponent(36); } }

    /// <summary>
    /// Stores Pct and Duration on slot 36 the same way as the banish, curse, disarm, enlarge and
    /// fear components, which share this two-field shape.
    /// </summary>
    public void AddBattleAttackCharm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 36;
        var component = (Battle.AttackCharmComponent)CreateComponent(index, typeof(Battle.AttackCharmComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCharm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 36;
        var component = (Battle.AttackCharmComponent)CreateComponent(index, typeof(Battle.AttackCharmComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCharm() {
        RemoveComponent(36);
    }

    /// <summary>
    /// Reading slot 37 without first checking hasBattleAttackCooltimeReset throws.
    /// </summary>
    public Battle.AttackCooltimeResetComponent battleAttackCooltimeReset { get { return (Battle.AttackCooltimeResetComponent)GetComponent(37); } }
    public bool hasBattleAttackCooltimeReset { get { return HasComponent(37); } }

    /// <summary>
    /// Stores three values: Pct and Value as obscured floats, plus a ShowEff flag. As an example,
    /// the call (0.3f, 2f, true) results in Pct 0.3, Value 2 and ShowEff true on a fresh or
    /// recycled instance.
    /// </summary>
    public void AddBattleAttackCooltimeReset(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newShowEff) {
        var index = 37;
        var component = (Battle.AttackCooltimeResetComponent)CreateComponent(index, typeof(Battle.AttackCooltimeResetComponent));
        component.Pct = newPct;
        component.Value = newValue;
        component.ShowEff = newShowEff;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches a new instance to slot 37, adding it if absent. The ShowEff flag must be passed
    /// again because nothing is carried over from the old instance.
    /// </summary>
    public void ReplaceBattleAttackCooltimeReset(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newShowEff) {
        var index = 37;
        var component = (Battle.AttackCooltimeResetComponent)CreateComponent(index, typeof(Battle.AttackCooltimeResetComponent));
        component.Pct = newPct;
        component.Value = newValue;
        component.ShowEff = newShowEff;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCooltimeReset() {
        RemoveComponent(37);
    }

    /// <summary>
    /// GetComponent throws when slot 38 is empty, so check hasBattleAttackCurse first.
    /// </summary>
    public Battle.AttackCurseComponent battleAttackCurse { get { return (Battle.AttackCurseComponent)GetComponent(38); } }
    public bool hasBattleAttackCurse { get { return HasComponent(38); } }

    public void AddBattleAttackCurse(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 38;
        var component = (Battle.AttackCurseComponent)CreateComponent(index, typeof(Battle.AttackCurseComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCurse(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 38;
        var component = (Battle.AttackCurseComponent)CreateComponent(index, typeof(Battle.AttackCurseComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCurse() {
        RemoveComponent(38);
    }

    /// <summary>
    /// Slot 39 holds one string, EffectID. Read it only after hasBattleAttackCustomCCEffect returns
    /// true.
    /// </summary>
    public Battle.AttackCustomCCEffectComponent battleAttackCustomCCEffect { get { return (Battle.AttackCustomCCEffectComponent)GetComponent(39); } }
    public bool hasBattleAttackCustomCCEffect { get { return HasComponent(39); } }

    /// <summary>
    /// The string is stored exactly as passed, null included. Any validation of the id must happen
    /// in the caller or in whatever code reads it.
    /// </summary>
    public void AddBattleAttackCustomCCEffect(string newEffectID) {
        var index = 39;
        var component = (Battle.AttackCustomCCEffectComponent)CreateComponent(index, typeof(Battle.AttackCustomCCEffectComponent));
        component.EffectID = newEffectID;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCustomCCEffect(string newEffectID) {
        var index = 39;
        var component = (Battle.AttackCustomCCEffectComponent)CreateComponent(index, typeof(Battle.AttackCustomCCEffectComponent));
        component.EffectID = newEffectID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCustomCCEffect() {
        RemoveComponent(39);
    }

    /// <summary>
    /// Slot 40 holds one string, PrefabID. Reading it when the slot is empty throws.
    /// </summary>
    public Battle.AttackCustomFollowFireProjectileComponent battleAttackCustomFollowFireProjectile { get { return (Battle.AttackCustomFollowFireProjectileComponent)GetComponent(40); } }
    public bool hasBattleAttackCustomFollowFireProjectile { get { return HasComponent(40); } }

    public void AddBattleAttackCustomFollowFireProjectile(string newPrefabID) {
        var index = 40;
        var component = (Battle.AttackCustomFollowFireProjectileComponent)CreateComponent(index, typeof(Battle.AttackCustomFollowFireProjectileComponent));
        component.PrefabID = newPrefabID;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCustomFollowFireProjectile(string newPrefabID) {
        var index = 40;
        var component = (Battle.AttackCustomFollowFireProjectileComponent)CreateComponent(index, typeof(Battle.AttackCustomFollowFireProjectileComponent));
        component.PrefabID = newPrefabID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCustomFollowFireProjectile() {
        RemoveComponent(40);
    }

    /// <summary>
    /// Slot 41 holds one string, BoneName, which follows the same add, replace and remove pattern
    /// as the other single-string components.
    /// </summary>
    public Battle.AttackCustomStartBoneComponent battleAttackCustomStartBone { get { return (Battle.AttackCustomStartBoneComponent)GetComponent(41); } }
    public bool hasBattleAttackCustomStartBone { get { return HasComponent(41); } }

    public void AddBattleAttackCustomStartBone(string newBoneName) {
        var index = 41;
        var component = (Battle.AttackCustomStartBoneComponent)CreateComponent(index, typeof(Battle.AttackCustomStartBoneComponent));
        component.BoneName = newBoneName;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCustomStartBone(string newBoneName) {
        var index = 41;
        var component = (Battle.AttackCustomStartBoneComponent)CreateComponent(index, typeof(Battle.AttackCustomStartBoneComponent));
        component.BoneName = newBoneName;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCustomStartBone() {
        RemoveComponent(41);
    }

    /// <summary>
    /// Slot 42 holds a System.Numerics.Vector2 rather than an engine vector type. Code that passes
    /// a value between the two types has to convert it explicitly.
    /// </summary>
    public Battle.AttackCustomStartPosComponent battleAttackCustomStartPos { get { return (Battle.AttackCustomStartPosComponent)GetComponent(42); } }
    public bool hasBattleAttackCustomStartPos { get { return HasComponent(42); } }

    /// <summary>
    /// Vector2 is a struct, so the component receives its own copy. Changing the caller's variable
    /// afterwards does not affect the stored Value.
    /// </summary>
    public void AddBattleAttackCustomStartPos(System.Numerics.Vector2 newValue) {
        var index = 42;
        var component = (Battle.AttackCustomStartPosComponent)CreateComponent(index, typeof(Battle.AttackCustomStartPosComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackCustomStartPos(System.Numerics.Vector2 newValue) {
        var index = 42;
        var component = (Battle.AttackCustomStartPosComponent)CreateComponent(index, typeof(Battle.AttackCustomStartPosComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackCustomStartPos() {
        RemoveComponent(42);
    }

    /// <summary>
    /// Slot 43 holds an integer Value. Reading it without first checking
    /// hasBattleAttackDamageDivider throws.
    /// </summary>
    public Battle.AttackDamageDividerComponent battleAttackDamageDivider { get { return (Battle.AttackDamageDividerComponent)GetComponent(43); } }
    public bool hasBattleAttackDamageDivider { get { return HasComponent(43); } }

    /// <summary>
    /// The value is stored without a range check; zero and negative numbers are accepted here as
    /// they are.
    /// </summary>
    public void AddBattleAttackDamageDivider(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 43;
        var component = (Battle.AttackDamageDividerComponent)CreateComponent(index, typeof(Battle.AttackDamageDividerComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackDamageDivider(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 43;
        var component = (Battle.AttackDamageDividerComponent)CreateComponent(index, typeof(Battle.AttackDamageDividerComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackDamageDivider() {
        RemoveComponent(43);
    }

    /// <summary>
    /// Slot 44 holds a single Pct. Reading it when the slot is empty throws.
    /// </summary>
    public Battle.AttackDebuffBonusDamageComponent battleAttackDebuffBonusDamage { get { return (Battle.AttackDebuffBonusDamageComponent)GetComponent(44); } }
    public bool hasBattleAttackDebuffBonusDamage { get { return HasComponent(44); } }

    public void AddBattleAttackDebuffBonusDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 44;
        var component = (Battle.AttackDebuffBonusDamageComponent)CreateComponent(index, typeof(Battle.AttackDebuffBonusDamageComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackDebuffBonusDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 44;
        var component = (Battle.AttackDebuffBonusDamageComponent)CreateComponent(index, typeof(Battle.AttackDebuffBonusDamageComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackDebuffBonusDamage() {
        RemoveComponent(44);
    }

    /// <summary>
    /// Slot 45 holds Pct and Duration. Check hasBattleAttackDisarm before reading.
    /// </summary>
    public Battle.AttackDisarmComponent battleAttackDisarm { get { return (Battle.AttackDisarmComponent)GetComponent(45); } }
    public bool hasBattleAttackDisarm { get { return HasComponent(45); } }

    public void AddBattleAttackDisarm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 45;
        var component = (Battle.AttackDisarmComponent)CreateComponent(index, typeof(Battle.AttackDisarmComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackDisarm(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 45;
        var component = (Battle.AttackDisarmComponent)CreateComponent(index, typeof(Battle.AttackDisarmComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackDisarm() {
        RemoveComponent(45);
    }

    /// <summary>
    /// Slot 46 holds a single Pct. Reading it when the slot is empty throws.
    /// </summary>
    public Battle.AttackDispelComponent battleAttackDispel { get { return (Battle.AttackDispelComponent)GetComponent(46); } }
    public bool hasBattleAttackDispel { get { return HasComponent(46); } }

    public void AddBattleAttackDispel(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 46;
        var component = (Battle.AttackDispelComponent)CreateComponent(index, typeof(Battle.AttackDispelComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackDispel(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 46;
        var component = (Battle.AttackDispelComponent)CreateComponent(index, typeof(Battle.AttackDispelComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackDispel() {
        RemoveComponent(46);
    }

    /// <summary>
    /// A flag on slot 47 with the same behaviour as isBattleAttackCancellable. Setting the value it
    /// already has does nothing, true attaches a pooled instance or the battleAttackDodgedComponent
    /// member, and false removes the component.
    /// </summary>
    public bool isBattleAttackDodged {
        get { return HasComponent(47); }
        set {
            if (value != isBattleAttackDodged) {
                var index = 47;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackDodgedComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 48 holds a single Pct. Reading it without first checking
    /// hasBattleAttackDotPoisonBonusDamage throws.
    /// </summary>
    public Battle.AttackDotPoisonBonusDamageComponent battleAttackDotPoisonBonusDamage { get { return (Battle.AttackDotPoisonBonusDamageComponent)GetComponent(48); } }
    public bool hasBattleAttackDotPoisonBonusDamage { get { return HasComponent(48); } }

    public void AddBattleAttackDotPoisonBonusDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 48;
        var component = (Battle.AttackDotPoisonBonusDamageComponent)CreateComponent(index, typeof(Battle.AttackDotPoisonBonusDamageComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackDotPoisonBonusDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 48;
        var component = (Battle.AttackDotPoisonBonusDamageComponent)CreateComponent(index, typeof(Battle.AttackDotPoisonBonusDamageComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackDotPoisonBonusDamage() {
        RemoveComponent(48);
    }

    /// <summary>
    /// Slot 49 holds Pct and Duration. Check hasBattleAttackEnlarge before reading.
    /// </summary>
    public Battle.AttackEnlargeComponent battleAttackEnlarge { get { return (Battle.AttackEnlargeComponent)GetComponent(49); } }
    public bool hasBattleAttackEnlarge { get { return HasComponent(49); } }

    public void AddBattleAttackEnlarge(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 49;
        var component = (Battle.AttackEnlargeComponent)CreateComponent(index, typeof(Battle.AttackEnlargeComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackEnlarge(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 49;
        var component = (Battle.AttackEnlargeComponent)CreateComponent(index, typeof(Battle.AttackEnlargeComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackEnlarge() {
        RemoveComponent(49);
    }

    /// <summary>
    /// Unlike most neighbours, this component sits on index 51, not the next number in sequence.
    /// Its Add, Replace, Remove, has and get members must all use 51, or they would operate on
    /// whatever component owns that other index.
    /// </summary>
    public Battle.AttackFearComponent battleAttackFear { get { return (Battle.AttackFearComponent)GetComponent(51); } }
    public bool hasBattleAttackFear { get { return HasComponent(51); } }

    public void AddBattleAttackFear(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 51;
        var component = (Battle.AttackFearComponent)CreateComponent(index, typeof(Battle.AttackFearComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleAttackFear(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration) {
        var index = 51;
        var component = (Battle.AttackFearComponent)CreateComponent(index, typeof(Battle.AttackFearComponent));
        component.Pct = newPct;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackFear() {
        RemoveComponent(51);
    }

    /// <summary>
    /// A flag on slot 52. Setting the value it already has does nothing, true attaches a pooled
    /// instance or the battleAttackForceCreateMissileComponent member, and false removes the
    /// component.
    /// </summary>
    public bool isBattleAttackForceCreateMissile {
        get { return HasComponent(52); }
        set {
            if (value != isBattleAttackForceCreateMissile) {
                var index = 52;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleAttackForceCreateMissileComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Only the read side for slot 53 appears here, a getter and a has check. Like the other
    /// getters, it throws if the component is absent.
    /// </summary>
    public Battle.AttackGlowEffectComponent battleAttackGlowEffect { get { return (Battle.AttackGlowEffectComponent)GetComponent(53); } }
    public bool hasBattleAttackGlowEffect { get { return HasComponent(53); } }
}
