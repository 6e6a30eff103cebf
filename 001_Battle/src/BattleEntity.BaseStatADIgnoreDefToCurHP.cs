public sealed partial class BattleEntity {

    /// <summary>
    /// Returns the component stored under BattleComponentsLookup.BattleBaseStatADIgnoreDef, cast to
    /// ADIgnoreDefComponent. Every stat in this class pairs one lookup index with one component
    /// type. If an index and its cast type stop matching, the cast fails at run time.
    /// </summary>
    public Battle.BaseStat.ADIgnoreDefComponent battleBaseStatADIgnoreDef { get { return (Battle.BaseStat.ADIgnoreDefComponent)GetComponent(BattleComponentsLookup.BattleBaseStatADIgnoreDef); } }
    /// <summary>
    /// Presence test on the same index. Check it before reading the getter above, because that
    /// getter only casts whatever GetComponent returns for this index.
    /// </summary>
    public bool hasBattleBaseStatADIgnoreDef { get { return HasComponent(BattleComponentsLookup.BattleBaseStatADIgnoreDef); } }

    /// <summary>
    /// Attaches a new ADIgnoreDef stat that holds newValue. The number is kept as an ObscuredFloat
    /// from the CodeStage anti-cheat library, which keeps it encoded in memory, and is stored
    /// without converting it to a plain float.
    /// </summary>
    public void AddBattleBaseStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADIgnoreDef;
        // CreateComponent receives both the index and the concrete type, and its result is cast
        // back to that type so Value can be assigned. The type argument and the cast must name the
        // same class.
        var component = (Battle.BaseStat.ADIgnoreDefComponent)CreateComponent(index, typeof(Battle.BaseStat.ADIgnoreDefComponent));
        // The value is written before AddComponent, so the component already carries newValue when
        // it is attached.
        component.Value = newValue;
        // Updates to an existing value go through ReplaceBattleBaseStatADIgnoreDef below. It
        // builds the component the same way but passes it to ReplaceComponent instead.
        AddComponent(index, component);
    }

    /// <summary>
    /// Changes the stat by creating a component instance that holds newValue and handing it to
    /// ReplaceComponent. It does not edit the instance that the getter returns.
    /// </summary>
    public void ReplaceBattleBaseStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADIgnoreDef;
        var component = (Battle.BaseStat.ADIgnoreDefComponent)CreateComponent(index, typeof(Battle.BaseStat.ADIgnoreDefComponent));
        // Value is filled before ReplaceComponent, in the same order as in the Add method.
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the stat by index alone, so no value is needed.
    /// </summary>
    public void RemoveBattleBaseStatADIgnoreDef() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatADIgnoreDef);
    }

    /// <summary>
    /// ADPene accessors read and test the BattleBaseStatADPene index. Like every base stat in this
    /// class, the number sits in the component's Value field as an ObscuredFloat.
    /// </summary>
    public Battle.BaseStat.ADPeneComponent battleBaseStatADPene { get { return (Battle.BaseStat.ADPeneComponent)GetComponent(BattleComponentsLookup.BattleBaseStatADPene); } }
    public bool hasBattleBaseStatADPene { get { return HasComponent(BattleComponentsLookup.BattleBaseStatADPene); } }

    /// <summary>
    /// Same three steps as every Add method here: create by index and type, fill Value, then
    /// attach. No stat component is passed to AddComponent before its Value has been assigned.
    /// </summary>
    public void AddBattleBaseStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADPene;
        var component = (Battle.BaseStat.ADPeneComponent)CreateComponent(index, typeof(Battle.BaseStat.ADPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace path for ADPene: a newly created component carries newValue into ReplaceComponent,
    /// and the attached one is not mutated.
    /// </summary>
    public void ReplaceBattleBaseStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADPene;
        var component = (Battle.BaseStat.ADPeneComponent)CreateComponent(index, typeof(Battle.BaseStat.ADPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatADPene() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatADPene);
    }

    /// <summary>
    /// ADRes accessors. The cast to ADResComponent works because the Add and Replace methods below
    /// store ADResComponent instances under BattleBaseStatADRes.
    /// </summary>
    public Battle.BaseStat.ADResComponent battleBaseStatADRes { get { return (Battle.BaseStat.ADResComponent)GetComponent(BattleComponentsLookup.BattleBaseStatADRes); } }
    public bool hasBattleBaseStatADRes { get { return HasComponent(BattleComponentsLookup.BattleBaseStatADRes); } }

    public void AddBattleBaseStatADRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADRes;
        var component = (Battle.BaseStat.ADResComponent)CreateComponent(index, typeof(Battle.BaseStat.ADResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new ADRes value is always written through ReplaceComponent with a newly created component.
    /// Nowhere in this class is Value assigned on a component that is already attached.
    /// </summary>
    public void ReplaceBattleBaseStatADRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatADRes;
        var component = (Battle.BaseStat.ADResComponent)CreateComponent(index, typeof(Battle.BaseStat.ADResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal for ADRes goes through the same index used by the getter and the has-check.
    /// </summary>
    public void RemoveBattleBaseStatADRes() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatADRes);
    }

    /// <summary>
    /// APAmp accessors under BattleBaseStatAPAmp. The getter returns the component object itself,
    /// so callers read its Value field to get the number.
    /// </summary>
    public Battle.BaseStat.APAmpComponent battleBaseStatAPAmp { get { return (Battle.BaseStat.APAmpComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPAmp); } }
    public bool hasBattleBaseStatAPAmp { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPAmp); } }

    /// <summary>
    /// Creates, fills and attaches an APAmpComponent holding newValue.
    /// </summary>
    public void AddBattleBaseStatAPAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPAmp;
        var component = (Battle.BaseStat.APAmpComponent)CreateComponent(index, typeof(Battle.BaseStat.APAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the APAmp stat with a new component instance holding newValue.
    /// </summary>
    public void ReplaceBattleBaseStatAPAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPAmp;
        var component = (Battle.BaseStat.APAmpComponent)CreateComponent(index, typeof(Battle.BaseStat.APAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPAmp() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPAmp);
    }

    /// <summary>
    /// AP stat accessors indexed by BattleBaseStatAP. They have the same shape as the AD-prefixed
    /// stats above, with their own component type.
    /// </summary>
    public Battle.BaseStat.APComponent battleBaseStatAP { get { return (Battle.BaseStat.APComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAP); } }
    public bool hasBattleBaseStatAP { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAP); } }

    /// <summary>
    /// Adds the AP stat. The value type is ObscuredFloat here too, so callers pass the obscured
    /// value rather than a raw float.
    /// </summary>
    public void AddBattleBaseStatAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAP;
        var component = (Battle.BaseStat.APComponent)CreateComponent(index, typeof(Battle.BaseStat.APComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates AP through ReplaceComponent with a new component carrying newValue.
    /// </summary>
    public void ReplaceBattleBaseStatAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAP;
        var component = (Battle.BaseStat.APComponent)CreateComponent(index, typeof(Battle.BaseStat.APComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAP() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAP);
    }

    /// <summary>
    /// APDef accessors under BattleBaseStatAPDef, cast to APDefComponent.
    /// </summary>
    public Battle.BaseStat.APDefComponent battleBaseStatAPDef { get { return (Battle.BaseStat.APDefComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPDef); } }
    public bool hasBattleBaseStatAPDef { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPDef); } }

    /// <summary>
    /// Create, set Value, attach, in that order, for the APDef stat.
    /// </summary>
    public void AddBattleBaseStatAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDef;
        var component = (Battle.BaseStat.APDefComponent)CreateComponent(index, typeof(Battle.BaseStat.APDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces APDef with a freshly created component instead of mutating the attached one.
    /// </summary>
    public void ReplaceBattleBaseStatAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDef;
        var component = (Battle.BaseStat.APDefComponent)CreateComponent(index, typeof(Battle.BaseStat.APDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPDef() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPDef);
    }

    /// <summary>
    /// APDmgReduce accessors. The index and the component type both carry the APDmgReduce name and
    /// must stay paired.
    /// </summary>
    public Battle.BaseStat.APDmgReduceComponent battleBaseStatAPDmgReduce { get { return (Battle.BaseStat.APDmgReduceComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPDmgReduce); } }
    public bool hasBattleBaseStatAPDmgReduce { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPDmgReduce); } }

    /// <summary>
    /// Adds the APDmgReduce stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatAPDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDmgReduce;
        var component = (Battle.BaseStat.APDmgReduceComponent)CreateComponent(index, typeof(Battle.BaseStat.APDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes a new APDmgReduce value through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleBaseStatAPDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDmgReduce;
        var component = (Battle.BaseStat.APDmgReduceComponent)CreateComponent(index, typeof(Battle.BaseStat.APDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPDmgReduce() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPDmgReduce);
    }

    /// <summary>
    /// APDod accessors under BattleBaseStatAPDod.
    /// </summary>
    public Battle.BaseStat.APDodComponent battleBaseStatAPDod { get { return (Battle.BaseStat.APDodComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPDod); } }
    public bool hasBattleBaseStatAPDod { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPDod); } }

    /// <summary>
    /// Adds the APDod stat with Value already set before attachment.
    /// </summary>
    public void AddBattleBaseStatAPDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDod;
        var component = (Battle.BaseStat.APDodComponent)CreateComponent(index, typeof(Battle.BaseStat.APDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the APDod stat with a new component carrying newValue.
    /// </summary>
    public void ReplaceBattleBaseStatAPDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPDod;
        var component = (Battle.BaseStat.APDodComponent)CreateComponent(index, typeof(Battle.BaseStat.APDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPDod() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPDod);
    }

    /// <summary>
    /// APHit accessors under BattleBaseStatAPHit, cast to APHitComponent.
    /// </summary>
    public Battle.BaseStat.APHitComponent battleBaseStatAPHit { get { return (Battle.BaseStat.APHitComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPHit); } }
    public bool hasBattleBaseStatAPHit { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPHit); } }

    /// <summary>
    /// Adds the APHit stat.
    /// </summary>
    public void AddBattleBaseStatAPHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPHit;
        var component = (Battle.BaseStat.APHitComponent)CreateComponent(index, typeof(Battle.BaseStat.APHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates APHit through ReplaceComponent with a newly created component.
    /// </summary>
    public void ReplaceBattleBaseStatAPHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPHit;
        var component = (Battle.BaseStat.APHitComponent)CreateComponent(index, typeof(Battle.BaseStat.APHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPHit() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPHit);
    }

    /// <summary>
    /// Counterpart of ADIgnoreDef at the top, with its own index and component type. The two are
    /// stored separately, so updating one leaves the other untouched.
    /// </summary>
    public Battle.BaseStat.APIgnoreDefComponent battleBaseStatAPIgnoreDef { get { return (Battle.BaseStat.APIgnoreDefComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPIgnoreDef); } }
    public bool hasBattleBaseStatAPIgnoreDef { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPIgnoreDef); } }

    /// <summary>
    /// Adds the APIgnoreDef stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatAPIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPIgnoreDef;
        var component = (Battle.BaseStat.APIgnoreDefComponent)CreateComponent(index, typeof(Battle.BaseStat.APIgnoreDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces APIgnoreDef. It uses BattleBaseStatAPIgnoreDef, not the ADIgnoreDef index.
    /// </summary>
    public void ReplaceBattleBaseStatAPIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPIgnoreDef;
        var component = (Battle.BaseStat.APIgnoreDefComponent)CreateComponent(index, typeof(Battle.BaseStat.APIgnoreDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPIgnoreDef() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPIgnoreDef);
    }

    /// <summary>
    /// APPene accessors, separate from ADPene above.
    /// </summary>
    public Battle.BaseStat.APPeneComponent battleBaseStatAPPene { get { return (Battle.BaseStat.APPeneComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPPene); } }
    public bool hasBattleBaseStatAPPene { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPPene); } }

    /// <summary>
    /// Adds the APPene stat with Value set before AddComponent.
    /// </summary>
    public void AddBattleBaseStatAPPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPPene;
        var component = (Battle.BaseStat.APPeneComponent)CreateComponent(index, typeof(Battle.BaseStat.APPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes a new APPene value through a freshly created component.
    /// </summary>
    public void ReplaceBattleBaseStatAPPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPPene;
        var component = (Battle.BaseStat.APPeneComponent)CreateComponent(index, typeof(Battle.BaseStat.APPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPPene() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPPene);
    }

    /// <summary>
    /// APRes accessors under BattleBaseStatAPRes, stored apart from ADRes.
    /// </summary>
    public Battle.BaseStat.APResComponent battleBaseStatAPRes { get { return (Battle.BaseStat.APResComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAPRes); } }
    public bool hasBattleBaseStatAPRes { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAPRes); } }

    /// <summary>
    /// Adds the APRes stat.
    /// </summary>
    public void AddBattleBaseStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPRes;
        var component = (Battle.BaseStat.APResComponent)CreateComponent(index, typeof(Battle.BaseStat.APResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces APRes with a new component holding newValue.
    /// </summary>
    public void ReplaceBattleBaseStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAPRes;
        var component = (Battle.BaseStat.APResComponent)CreateComponent(index, typeof(Battle.BaseStat.APResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAPRes() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAPRes);
    }

    /// <summary>
    /// AtkDelay accessors. Like the other stats, the value is an ObscuredFloat, so fractional
    /// amounts are kept.
    /// </summary>
    public Battle.BaseStat.AtkDelayComponent battleBaseStatAtkDelay { get { return (Battle.BaseStat.AtkDelayComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAtkDelay); } }
    public bool hasBattleBaseStatAtkDelay { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAtkDelay); } }

    /// <summary>
    /// Adds the AtkDelay stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAtkDelay;
        var component = (Battle.BaseStat.AtkDelayComponent)CreateComponent(index, typeof(Battle.BaseStat.AtkDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates AtkDelay through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleBaseStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAtkDelay;
        var component = (Battle.BaseStat.AtkDelayComponent)CreateComponent(index, typeof(Battle.BaseStat.AtkDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAtkDelay() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAtkDelay);
    }

    /// <summary>
    /// AtkRange accessors under BattleBaseStatAtkRange, cast to AtkRangeComponent.
    /// </summary>
    public Battle.BaseStat.AtkRangeComponent battleBaseStatAtkRange { get { return (Battle.BaseStat.AtkRangeComponent)GetComponent(BattleComponentsLookup.BattleBaseStatAtkRange); } }
    public bool hasBattleBaseStatAtkRange { get { return HasComponent(BattleComponentsLookup.BattleBaseStatAtkRange); } }

    /// <summary>
    /// Adds the AtkRange stat.
    /// </summary>
    public void AddBattleBaseStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAtkRange;
        var component = (Battle.BaseStat.AtkRangeComponent)CreateComponent(index, typeof(Battle.BaseStat.AtkRangeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces AtkRange with a newly created component carrying newValue.
    /// </summary>
    public void ReplaceBattleBaseStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatAtkRange;
        var component = (Battle.BaseStat.AtkRangeComponent)CreateComponent(index, typeof(Battle.BaseStat.AtkRangeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatAtkRange() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatAtkRange);
    }

    /// <summary>
    /// Cooltime accessors under BattleBaseStatCooltime.
    /// </summary>
    public Battle.BaseStat.CooltimeComponent battleBaseStatCooltime { get { return (Battle.BaseStat.CooltimeComponent)GetComponent(BattleComponentsLookup.BattleBaseStatCooltime); } }
    public bool hasBattleBaseStatCooltime { get { return HasComponent(BattleComponentsLookup.BattleBaseStatCooltime); } }

    /// <summary>
    /// Adds the Cooltime stat with Value filled before attachment.
    /// </summary>
    public void AddBattleBaseStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCooltime;
        var component = (Battle.BaseStat.CooltimeComponent)CreateComponent(index, typeof(Battle.BaseStat.CooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes a new Cooltime value through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleBaseStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCooltime;
        var component = (Battle.BaseStat.CooltimeComponent)CreateComponent(index, typeof(Battle.BaseStat.CooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatCooltime() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatCooltime);
    }

    /// <summary>
    /// CriDmg accessors, stored apart from CriRate below under their own index.
    /// </summary>
    public Battle.BaseStat.CriDmgComponent battleBaseStatCriDmg { get { return (Battle.BaseStat.CriDmgComponent)GetComponent(BattleComponentsLookup.BattleBaseStatCriDmg); } }
    public bool hasBattleBaseStatCriDmg { get { return HasComponent(BattleComponentsLookup.BattleBaseStatCriDmg); } }

    /// <summary>
    /// Adds the CriDmg stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCriDmg;
        var component = (Battle.BaseStat.CriDmgComponent)CreateComponent(index, typeof(Battle.BaseStat.CriDmgComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces CriDmg with a fresh component instance.
    /// </summary>
    public void ReplaceBattleBaseStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCriDmg;
        var component = (Battle.BaseStat.CriDmgComponent)CreateComponent(index, typeof(Battle.BaseStat.CriDmgComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatCriDmg() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatCriDmg);
    }

    /// <summary>
    /// CriRate accessors under BattleBaseStatCriRate.
    /// </summary>
    public Battle.BaseStat.CriRateComponent battleBaseStatCriRate { get { return (Battle.BaseStat.CriRateComponent)GetComponent(BattleComponentsLookup.BattleBaseStatCriRate); } }
    public bool hasBattleBaseStatCriRate { get { return HasComponent(BattleComponentsLookup.BattleBaseStatCriRate); } }

    /// <summary>
    /// Adds the CriRate stat.
    /// </summary>
    public void AddBattleBaseStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCriRate;
        var component = (Battle.BaseStat.CriRateComponent)CreateComponent(index, typeof(Battle.BaseStat.CriRateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates CriRate through ReplaceComponent with a newly created component.
    /// </summary>
    public void ReplaceBattleBaseStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCriRate;
        var component = (Battle.BaseStat.CriRateComponent)CreateComponent(index, typeof(Battle.BaseStat.CriRateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatCriRate() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatCriRate);
    }

    /// <summary>
    /// CridRes accessors. The name is spelled CridRes in the index, the property and the component
    /// type alike, and all three must match for the cast to succeed.
    /// </summary>
    public Battle.BaseStat.CridResComponent battleBaseStatCridRes { get { return (Battle.BaseStat.CridResComponent)GetComponent(BattleComponentsLookup.BattleBaseStatCridRes); } }
    public bool hasBattleBaseStatCridRes { get { return HasComponent(BattleComponentsLookup.BattleBaseStatCridRes); } }

    /// <summary>
    /// Adds the CridRes stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCridRes;
        var component = (Battle.BaseStat.CridResComponent)CreateComponent(index, typeof(Battle.BaseStat.CridResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces CridRes with a new component carrying newValue.
    /// </summary>
    public void ReplaceBattleBaseStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatCridRes;
        var component = (Battle.BaseStat.CridResComponent)CreateComponent(index, typeof(Battle.BaseStat.CridResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatCridRes() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatCridRes);
    }

    /// <summary>
    /// Base HP stat, held as an ObscuredFloat. It is separate from battleCurHP further down, which
    /// is an ObscuredLong under its own index. Nothing in this class changes one when the other is
    /// set.
    /// </summary>
    public Battle.BaseStat.HPComponent battleBaseStatHP { get { return (Battle.BaseStat.HPComponent)GetComponent(BattleComponentsLookup.BattleBaseStatHP); } }
    public bool hasBattleBaseStatHP { get { return HasComponent(BattleComponentsLookup.BattleBaseStatHP); } }

    /// <summary>
    /// Adds the base HP stat. This does not create or change the battleCurHP component.
    /// </summary>
    public void AddBattleBaseStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHP;
        var component = (Battle.BaseStat.HPComponent)CreateComponent(index, typeof(Battle.BaseStat.HPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces base HP. battleCurHP stays as it was, so any link between the two has to be made by
    /// callers.
    /// </summary>
    public void ReplaceBattleBaseStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHP;
        var component = (Battle.BaseStat.HPComponent)CreateComponent(index, typeof(Battle.BaseStat.HPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatHP() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatHP);
    }

    /// <summary>
    /// HPRestore accessors under BattleBaseStatHPRestore.
    /// </summary>
    public Battle.BaseStat.HPRestoreComponent battleBaseStatHPRestore { get { return (Battle.BaseStat.HPRestoreComponent)GetComponent(BattleComponentsLookup.BattleBaseStatHPRestore); } }
    public bool hasBattleBaseStatHPRestore { get { return HasComponent(BattleComponentsLookup.BattleBaseStatHPRestore); } }

    /// <summary>
    /// Adds the HPRestore stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHPRestore;
        var component = (Battle.BaseStat.HPRestoreComponent)CreateComponent(index, typeof(Battle.BaseStat.HPRestoreComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces HPRestore with a newly created component.
    /// </summary>
    public void ReplaceBattleBaseStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHPRestore;
        var component = (Battle.BaseStat.HPRestoreComponent)CreateComponent(index, typeof(Battle.BaseStat.HPRestoreComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatHPRestore() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatHPRestore);
    }

    /// <summary>
    /// HealInc accessors under BattleBaseStatHealInc, cast to HealIncComponent.
    /// </summary>
    public Battle.BaseStat.HealIncComponent battleBaseStatHealInc { get { return (Battle.BaseStat.HealIncComponent)GetComponent(BattleComponentsLookup.BattleBaseStatHealInc); } }
    public bool hasBattleBaseStatHealInc { get { return HasComponent(BattleComponentsLookup.BattleBaseStatHealInc); } }

    /// <summary>
    /// Adds the HealInc stat with Value set before attachment.
    /// </summary>
    public void AddBattleBaseStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHealInc;
        var component = (Battle.BaseStat.HealIncComponent)CreateComponent(index, typeof(Battle.BaseStat.HealIncComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes a new HealInc value through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleBaseStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatHealInc;
        var component = (Battle.BaseStat.HealIncComponent)CreateComponent(index, typeof(Battle.BaseStat.HealIncComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBaseStatHealInc() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatHealInc);
    }

    /// <summary>
    /// MoveSpeed accessors, the last of the ObscuredFloat base stats in this class.
    /// </summary>
    public Battle.BaseStat.MoveSpeedComponent battleBaseStatMoveSpeed { get { return (Battle.BaseStat.MoveSpeedComponent)GetComponent(BattleComponentsLookup.BattleBaseStatMoveSpeed); } }
    public bool hasBattleBaseStatMoveSpeed { get { return HasComponent(BattleComponentsLookup.BattleBaseStatMoveSpeed); } }

    /// <summary>
    /// Adds the MoveSpeed stat holding newValue.
    /// </summary>
    public void AddBattleBaseStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatMoveSpeed;
        var component = (Battle.BaseStat.MoveSpeedComponent)CreateComponent(index, typeof(Battle.BaseStat.MoveSpeedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces MoveSpeed with a fresh component carrying newValue.
    /// </summary>
    public void ReplaceBattleBaseStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleBaseStatMoveSpeed;
        var component = (Battle.BaseStat.MoveSpeedComponent)CreateComponent(index, typeof(Battle.BaseStat.MoveSpeedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes MoveSpeed by its index.
    /// </summary>
    public void RemoveBattleBaseStatMoveSpeed() {
        RemoveComponent(BattleComponentsLookup.BattleBaseStatMoveSpeed);
    }

    /// <summary>
    /// Flag with no stored value. Whether a component sits under the BattleBoss index is the whole
    /// state, so the getter is just HasComponent.
    /// </summary>
    public bool isBattleBoss {
        get { return HasComponent(BattleComponentsLookup.BattleBoss); }
        set {
            // Setting the flag to the state it already has does nothing. A second true does not
            // add the component again, and false on an entity without it does not try to remove
            // it.
            if (value != isBattleBoss) {
                var index = BattleComponentsLookup.BattleBoss;
                if (value) {
                    // Takes an instance from the pool for this index when the pool is not empty.
                    // Otherwise it uses the battleBossComponent field, so no component is
                    // constructed here.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleBossComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component under BattleBoss. The setter does
                    // not push anything back onto the pool itself.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern as isBattleBoss, keyed on BattleComponentsLookup.BattleCarmelitaHeal.
    /// </summary>
    public bool isBattleCarmelitaHeal {
        get { return HasComponent(BattleComponentsLookup.BattleCarmelitaHeal); }
        set {
            // Only a real change of state reaches the add or remove branch, so repeated
            // assignments of the same value are ignored.
            if (value != isBattleCarmelitaHeal) {
                var index = BattleComponentsLookup.BattleCarmelitaHeal;
                if (value) {
                    // Uses a pooled instance when one is available, and
                    // battleCarmelitaHealComponent otherwise.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleCarmelitaHealComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Current HP lives in the Battle namespace rather than Battle.BaseStat, and holds an
    /// ObscuredLong, so it is a whole number, unlike the float base stats.
    /// </summary>
    public Battle.CurHPComponent battleCurHP { get { return (Battle.CurHPComponent)GetComponent(BattleComponentsLookup.BattleCurHP); } }
    public bool hasBattleCurHP { get { return HasComponent(BattleComponentsLookup.BattleCurHP); } }

    /// <summary>
    /// Adds current HP holding newValue. A caller that wants to start from the base HP stat has to
    /// convert its float to a long first.
    /// </summary>
    public void AddBattleCurHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleComponentsLookup.BattleCurHP;
        var component = (Battle.CurHPComponent)CreateComponent(index, typeof(Battle.CurHPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each change to current HP creates a new CurHPComponent and passes it to ReplaceComponent.
    /// </summary>
    public void ReplaceBattleCurHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = BattleComponentsLookup.BattleCurHP;
        var component = (Battle.CurHPComponent)CreateComponent(index, typeof(Battle.CurHPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleCurHP() {
        RemoveComponent(BattleComponentsLookup.BattleCurHP);
    }

    /// <summary>
    /// Holds the listeners for current HP as a List of IBattleCurHPListener in the lowercase value
    /// field, unlike the Value field on the stat components.
    /// </summary>
    public BattleCurHPListenerComponent battleCurHPListener { get { return (BattleCurHPListenerComponent)GetComponent(BattleComponentsLookup.BattleCurHPListener); } }
    public bool hasBattleCurHPListener { get { return HasComponent(BattleComponentsLookup.BattleCurHPListener); } }

    /// <summary>
    /// Attaches the listener component with newValue as its list, for an entity that does not yet
    /// hold one.
    /// </summary>
    public void AddBattleCurHPListener(System.Collections.Generic.List<IBattleCurHPListener> newValue) {
        var index = BattleComponentsLookup.BattleCurHPListener;
        var component = (BattleCurHPListenerComponent)CreateComponent(index, typeof(BattleCurHPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs newValue as the whole listener list. Listeners that were in the previous list and
    /// are not in newValue are no longer attached through this component.
    /// </summary>
    public void ReplaceBattleCurHPListener(System.Collections.Generic.List<IBattleCurHPListener> newValue) {
        var index = BattleComponentsLookup.BattleCurHPListener;
        var component = (BattleCurHPListenerComponent)CreateComponent(index, typeof(BattleCurHPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the component drops every registered listener at once, because they all share one
    /// list.
    /// </summary>
    public void RemoveBattleCurHPListener() {
        RemoveComponent(BattleComponentsLookup.BattleCurHPListener);
    }

	/// <summary>
	/// Registers one listener. It reuses the attached list if there is one, otherwise starts an
	/// empty list, then writes the list back through ReplaceBattleCurHPListener. Example: with [a]
	/// attached, adding b changes that same list to [a, b] before Replace runs.
	/// </summary>
	public void AddBattleCurHPListener(IBattleCurHPListener value) {
		// The existing list is taken from the attached component and extended in place, so it
		// already contains the new listener before Replace is called.
		var listeners = hasBattleCurHPListener
			? battleCurHPListener.value
			: new System.Collections.Generic.List<IBattleCurHPListener>();
		// List.Add makes no duplicate check. Registering the same listener twice stores it twice,
		// and a null argument is appended as well.
		listeners.Add(value);
		// Replace is used on both branches, so a single call writes back either the extended
		// existing list or the newly created one.
		ReplaceBattleCurHPListener(listeners);
	}
}
