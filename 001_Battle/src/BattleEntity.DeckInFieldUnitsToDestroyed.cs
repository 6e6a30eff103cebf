public sealed partial class BattleEntity {

    /// <summary>
    /// Builds a fresh component for slot 119 through CreateComponent, writes the new timer value
    /// into it and hands it to ReplaceComponent, so the entity holds the new instance rather than a
    /// changed old one. The index must match the one RemoveBattleDeckEnemyTimerGlobalJoinCooltime
    /// uses, or the two would touch different slots.
    /// </summary>
    public void ReplaceBattleDeckEnemyTimerGlobalJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 119;
        var component = (Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops whatever component sits at slot 119; the value written by the Replace method above is
    /// gone after this call.
    /// </summary>
    public void RemoveBattleDeckEnemyTimerGlobalJoinCooltime() {
        RemoveComponent(119);
    }

    /// <summary>
    /// Reads slot 120 and casts it to InFieldUnitsComponent; the cast throws InvalidCastException
    /// if the slot holds another type, so every writer of index 120 must store this type, as the
    /// Add and Replace below do.
    /// </summary>
    public Battle.Deck.InFieldUnitsComponent battleDeckInFieldUnits { get { return (Battle.Deck.InFieldUnitsComponent)GetComponent(120); } }
    /// <summary>
    /// Tests presence at the same slot 120 that the getter reads, so a caller can check before
    /// reading the component.
    /// </summary>
    public bool hasBattleDeckInFieldUnits { get { return HasComponent(120); } }

    /// <summary>
    /// Add and Replace differ only in the final call: both create the component for slot 120 with
    /// CreateComponent and fill WorldEids, then this one passes it to AddComponent while
    /// ReplaceBattleDeckInFieldUnits passes it to ReplaceComponent.
    /// </summary>
    public void AddBattleDeckInFieldUnits(System.Collections.Generic.List<int> newWorldEids) {
        var index = 120;
        var component = (Battle.Deck.InFieldUnitsComponent)CreateComponent(index, typeof(Battle.Deck.InFieldUnitsComponent));
        // The list reference passed in is assigned as is and this method makes no copy, so later
        // changes the caller makes to that same list object show through the component.
        component.WorldEids = newWorldEids;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same construction as AddBattleDeckInFieldUnits, but the last step is ReplaceComponent, the
    /// path meant for when the entity may already hold slot 120.
    /// </summary>
    public void ReplaceBattleDeckInFieldUnits(System.Collections.Generic.List<int> newWorldEids) {
        var index = 120;
        var component = (Battle.Deck.InFieldUnitsComponent)CreateComponent(index, typeof(Battle.Deck.InFieldUnitsComponent));
        component.WorldEids = newWorldEids;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 120; hasBattleDeckInFieldUnits reads the same slot, so it reflects the removal.
    /// </summary>
    public void RemoveBattleDeckInFieldUnits() {
        RemoveComponent(120);
    }

    /// <summary>
    /// MaxJoinCooltime on slot 121 pairs a getter and a presence check with add, replace and remove
    /// methods that all use 121; if the index ever changes, all five must change together.
    /// </summary>
    public Battle.Deck.MaxJoinCooltimeComponent battleDeckMaxJoinCooltime { get { return (Battle.Deck.MaxJoinCooltimeComponent)GetComponent(121); } }
    public bool hasBattleDeckMaxJoinCooltime { get { return HasComponent(121); } }

    /// <summary>
    /// The value is typed ObscuredFloat from the CodeStage.AntiCheat library, so callers pass that
    /// type rather than a plain float, and the component's Value field takes it as given.
    /// </summary>
    public void AddBattleDeckMaxJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 121;
        var component = (Battle.Deck.MaxJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.MaxJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckMaxJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 121;
        var component = (Battle.Deck.MaxJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.MaxJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckMaxJoinCooltime() {
        RemoveComponent(121);
    }

    /// <summary>
    /// MaxSkillCooltime follows the same five-member pattern on slot 122: a cast-on-read getter, a
    /// HasComponent check, and writers that create, fill and then add or replace.
    /// </summary>
    public Battle.Deck.MaxSkillCooltimeComponent battleDeckMaxSkillCooltime { get { return (Battle.Deck.MaxSkillCooltimeComponent)GetComponent(122); } }
    public bool hasBattleDeckMaxSkillCooltime { get { return HasComponent(122); } }

    /// <summary>
    /// Value is set before AddComponent runs, so the component already carries its number when it
    /// is attached to slot 122.
    /// </summary>
    public void AddBattleDeckMaxSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 122;
        var component = (Battle.Deck.MaxSkillCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.MaxSkillCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckMaxSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 122;
        var component = (Battle.Deck.MaxSkillCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.MaxSkillCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckMaxSkillCooltime() {
        RemoveComponent(122);
    }

    /// <summary>
    /// Flag-style member: slot 123 carries no data, so the presence of the component is the whole
    /// boolean, and the getter is just HasComponent(123).
    /// </summary>
    public bool isBattleDeckOutField {
        get { return HasComponent(123); }
        set {
            // Setting true while the flag is already set, or false while it is already clear,
            // returns without touching the entity, so this setter never adds slot 123 when it is
            // present and never removes it when it is absent.
            if (value != isBattleDeckOutField) {
                var index = 123;
                if (value) {
                    // When turning the flag on, the setter first checks the pool kept for slot 123
                    // and reuses a component from it when one is there.
                    var componentPool = GetComponentPool(index);
                    // Example: with a pool count of 2 the setter pops one pooled instance and adds
                    // it; with a count of 0 it takes the battleDeckOutFieldComponent member
                    // instead of creating a new component.
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : battleDeckOutFieldComponent;

                    AddComponent(index, component);
                } else {
                    // Turning the flag off is a plain RemoveComponent on slot 123, with no pooling
                    // step in this setter.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// OutFieldUnits on slot 124 mirrors InFieldUnits on slot 120: both store a List&lt;int&gt;
    /// named WorldEids, and each slot keeps whatever list object its caller supplied.
    /// </summary>
    public Battle.Deck.OutFieldUnitsComponent battleDeckOutFieldUnits { get { return (Battle.Deck.OutFieldUnitsComponent)GetComponent(124); } }
    public bool hasBattleDeckOutFieldUnits { get { return HasComponent(124); } }

    /// <summary>
    /// The caller's list goes straight into WorldEids before AddComponent; as with the in-field
    /// list, this method makes no copy.
    /// </summary>
    public void AddBattleDeckOutFieldUnits(System.Collections.Generic.List<int> newWorldEids) {
        var index = 124;
        var component = (Battle.Deck.OutFieldUnitsComponent)CreateComponent(index, typeof(Battle.Deck.OutFieldUnitsComponent));
        component.WorldEids = newWorldEids;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckOutFieldUnits(System.Collections.Generic.List<int> newWorldEids) {
        var index = 124;
        var component = (Battle.Deck.OutFieldUnitsComponent)CreateComponent(index, typeof(Battle.Deck.OutFieldUnitsComponent));
        component.WorldEids = newWorldEids;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckOutFieldUnits() {
        RemoveComponent(124);
    }

    /// <summary>
    /// The cool-reduce component keeps its amount in a field named Second rather than Value, so the
    /// Add and Replace parameters are named newSecond and readers of this component must use
    /// Second.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent battleDeckPassiveEffectOutFieldCoolReduce { get { return (Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent)GetComponent(125); } }
    public bool hasBattleDeckPassiveEffectOutFieldCoolReduce { get { return HasComponent(125); } }

    /// <summary>
    /// Creates the component for slot 125, sets Second, then calls AddComponent; the matching
    /// Replace below differs only in calling ReplaceComponent.
    /// </summary>
    public void AddBattleDeckPassiveEffectOutFieldCoolReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSecond) {
        var index = 125;
        var component = (Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent));
        component.Second = newSecond;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldCoolReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSecond) {
        var index = 125;
        var component = (Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent));
        component.Second = newSecond;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldCoolReduce() {
        RemoveComponent(125);
    }

    /// <summary>
    /// Interval companion on slot 126, separate from slot 125 above: one keeps an amount in Second,
    /// this one a Value, and each is added and removed on its own.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval { get { return (Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent)GetComponent(126); } }
    public bool hasBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval { get { return HasComponent(126); } }

    public void AddBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 126;
        var component = (Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 126;
        var component = (Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval() {
        RemoveComponent(126);
    }

    /// <summary>
    /// HPRecover on slot 127 keeps its amount in a field named Pct, as OutFieldRevive on slot 130
    /// does.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent battleDeckPassiveEffectOutFieldHPRecover { get { return (Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent)GetComponent(127); } }
    public bool hasBattleDeckPassiveEffectOutFieldHPRecover { get { return HasComponent(127); } }

    /// <summary>
    /// The Pct argument is written unchanged with no range check here, so any scaling or bounds
    /// fall to the code that reads Pct.
    /// </summary>
    public void AddBattleDeckPassiveEffectOutFieldHPRecover(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 127;
        var component = (Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldHPRecover(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 127;
        var component = (Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldHPRecover() {
        RemoveComponent(127);
    }

    /// <summary>
    /// Slot 128 is the interval counterpart of the HP-recover amount on 127, in the same
    /// arrangement as 125 and 126.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent battleDeckPassiveEffectOutFieldHPRecoverGlobalInterval { get { return (Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent)GetComponent(128); } }
    public bool hasBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval { get { return HasComponent(128); } }

    public void AddBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 128;
        var component = (Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 128;
        var component = (Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval() {
        RemoveComponent(128);
    }

    /// <summary>
    /// Flag on slot 129 with the same pooled add and plain remove as isBattleDeckOutField.
    /// </summary>
    public bool isBattleDeckPassiveEffectOutFieldInst {
        get { return HasComponent(129); }
        set {
            // The equality test makes repeated sets to the same value a no-op; for example,
            // setting true twice adds slot 129 once, and the second call stops at this test.
            if (value != isBattleDeckPassiveEffectOutFieldInst) {
                var index = 129;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled instance when the slot-129 pool is not empty, otherwise the
                    // battleDeckPassiveEffectOutFieldInstComponent member.
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : battleDeckPassiveEffectOutFieldInstComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The revive amount sits on slot 130 in a Pct field, and its interval is kept separately on
    /// slot 131.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldReviveComponent battleDeckPassiveEffectOutFieldRevive { get { return (Battle.Deck.PassiveEffect.OutFieldReviveComponent)GetComponent(130); } }
    public bool hasBattleDeckPassiveEffectOutFieldRevive { get { return HasComponent(130); } }

    public void AddBattleDeckPassiveEffectOutFieldRevive(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 130;
        var component = (Battle.Deck.PassiveEffect.OutFieldReviveComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldReviveComponent));
        component.Pct = newPct;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldRevive(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newPct) {
        var index = 130;
        var component = (Battle.Deck.PassiveEffect.OutFieldReviveComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldReviveComponent));
        component.Pct = newPct;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldRevive() {
        RemoveComponent(130);
    }

    /// <summary>
    /// Slot 131 pairs with 130 the same way 126 pairs with 125 and 128 with 127.
    /// </summary>
    public Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent battleDeckPassiveEffectOutFieldReviveInterval { get { return (Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent)GetComponent(131); } }
    public bool hasBattleDeckPassiveEffectOutFieldReviveInterval { get { return HasComponent(131); } }

    public void AddBattleDeckPassiveEffectOutFieldReviveInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 131;
        var component = (Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckPassiveEffectOutFieldReviveInterval(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 131;
        var component = (Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent)CreateComponent(index, typeof(Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckPassiveEffectOutFieldReviveInterval() {
        RemoveComponent(131);
    }

    /// <summary>
    /// TimerJoinCooltime on slot 132 is stored as ObscuredFloat, like the maximum values on 121 and
    /// 122.
    /// </summary>
    public Battle.Deck.TimerJoinCooltimeComponent battleDeckTimerJoinCooltime { get { return (Battle.Deck.TimerJoinCooltimeComponent)GetComponent(132); } }
    public bool hasBattleDeckTimerJoinCooltime { get { return HasComponent(132); } }

    public void AddBattleDeckTimerJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 132;
        var component = (Battle.Deck.TimerJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckTimerJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 132;
        var component = (Battle.Deck.TimerJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckTimerJoinCooltime() {
        RemoveComponent(132);
    }

    /// <summary>
    /// Unlike its neighbours, slot 133 takes and stores a plain float, so callers pass a float here
    /// rather than an ObscuredFloat.
    /// </summary>
    public Battle.Deck.TimerOFDReviveCooltimeComponent battleDeckTimerOFDReviveCooltime { get { return (Battle.Deck.TimerOFDReviveCooltimeComponent)GetComponent(133); } }
    public bool hasBattleDeckTimerOFDReviveCooltime { get { return HasComponent(133); } }

    /// <summary>
    /// The float is written to Value directly before AddComponent; changing it later goes through
    /// ReplaceBattleDeckTimerOFDReviveCooltime below.
    /// </summary>
    public void AddBattleDeckTimerOFDReviveCooltime(float newValue) {
        var index = 133;
        var component = (Battle.Deck.TimerOFDReviveCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerOFDReviveCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckTimerOFDReviveCooltime(float newValue) {
        var index = 133;
        var component = (Battle.Deck.TimerOFDReviveCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerOFDReviveCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckTimerOFDReviveCooltime() {
        RemoveComponent(133);
    }

    /// <summary>
    /// Slot 134 holds the skill cooldown timer in an ObscuredFloat Value, beside the maximum kept
    /// on slot 122.
    /// </summary>
    public Battle.Deck.TimerSkillCooltimeComponent battleDeckTimerSkillCooltime { get { return (Battle.Deck.TimerSkillCooltimeComponent)GetComponent(134); } }
    public bool hasBattleDeckTimerSkillCooltime { get { return HasComponent(134); } }

    public void AddBattleDeckTimerSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 134;
        var component = (Battle.Deck.TimerSkillCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerSkillCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckTimerSkillCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 134;
        var component = (Battle.Deck.TimerSkillCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.TimerSkillCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckTimerSkillCooltime() {
        RemoveComponent(134);
    }

    /// <summary>
    /// Slot 135 stores a single int WorldEid, while slots 120 and 124 store lists of them.
    /// </summary>
    public Battle.Deck.UnitComponent battleDeckUnit { get { return (Battle.Deck.UnitComponent)GetComponent(135); } }
    public bool hasBattleDeckUnit { get { return HasComponent(135); } }

    /// <summary>
    /// Sets WorldEid and then calls AddComponent; ReplaceBattleDeckUnit is the variant for when
    /// slot 135 may already be present.
    /// </summary>
    public void AddBattleDeckUnit(int newWorldEid) {
        var index = 135;
        var component = (Battle.Deck.UnitComponent)CreateComponent(index, typeof(Battle.Deck.UnitComponent));
        component.WorldEid = newWorldEid;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUnit(int newWorldEid) {
        var index = 135;
        var component = (Battle.Deck.UnitComponent)CreateComponent(index, typeof(Battle.Deck.UnitComponent));
        component.WorldEid = newWorldEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUnit() {
        RemoveComponent(135);
    }

    /// <summary>
    /// The HP values on slots 136, 137 and 138 are ObscuredLong rather than ObscuredFloat, so
    /// callers supply that integer type.
    /// </summary>
    public Battle.Deck.UnitHPComponent battleDeckUnitHP { get { return (Battle.Deck.UnitHPComponent)GetComponent(136); } }
    public bool hasBattleDeckUnitHP { get { return HasComponent(136); } }

    /// <summary>
    /// Value is assigned as given; nothing in this method ties it to the maximum HP on slot 137.
    /// </summary>
    public void AddBattleDeckUnitHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 136;
        var component = (Battle.Deck.UnitHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitHPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUnitHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 136;
        var component = (Battle.Deck.UnitHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitHPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUnitHP() {
        RemoveComponent(136);
    }

    /// <summary>
    /// Max HP has its own slot, 137, and is set and removed independently of the current HP on 136.
    /// </summary>
    public Battle.Deck.UnitMaxHPComponent battleDeckUnitMaxHP { get { return (Battle.Deck.UnitMaxHPComponent)GetComponent(137); } }
    public bool hasBattleDeckUnitMaxHP { get { return HasComponent(137); } }

    public void AddBattleDeckUnitMaxHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 137;
        var component = (Battle.Deck.UnitMaxHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitMaxHPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUnitMaxHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 137;
        var component = (Battle.Deck.UnitMaxHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitMaxHPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUnitMaxHP() {
        RemoveComponent(137);
    }

    /// <summary>
    /// Slot 138 holds a third HP figure, RemainHP, separate from 136 and 137; each of the three has
    /// its own add, replace and remove.
    /// </summary>
    public Battle.Deck.UnitRemainHPComponent battleDeckUnitRemainHP { get { return (Battle.Deck.UnitRemainHPComponent)GetComponent(138); } }
    public bool hasBattleDeckUnitRemainHP { get { return HasComponent(138); } }

    public void AddBattleDeckUnitRemainHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 138;
        var component = (Battle.Deck.UnitRemainHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitRemainHPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUnitRemainHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 138;
        var component = (Battle.Deck.UnitRemainHPComponent)CreateComponent(index, typeof(Battle.Deck.UnitRemainHPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUnitRemainHP() {
        RemoveComponent(138);
    }

    /// <summary>
    /// The user-side maximum on slot 139 and the user timer on slot 140 are kept apart from the
    /// enemy timer on slot 119, each in its own ObscuredFloat Value.
    /// </summary>
    public Battle.Deck.UserMaxGlobalJoinCooltimeComponent battleDeckUserMaxGlobalJoinCooltime { get { return (Battle.Deck.UserMaxGlobalJoinCooltimeComponent)GetComponent(139); } }
    public bool hasBattleDeckUserMaxGlobalJoinCooltime { get { return HasComponent(139); } }

    public void AddBattleDeckUserMaxGlobalJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 139;
        var component = (Battle.Deck.UserMaxGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.UserMaxGlobalJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUserMaxGlobalJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 139;
        var component = (Battle.Deck.UserMaxGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.UserMaxGlobalJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUserMaxGlobalJoinCooltime() {
        RemoveComponent(139);
    }

    /// <summary>
    /// Slot 140 is written by Add or Replace in the same create-then-fill order as the other
    /// timers.
    /// </summary>
    public Battle.Deck.UserTimerGlobalJoinCooltimeComponent battleDeckUserTimerGlobalJoinCooltime { get { return (Battle.Deck.UserTimerGlobalJoinCooltimeComponent)GetComponent(140); } }
    public bool hasBattleDeckUserTimerGlobalJoinCooltime { get { return HasComponent(140); } }

    public void AddBattleDeckUserTimerGlobalJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 140;
        var component = (Battle.Deck.UserTimerGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.UserTimerGlobalJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckUserTimerGlobalJoinCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 140;
        var component = (Battle.Deck.UserTimerGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.UserTimerGlobalJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckUserTimerGlobalJoinCooltime() {
        RemoveComponent(140);
    }

    /// <summary>
    /// Flag on slot 141 with the same on/off pattern as the other flags: pool reuse when turning
    /// on, RemoveComponent when turning off.
    /// </summary>
    public bool isBattleDefaultSpawner {
        get { return HasComponent(141); }
        set {
            if (value != isBattleDefaultSpawner) {
                var index = 141;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : battleDefaultSpawnerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag on slot 142; whether that slot is present is the whole state.
    /// </summary>
    public bool isBattleDestroyed {
        get { return HasComponent(142); }
        set {
            // Setting isBattleDestroyed to its current value does nothing, so a caller may set
            // true on every update without adding slot 142 again.
            if (value != isBattleDestroyed) {
                var index = 142;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Example: the first true with an empty pool adds the battleDestroyedComponent
                    // member; after a false clears the flag, a later true pops from the slot-142
                    // pool if the pool then has anything in it.
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : battleDestroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The listener component sits on slot 583, far from the 119 to 142 range above; the getter,
    /// the presence check and the Add here must all keep using 583.
    /// </summary>
    public BattleDestroyedListenerComponent battleDestroyedListener { get { return (BattleDestroyedListenerComponent)GetComponent(583); } }
    public bool hasBattleDestroyedListener { get { return HasComponent(583); } }

    /// <summary>
    /// Stores a list of IBattleDestroyedListener in the component's lowercase value field; the
    /// caller's list reference is assigned directly, with no copy made in this method.
    /// </summary>
    public void AddBattleDestroyedListener(System.Collections.Generic.List<IBattleDestroyedListener> newValue) {
        var index = 583;
        var component = (BattleDestroyedListenerComponent)CreateComponent(index, typeof(BattleDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
