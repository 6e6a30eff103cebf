/*
 * Gives the Entitas battle entity typed accessors for passive-effect components kept at fixed
 * component indices 406 through 425. Each data-carrying component follows one cycle: a property
 * casts GetComponent at its index, a has-property wraps HasComponent, and Add and Replace get an
 * instance from CreateComponent, fill its fields from the arguments, then pass it to AddComponent
 * or ReplaceComponent. Remove drops the component by index. Index 419 is a flag component exposed
 * only as a bool property, whose setter adds or removes it. Callers should check the has-property
 * before reading or removing, and should use Replace when the component may already be present,
 * because Entitas rejects adding a component twice and reading or removing one that is absent.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;

public sealed partial class BattleEntity {

    /// <summary>
    /// Reads slot 406 and casts the result. The index must match the one used by the Add, Replace
    /// and Remove methods below, or the cast would hit a different component type. Entitas throws
    /// when the entity lacks the component, so test hasBattleUnitPassiveEffectAtkPush first.
    /// </summary>
    public Battle.Unit.PassiveEffect.AtkPushComponent battleUnitPassiveEffectAtkPush {
        get { return (Battle.Unit.PassiveEffect.AtkPushComponent)GetComponent(406); }
    }

    public bool hasBattleUnitPassiveEffectAtkPush {
        get { return HasComponent(406); }
    }

    /// <summary>
    /// CreateComponent returns a pooled instance for index 406 when one is free and otherwise a new
    /// one. Every field must be assigned before AddComponent, or a reused instance would keep the
    /// Chance of its earlier owner. AddComponent fails if slot 406 is already filled, so a second
    /// Add without a Remove in between throws.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkPush(ObscuredFloat newChance) {
        var index = 406;
        var component = (Battle.Unit.PassiveEffect.AtkPushComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkPushComponent));
        component.Chance = newChance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the entity already has the component. ReplaceComponent adds it when
    /// absent, and otherwise swaps in the new instance and fires the entity's replace event. Groups
    /// and reactive systems watching index 406 therefore see the new Chance.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAtkPush(ObscuredFloat newChance) {
        var index = 406;
        var component = (Battle.Unit.PassiveEffect.AtkPushComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkPushComponent));
        component.Chance = newChance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent fails when slot 406 is empty. The removed instance goes back to the pool for
    /// index 406, where later CreateComponent calls may reuse it.
    /// </summary>
    public void RemoveBattleUnitPassiveEffectAtkPush() {
        RemoveComponent(406);
    }

    public Battle.Unit.PassiveEffect.AtkRcvyDspComponent battleUnitPassiveEffectAtkRcvyDsp {
        get { return (Battle.Unit.PassiveEffect.AtkRcvyDspComponent)GetComponent(407); }
    }

    public bool hasBattleUnitPassiveEffectAtkRcvyDsp {
        get { return HasComponent(407); }
    }

    /// <summary>
    /// Sets the chance and the PsvEffRecoveryDispelType on one component, so a single call gives
    /// index 407 its full state. For example, AddBattleUnitPassiveEffectAtkRcvyDsp(0.3f, t) leaves
    /// Chance 0.3 and Type t. Calling it again without removing first fails.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkRcvyDsp(ObscuredFloat newChance, GameEnums.PsvEffRecoveryDispelType newType) {
        var index = 407;
        var component = (Battle.Unit.PassiveEffect.AtkRcvyDspComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkRcvyDspComponent));
        component.Chance = newChance;
        component.Type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are rewritten together; there is no way to update only Type. To change just one
    /// field, read the current component and pass its other value back in.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAtkRcvyDsp(ObscuredFloat newChance, GameEnums.PsvEffRecoveryDispelType newType) {
        var index = 407;
        var component = (Battle.Unit.PassiveEffect.AtkRcvyDspComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkRcvyDspComponent));
        component.Chance = newChance;
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkRcvyDsp() {
        RemoveComponent(407);
    }

    public Battle.Unit.PassiveEffect.AtkStunComponent battleUnitPassiveEffectAtkStun {
        get { return (Battle.Unit.PassiveEffect.AtkStunComponent)GetComponent(408); }
    }

    public bool hasBattleUnitPassiveEffectAtkStun {
        get { return HasComponent(408); }
    }

    /// <summary>
    /// Plain float arguments convert implicitly to ObscuredFloat, the anti-cheat type that holds
    /// the value in encoded form in memory. For example, passing 0.25f and 1.5f stores Chance 0.25
    /// and Duration 1.5 at index 408. The two parameters share one type, so swapping them still
    /// compiles.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkStun(ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 408;
        var component = (Battle.Unit.PassiveEffect.AtkStunComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkStunComponent));
        component.Chance = newChance;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates Chance and Duration at once. To change only Duration, pass the current Chance from
    /// battleUnitPassiveEffectAtkStun back in.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAtkStun(ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 408;
        var component = (Battle.Unit.PassiveEffect.AtkStunComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkStunComponent));
        component.Chance = newChance;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkStun() {
        RemoveComponent(408);
    }

    public Battle.Unit.PassiveEffect.AtkTwiceComponent battleUnitPassiveEffectAtkTwice {
        get { return (Battle.Unit.PassiveEffect.AtkTwiceComponent)GetComponent(409); }
    }

    public bool hasBattleUnitPassiveEffectAtkTwice {
        get { return HasComponent(409); }
    }

    /// <summary>
    /// Index 409 carries only a Chance, and it follows the same Add-fails-if-present rule as the
    /// other slots.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkTwice(ObscuredFloat newChance) {
        var index = 409;
        var component = (Battle.Unit.PassiveEffect.AtkTwiceComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkTwiceComponent));
        component.Chance = newChance;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectAtkTwice(ObscuredFloat newChance) {
        var index = 409;
        var component = (Battle.Unit.PassiveEffect.AtkTwiceComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkTwiceComponent));
        component.Chance = newChance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Frees slot 409. Any later read through battleUnitPassiveEffectAtkTwice throws until the
    /// component is added again.
    /// </summary>
    public void RemoveBattleUnitPassiveEffectAtkTwice() {
        RemoveComponent(409);
    }

    public Battle.Unit.PassiveEffect.AtkVampComponent battleUnitPassiveEffectAtkVamp {
        get { return (Battle.Unit.PassiveEffect.AtkVampComponent)GetComponent(410); }
    }

    public bool hasBattleUnitPassiveEffectAtkVamp {
        get { return HasComponent(410); }
    }

    /// <summary>
    /// Five floats go in the fixed order Chance, ADValue, APValue, ADRate, APRate. They share one
    /// type, so arguments given in the wrong order compile without error and land in the wrong
    /// fields.
    /// </summary>
    public void AddBattleUnitPassiveEffectAtkVamp(ObscuredFloat newChance, ObscuredFloat newADValue, ObscuredFloat newAPValue, ObscuredFloat newADRate, ObscuredFloat newAPRate) {
        var index = 410;
        var component = (Battle.Unit.PassiveEffect.AtkVampComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkVampComponent));
        component.Chance = newChance;
        component.ADValue = newADValue;
        component.APValue = newAPValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Uses the same argument order as the Add above. All five values are replaced together at
    /// index 410.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAtkVamp(ObscuredFloat newChance, ObscuredFloat newADValue, ObscuredFloat newAPValue, ObscuredFloat newADRate, ObscuredFloat newAPRate) {
        var index = 410;
        var component = (Battle.Unit.PassiveEffect.AtkVampComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AtkVampComponent));
        component.Chance = newChance;
        component.ADValue = newADValue;
        component.APValue = newAPValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAtkVamp() {
        RemoveComponent(410);
    }

    public Battle.Unit.PassiveEffect.AuraComponent battleUnitPassiveEffectAura {
        get { return (Battle.Unit.PassiveEffect.AuraComponent)GetComponent(411); }
    }

    public bool hasBattleUnitPassiveEffectAura {
        get { return HasComponent(411); }
    }

    /// <summary>
    /// The aura pairs a float Radius with an ObscuredString EffectSetID. Both are stored at index
    /// 411 exactly as given, with no range or null check here.
    /// </summary>
    public void AddBattleUnitPassiveEffectAura(ObscuredFloat newRadius, ObscuredString newEffectSetID) {
        var index = 411;
        var component = (Battle.Unit.PassiveEffect.AuraComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AuraComponent));
        component.Radius = newRadius;
        component.EffectSetID = newEffectSetID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing only the radius still requires passing the current EffectSetID back in, because the
    /// replacement component is built from scratch.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectAura(ObscuredFloat newRadius, ObscuredString newEffectSetID) {
        var index = 411;
        var component = (Battle.Unit.PassiveEffect.AuraComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.AuraComponent));
        component.Radius = newRadius;
        component.EffectSetID = newEffectSetID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectAura() {
        RemoveComponent(411);
    }

    public Battle.Unit.PassiveEffect.BuffTimeComponent battleUnitPassiveEffectBuffTime {
        get { return (Battle.Unit.PassiveEffect.BuffTimeComponent)GetComponent(412); }
    }

    public bool hasBattleUnitPassiveEffectBuffTime {
        get { return HasComponent(412); }
    }

    /// <summary>
    /// Index 412 holds a single Value. The same one-field shape repeats for indices 413, 414, 415,
    /// 417 and 418, which differ only in component type and index.
    /// </summary>
    public void AddBattleUnitPassiveEffectBuffTime(ObscuredFloat newValue) {
        var index = 412;
        var component = (Battle.Unit.PassiveEffect.BuffTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.BuffTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectBuffTime(ObscuredFloat newValue) {
        var index = 412;
        var component = (Battle.Unit.PassiveEffect.BuffTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.BuffTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectBuffTime() {
        RemoveComponent(412);
    }

    public Battle.Unit.PassiveEffect.CCTimeComponent battleUnitPassiveEffectCCTime {
        get { return (Battle.Unit.PassiveEffect.CCTimeComponent)GetComponent(413); }
    }

    public bool hasBattleUnitPassiveEffectCCTime {
        get { return HasComponent(413); }
    }

    /// <summary>
    /// Value is stored at index 413 unchanged; no scaling or clamping is done in this method.
    /// </summary>
    public void AddBattleUnitPassiveEffectCCTime(ObscuredFloat newValue) {
        var index = 413;
        var component = (Battle.Unit.PassiveEffect.CCTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CCTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectCCTime(ObscuredFloat newValue) {
        var index = 413;
        var component = (Battle.Unit.PassiveEffect.CCTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CCTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectCCTime() {
        RemoveComponent(413);
    }

    public Battle.Unit.PassiveEffect.CridDecreaseComponent battleUnitPassiveEffectCridDecrease {
        get { return (Battle.Unit.PassiveEffect.CridDecreaseComponent)GetComponent(414); }
    }

    public bool hasBattleUnitPassiveEffectCridDecrease {
        get { return HasComponent(414); }
    }

    /// <summary>
    /// Uses index 414. CridDecrease and CrirDecrease at 415 are separate components with separate
    /// slots, so an entity can carry both at once.
    /// </summary>
    public void AddBattleUnitPassiveEffectCridDecrease(ObscuredFloat newValue) {
        var index = 414;
        var component = (Battle.Unit.PassiveEffect.CridDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CridDecreaseComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectCridDecrease(ObscuredFloat newValue) {
        var index = 414;
        var component = (Battle.Unit.PassiveEffect.CridDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CridDecreaseComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectCridDecrease() {
        RemoveComponent(414);
    }

    public Battle.Unit.PassiveEffect.CrirDecreaseComponent battleUnitPassiveEffectCrirDecrease {
        get { return (Battle.Unit.PassiveEffect.CrirDecreaseComponent)GetComponent(415); }
    }

    public bool hasBattleUnitPassiveEffectCrirDecrease {
        get { return HasComponent(415); }
    }

    /// <summary>
    /// Uses index 415. Its Value is independent of the CridDecrease component at 414.
    /// </summary>
    public void AddBattleUnitPassiveEffectCrirDecrease(ObscuredFloat newValue) {
        var index = 415;
        var component = (Battle.Unit.PassiveEffect.CrirDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CrirDecreaseComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectCrirDecrease(ObscuredFloat newValue) {
        var index = 415;
        var component = (Battle.Unit.PassiveEffect.CrirDecreaseComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.CrirDecreaseComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectCrirDecrease() {
        RemoveComponent(415);
    }

    public Battle.Unit.PassiveEffect.DataComponent battleUnitPassiveEffectData {
        get { return (Battle.Unit.PassiveEffect.DataComponent)GetComponent(416); }
    }

    public bool hasBattleUnitPassiveEffectData {
        get { return HasComponent(416); }
    }

    /// <summary>
    /// Stores the GDPsvEff argument as given at index 416, with no null check. Readers of
    /// battleUnitPassiveEffectData receive whatever was passed here.
    /// </summary>
    public void AddBattleUnitPassiveEffectData(GameData.JsonObject.PassiveEffect newGDPsvEff) {
        var index = 416;
        var component = (Battle.Unit.PassiveEffect.DataComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DataComponent));
        component.GDPsvEff = newGDPsvEff;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent swaps in a component holding the new GDPsvEff and fires the replace event
    /// for index 416, even when the same object is passed again.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectData(GameData.JsonObject.PassiveEffect newGDPsvEff) {
        var index = 416;
        var component = (Battle.Unit.PassiveEffect.DataComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DataComponent));
        component.GDPsvEff = newGDPsvEff;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectData() {
        RemoveComponent(416);
    }

    public Battle.Unit.PassiveEffect.DebuffTimeComponent battleUnitPassiveEffectDebuffTime {
        get { return (Battle.Unit.PassiveEffect.DebuffTimeComponent)GetComponent(417); }
    }

    public bool hasBattleUnitPassiveEffectDebuffTime {
        get { return HasComponent(417); }
    }

    /// <summary>
    /// Index 417 holds a single Value, like BuffTime at 412, but the two are separate components
    /// and can coexist.
    /// </summary>
    public void AddBattleUnitPassiveEffectDebuffTime(ObscuredFloat newValue) {
        var index = 417;
        var component = (Battle.Unit.PassiveEffect.DebuffTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DebuffTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectDebuffTime(ObscuredFloat newValue) {
        var index = 417;
        var component = (Battle.Unit.PassiveEffect.DebuffTimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DebuffTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectDebuffTime() {
        RemoveComponent(417);
    }

    public Battle.Unit.PassiveEffect.DeckCooltimeComponent battleUnitPassiveEffectDeckCooltime {
        get { return (Battle.Unit.PassiveEffect.DeckCooltimeComponent)GetComponent(418); }
    }

    public bool hasBattleUnitPassiveEffectDeckCooltime {
        get { return HasComponent(418); }
    }

    /// <summary>
    /// Index 418 holds a single Value, stored unchanged.
    /// </summary>
    public void AddBattleUnitPassiveEffectDeckCooltime(ObscuredFloat newValue) {
        var index = 418;
        var component = (Battle.Unit.PassiveEffect.DeckCooltimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DeckCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitPassiveEffectDeckCooltime(ObscuredFloat newValue) {
        var index = 418;
        var component = (Battle.Unit.PassiveEffect.DeckCooltimeComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.DeckCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectDeckCooltime() {
        RemoveComponent(418);
    }

    /// <summary>
    /// Index 419 is a flag component with no fields: its presence is the whole state. Reading the
    /// property is a HasComponent check.
    /// </summary>
    public bool isBattleUnitPassiveEffectGlobalApplyType {
        get { return HasComponent(419); }
        set {
            // The guard makes setting the current value a no-op. Without it, assigning true twice
            // would call AddComponent on an occupied slot and throw, and assigning false on an
            // absent flag would call RemoveComponent and throw.
            if (value != isBattleUnitPassiveEffectGlobalApplyType) {
                var index = 419;
                if (value) {
                    // Reuses a pooled flag instance when the pool for index 419 has one. Otherwise
                    // it falls back to the battleUnitPassiveEffectGlobalApplyTypeComponent member,
                    // so no new instance is created here.
                    var componentPool = GetComponentPool(index);
                    IComponent component = componentPool.Count > 0
                        ? componentPool.Pop()
                        : battleUnitPassiveEffectGlobalApplyTypeComponent;
                    AddComponent(index, component);
                } else {
                    // Returns the flag instance to the pool for index 419, where the next true
                    // assignment can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }

    public Battle.Unit.PassiveEffect.HitActiveEffectComponent battleUnitPassiveEffectHitActiveEffect {
        get { return (Battle.Unit.PassiveEffect.HitActiveEffectComponent)GetComponent(420); }
    }

    public bool hasBattleUnitPassiveEffectHitActiveEffect {
        get { return HasComponent(420); }
    }

    /// <summary>
    /// EffectSetID here is a plain string, unlike the ObscuredString used by the aura at 411. A
    /// conversion is needed when moving an ID between the two components.
    /// </summary>
    public void AddBattleUnitPassiveEffectHitActiveEffect(string newEffectSetID, ObscuredFloat newChance) {
        var index = 420;
        var component = (Battle.Unit.PassiveEffect.HitActiveEffectComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitActiveEffectComponent));
        component.EffectSetID = newEffectSetID;
        component.Chance = newChance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the effect set ID and the chance together at index 420.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectHitActiveEffect(string newEffectSetID, ObscuredFloat newChance) {
        var index = 420;
        var component = (Battle.Unit.PassiveEffect.HitActiveEffectComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitActiveEffectComponent));
        component.EffectSetID = newEffectSetID;
        component.Chance = newChance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectHitActiveEffect() {
        RemoveComponent(420);
    }

    public Battle.Unit.PassiveEffect.HitCCComponent battleUnitPassiveEffectHitCC {
        get { return (Battle.Unit.PassiveEffect.HitCCComponent)GetComponent(421); }
    }

    public bool hasBattleUnitPassiveEffectHitCC {
        get { return HasComponent(421); }
    }

    /// <summary>
    /// Index 421 combines a CCType with a chance and a duration. All three are set before
    /// AddComponent, so a pooled instance keeps none of its earlier CCType.
    /// </summary>
    public void AddBattleUnitPassiveEffectHitCC(GameEnums.CCType newCCType, ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 421;
        var component = (Battle.Unit.PassiveEffect.HitCCComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitCCComponent));
        component.CCType = newCCType;
        component.Chance = newChance;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Like the other Replace methods, this swaps in a freshly filled component and fires the
    /// replace event, even when the values match the current ones.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectHitCC(GameEnums.CCType newCCType, ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 421;
        var component = (Battle.Unit.PassiveEffect.HitCCComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitCCComponent));
        component.CCType = newCCType;
        component.Chance = newChance;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectHitCC() {
        RemoveComponent(421);
    }

    public Battle.Unit.PassiveEffect.HitHealComponent battleUnitPassiveEffectHitHeal {
        get { return (Battle.Unit.PassiveEffect.HitHealComponent)GetComponent(422); }
    }

    public bool hasBattleUnitPassiveEffectHitHeal {
        get { return HasComponent(422); }
    }

    /// <summary>
    /// Uses the same five-float order as AtkVamp: Chance, ADValue, APValue, ADRate, APRate. This
    /// component lives at index 422, separate from AtkVamp at 410, so both can be present on one
    /// entity.
    /// </summary>
    public void AddBattleUnitPassiveEffectHitHeal(ObscuredFloat newChance, ObscuredFloat newADValue, ObscuredFloat newAPValue, ObscuredFloat newADRate, ObscuredFloat newAPRate) {
        var index = 422;
        var component = (Battle.Unit.PassiveEffect.HitHealComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitHealComponent));
        component.Chance = newChance;
        component.ADValue = newADValue;
        component.APValue = newAPValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// All five values at index 422 are rewritten at once.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectHitHeal(ObscuredFloat newChance, ObscuredFloat newADValue, ObscuredFloat newAPValue, ObscuredFloat newADRate, ObscuredFloat newAPRate) {
        var index = 422;
        var component = (Battle.Unit.PassiveEffect.HitHealComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitHealComponent));
        component.Chance = newChance;
        component.ADValue = newADValue;
        component.APValue = newAPValue;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectHitHeal() {
        RemoveComponent(422);
    }

    public Battle.Unit.PassiveEffect.HitStunComponent battleUnitPassiveEffectHitStun {
        get { return (Battle.Unit.PassiveEffect.HitStunComponent)GetComponent(423); }
    }

    public bool hasBattleUnitPassiveEffectHitStun {
        get { return HasComponent(423); }
    }

    /// <summary>
    /// Same Chance and Duration shape as AtkStun at 408, but a separate component at index 423.
    /// </summary>
    public void AddBattleUnitPassiveEffectHitStun(ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 423;
        var component = (Battle.Unit.PassiveEffect.HitStunComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitStunComponent));
        component.Chance = newChance;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields at index 423 in one call.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectHitStun(ObscuredFloat newChance, ObscuredFloat newDuration) {
        var index = 423;
        var component = (Battle.Unit.PassiveEffect.HitStunComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitStunComponent));
        component.Chance = newChance;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitPassiveEffectHitStun() {
        RemoveComponent(423);
    }

    public Battle.Unit.PassiveEffect.HitThornComponent battleUnitPassiveEffectHitThorn {
        get { return (Battle.Unit.PassiveEffect.HitThornComponent)GetComponent(424); }
    }

    public bool hasBattleUnitPassiveEffectHitThorn {
        get { return HasComponent(424); }
    }

    /// <summary>
    /// The order is Chance then Value. Both are ObscuredFloat, so swapped arguments compile
    /// silently.
    /// </summary>
    public void AddBattleUnitPassiveEffectHitThorn(ObscuredFloat newChance, ObscuredFloat newValue) {
        var index = 424;
        var component = (Battle.Unit.PassiveEffect.HitThornComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitThornComponent));
        component.Chance = newChance;
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces Chance and Value together at index 424.
    /// </summary>
    public void ReplaceBattleUnitPassiveEffectHitThorn(ObscuredFloat newChance, ObscuredFloat newValue) {
        var index = 424;
        var component = (Battle.Unit.PassiveEffect.HitThornComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.HitThornComponent));
        component.Chance = newChance;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the entity has no component at index 424.
    /// </summary>
    public void RemoveBattleUnitPassiveEffectHitThorn() {
        RemoveComponent(424);
    }

    /// <summary>
    /// Reads slot 425. As with the other getters, Entitas throws when the component is absent, so
    /// test hasBattleUnitPassiveEffectImmuneTo first.
    /// </summary>
    public Battle.Unit.PassiveEffect.ImmuneToComponent battleUnitPassiveEffectImmuneTo {
        get { return (Battle.Unit.PassiveEffect.ImmuneToComponent)GetComponent(425); }
    }

    public bool hasBattleUnitPassiveEffectImmuneTo {
        get { return HasComponent(425); }
    }

    /// <summary>
    /// Stores the ImmuneType and ChancePct at index 425 unchanged. Nothing here converts ChancePct
    /// to the scale used by the Chance fields of the other components, so callers must pass the
    /// scale that readers of ImmuneToComponent expect.
    /// </summary>
    public void AddBattleUnitPassiveEffectImmuneTo(GameEnums.ImmuneType newImmuneType, ObscuredFloat newChancePct) {
        var index = 425;
        var component = (Battle.Unit.PassiveEffect.ImmuneToComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.ImmuneToComponent));
        component.ImmuneType = newImmuneType;
        component.ChancePct = newChancePct;
        AddComponent(index, component);
    }
}
