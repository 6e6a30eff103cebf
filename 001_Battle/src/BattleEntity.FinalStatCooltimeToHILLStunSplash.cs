public sealed partial class BattleEntity {

    /// <summary>
    /// Attaches the Cooltime stat under slot 210. The replace and remove methods below address the
    /// component only by this number, so all three must use the same slot.
    /// </summary>
    public void AddBattleFinalStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 210;
        // CreateComponent is asked for a CooltimeComponent at slot 210 and its result is cast to
        // that type, so the slot and the type have to agree. The value is set on that instance
        // before it is attached.
        var component = (Battle.FinalStat.CooltimeComponent)CreateComponent(index, typeof(Battle.FinalStat.CooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike the add method, this hands the instance to ReplaceComponent. The value is written
    /// onto the instance returned by CreateComponent, not onto the component currently attached.
    /// </summary>
    public void ReplaceBattleFinalStatCooltime(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 210;
        var component = (Battle.FinalStat.CooltimeComponent)CreateComponent(index, typeof(Battle.FinalStat.CooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes by slot number alone, so 210 here must match the number used when the stat was
    /// added.
    /// </summary>
    public void RemoveBattleFinalStatCooltime() {
        RemoveComponent(210);
    }

    /// <summary>
    /// Reads slot 211 and casts to CriDmgComponent. CriRate is slot 213 and CridRes is slot 212, so
    /// slot numbers do not follow the order of members in this file and each must be checked on its
    /// own when editing.
    /// </summary>
    public Battle.FinalStat.CriDmgComponent battleFinalStatCriDmg {
        get { return (Battle.FinalStat.CriDmgComponent)GetComponent(211); }
    }

    /// <summary>
    /// Only reports whether slot 211 is occupied. The getter above does no such check; it casts
    /// whatever GetComponent returns.
    /// </summary>
    public bool hasBattleFinalStatCriDmg {
        get { return HasComponent(211); }
    }

    /// <summary>
    /// Stores the value as an ObscuredFloat, the same type the other float stats here use. The
    /// getter, add and replace all use slot 211.
    /// </summary>
    public void AddBattleFinalStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 211;
        var component = (Battle.FinalStat.CriDmgComponent)CreateComponent(index, typeof(Battle.FinalStat.CriDmgComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatCriDmg(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 211;
        var component = (Battle.FinalStat.CriDmgComponent)CreateComponent(index, typeof(Battle.FinalStat.CriDmgComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatCriDmg() {
        RemoveComponent(211);
    }

    /// <summary>
    /// CriRate lives at slot 213, numbered after CridRes at 212 even though it is declared before
    /// it here.
    /// </summary>
    public Battle.FinalStat.CriRateComponent battleFinalStatCriRate {
        get { return (Battle.FinalStat.CriRateComponent)GetComponent(213); }
    }

    public bool hasBattleFinalStatCriRate {
        get { return HasComponent(213); }
    }

    public void AddBattleFinalStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 213;
        var component = (Battle.FinalStat.CriRateComponent)CreateComponent(index, typeof(Battle.FinalStat.CriRateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatCriRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 213;
        var component = (Battle.FinalStat.CriRateComponent)CreateComponent(index, typeof(Battle.FinalStat.CriRateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatCriRate() {
        RemoveComponent(213);
    }

    /// <summary>
    /// CridRes is slot 212. Its add and replace methods write Value exactly like the other float
    /// stats.
    /// </summary>
    public Battle.FinalStat.CridResComponent battleFinalStatCridRes {
        get { return (Battle.FinalStat.CridResComponent)GetComponent(212); }
    }

    public bool hasBattleFinalStatCridRes {
        get { return HasComponent(212); }
    }

    public void AddBattleFinalStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 212;
        var component = (Battle.FinalStat.CridResComponent)CreateComponent(index, typeof(Battle.FinalStat.CridResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatCridRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 212;
        var component = (Battle.FinalStat.CridResComponent)CreateComponent(index, typeof(Battle.FinalStat.CridResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatCridRes() {
        RemoveComponent(212);
    }

    /// <summary>
    /// HP is the only final stat in this file held as an ObscuredLong rather than an ObscuredFloat.
    /// It uses slot 215.
    /// </summary>
    public Battle.FinalStat.HPComponent battleFinalStatHP {
        get { return (Battle.FinalStat.HPComponent)GetComponent(215); }
    }

    public bool hasBattleFinalStatHP {
        get { return HasComponent(215); }
    }

    /// <summary>
    /// Takes an ObscuredLong, so a float HP value has to be converted by the caller before this
    /// call.
    /// </summary>
    public void AddBattleFinalStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 215;
        var component = (Battle.FinalStat.HPComponent)CreateComponent(index, typeof(Battle.FinalStat.HPComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 215;
        var component = (Battle.FinalStat.HPComponent)CreateComponent(index, typeof(Battle.FinalStat.HPComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatHP() {
        RemoveComponent(215);
    }

    /// <summary>
    /// The HP listener component sits at slot 623, apart from the stat slots in the 210s. It holds
    /// a List of IBattleFinalStatHPListener in its lowercase value field.
    /// </summary>
    public BattleFinalStatHPListenerComponent battleFinalStatHPListener {
        get { return (BattleFinalStatHPListenerComponent)GetComponent(623); }
    }

    public bool hasBattleFinalStatHPListener {
        get { return HasComponent(623); }
    }

    /// <summary>
    /// Attaches the list object as given. The component keeps the caller's reference, so later
    /// changes the caller makes to that list are seen through the component.
    /// </summary>
    public void AddBattleFinalStatHPListener(System.Collections.Generic.List<IBattleFinalStatHPListener> newValue) {
        var index = 623;
        var component = (BattleFinalStatHPListenerComponent)CreateComponent(index, typeof(BattleFinalStatHPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both single-listener helpers below end by calling this with the edited list.
    /// </summary>
    public void ReplaceBattleFinalStatHPListener(System.Collections.Generic.List<IBattleFinalStatHPListener> newValue) {
        var index = 623;
        var component = (BattleFinalStatHPListenerComponent)CreateComponent(index, typeof(BattleFinalStatHPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatHPListener() {
        RemoveComponent(623);
    }

    /// <summary>
    /// Adds one listener. It reuses the attached list when the component exists, otherwise it
    /// starts a new list, and in both cases it hands the list to the replace method instead of
    /// branching to the add method.
    /// </summary>
    public void AddBattleFinalStatHPListener(IBattleFinalStatHPListener value) {
        var list = hasBattleFinalStatHPListener ? battleFinalStatHPListener.value : new System.Collections.Generic.List<IBattleFinalStatHPListener>();
        // List.Add does no duplicate check, so registering the same listener twice stores it
        // twice; two calls with listener L give the list [L, L].
        list.Add(value);
        // The list may be the same object already attached. Replacing anyway sends the change
        // through ReplaceComponent instead of leaving it as only an in-place edit of the list.
        ReplaceBattleFinalStatHPListener(list);
    }

    /// <summary>
    /// Removes one listener and, by default, drops the whole component once the list is empty. Pass
    /// false for removeComponentWhenEmpty to keep the component with an empty list.
    /// </summary>
    public void RemoveBattleFinalStatHPListener(IBattleFinalStatHPListener value, bool removeComponentWhenEmpty = true) {
        // Reads the list through the getter without checking hasBattleFinalStatHPListener first,
        // so the component is expected to be attached when this is called.
        var list = battleFinalStatHPListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is
        // absent. With [L, L], one call leaves [L] and the component stays, because the count is
        // 1.
        list.Remove(value);
        // With list [L], removing L gives count 0. With the default true, the component at 623 is
        // removed; with false, the else branch replaces it holding the empty list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleFinalStatHPListener();
        } else {
            // Also reached when nothing was removed, so the component is replaced even if the list
            // is unchanged.
            ReplaceBattleFinalStatHPListener(list);
        }
    }

    public Battle.FinalStat.HPRestoreComponent battleFinalStatHPRestore {
        get { return (Battle.FinalStat.HPRestoreComponent)GetComponent(216); }
    }

    public bool hasBattleFinalStatHPRestore {
        get { return HasComponent(216); }
    }

    /// <summary>
    /// HPRestore is slot 216 and uses ObscuredFloat, unlike HP at 215, which uses ObscuredLong.
    /// </summary>
    public void AddBattleFinalStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 216;
        var component = (Battle.FinalStat.HPRestoreComponent)CreateComponent(index, typeof(Battle.FinalStat.HPRestoreComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatHPRestore(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 216;
        var component = (Battle.FinalStat.HPRestoreComponent)CreateComponent(index, typeof(Battle.FinalStat.HPRestoreComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatHPRestore() {
        RemoveComponent(216);
    }

    /// <summary>
    /// HealInc is slot 214, numbered between CriRate and HP although it is declared after
    /// HPRestore.
    /// </summary>
    public Battle.FinalStat.HealIncComponent battleFinalStatHealInc {
        get { return (Battle.FinalStat.HealIncComponent)GetComponent(214); }
    }

    public bool hasBattleFinalStatHealInc {
        get { return HasComponent(214); }
    }

    public void AddBattleFinalStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 214;
        var component = (Battle.FinalStat.HealIncComponent)CreateComponent(index, typeof(Battle.FinalStat.HealIncComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatHealInc(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 214;
        var component = (Battle.FinalStat.HealIncComponent)CreateComponent(index, typeof(Battle.FinalStat.HealIncComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatHealInc() {
        RemoveComponent(214);
    }

    /// <summary>
    /// MoveSpeed occupies slot 217, the highest of the final-stat slots in this file.
    /// </summary>
    public Battle.FinalStat.MoveSpeedComponent battleFinalStatMoveSpeed {
        get { return (Battle.FinalStat.MoveSpeedComponent)GetComponent(217); }
    }

    public bool hasBattleFinalStatMoveSpeed {
        get { return HasComponent(217); }
    }

    public void AddBattleFinalStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 217;
        var component = (Battle.FinalStat.MoveSpeedComponent)CreateComponent(index, typeof(Battle.FinalStat.MoveSpeedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatMoveSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 217;
        var component = (Battle.FinalStat.MoveSpeedComponent)CreateComponent(index, typeof(Battle.FinalStat.MoveSpeedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatMoveSpeed() {
        RemoveComponent(217);
    }

    /// <summary>
    /// A flag at slot 218 that carries no data. True means the component is attached and false
    /// means it is not; the getter is just HasComponent.
    /// </summary>
    public bool isBattleFiredMissile {
        get { return HasComponent(218); }
        set {
            // Setting the value the flag already has does nothing. Because of this, the setter
            // never calls AddComponent on an occupied slot or RemoveComponent on an empty one.
            if (value != isBattleFiredMissile) {
                var index = 218;
                if (value) {
                    // Takes an instance from the slot's pool when its Count is above zero,
                    // otherwise falls back to the battleFiredMissileComponent instance. Any
                    // instance serves, because this setter sets no field on it and attaches it
                    // only for its presence.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleFiredMissileComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Listener slot 624 follows the HP listener at 623. Its helpers below repeat the same list
    /// pattern.
    /// </summary>
    public BattleFiredMissileListenerComponent battleFiredMissileListener {
        get { return (BattleFiredMissileListenerComponent)GetComponent(624); }
    }

    public bool hasBattleFiredMissileListener {
        get { return HasComponent(624); }
    }

    /// <summary>
    /// Keeps the caller's list reference, just as the HP listener add does.
    /// </summary>
    public void AddBattleFiredMissileListener(System.Collections.Generic.List<IBattleFiredMissileListener> newValue) {
        var index = 624;
        var component = (BattleFiredMissileListenerComponent)CreateComponent(index, typeof(BattleFiredMissileListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFiredMissileListener(System.Collections.Generic.List<IBattleFiredMissileListener> newValue) {
        var index = 624;
        var component = (BattleFiredMissileListenerComponent)CreateComponent(index, typeof(BattleFiredMissileListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFiredMissileListener() {
        RemoveComponent(624);
    }

    /// <summary>
    /// Same steps as the HP listener helper: take the existing list or a new one, append, then
    /// replace. Duplicates are kept.
    /// </summary>
    public void AddBattleFiredMissileListener(IBattleFiredMissileListener value) {
        var list = hasBattleFiredMissileListener ? battleFiredMissileListener.value : new System.Collections.Generic.List<IBattleFiredMissileListener>();
        list.Add(value);
        ReplaceBattleFiredMissileListener(list);
    }

    /// <summary>
    /// Reads the list without a presence check. With the default flag, the component is removed
    /// when the last listener goes; otherwise it is replaced with the updated, possibly empty,
    /// list.
    /// </summary>
    public void RemoveBattleFiredMissileListener(IBattleFiredMissileListener value, bool removeComponentWhenEmpty = true) {
        var list = battleFiredMissileListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleFiredMissileListener();
        } else {
            ReplaceBattleFiredMissileListener(list);
        }
    }

    /// <summary>
    /// Slot 219 holds three fields: a flying time, a destination position and an owner entity id.
    /// </summary>
    public Battle.FixedDestinationMissileComponent battleFixedDestinationMissile {
        get { return (Battle.FixedDestinationMissileComponent)GetComponent(219); }
    }

    public bool hasBattleFixedDestinationMissile {
        get { return HasComponent(219); }
    }

    /// <summary>
    /// The destination is a System.Numerics.Vector2, not the UnityEngine.Vector2 used by
    /// FollowFireAttack below. The two types are distinct, so values moving between these
    /// components need an explicit conversion.
    /// </summary>
    public void AddBattleFixedDestinationMissile(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFlyingTime, System.Numerics.Vector2 newDestPos, int newOwnerEid) {
        var index = 219;
        var component = (Battle.FixedDestinationMissileComponent)CreateComponent(index, typeof(Battle.FixedDestinationMissileComponent));
        // FlyingTime is stored as an obscured type, while DestPos and OwnerEid are plain values.
        // All three are written before AddComponent is called.
        component.FlyingTime = newFlyingTime;
        component.DestPos = newDestPos;
        component.OwnerEid = newOwnerEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Takes the same three arguments in the same order as the add method. Every field is
    /// overwritten, so a caller changing only one field must pass the current values of the other
    /// two.
    /// </summary>
    public void ReplaceBattleFixedDestinationMissile(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFlyingTime, System.Numerics.Vector2 newDestPos, int newOwnerEid) {
        var index = 219;
        var component = (Battle.FixedDestinationMissileComponent)CreateComponent(index, typeof(Battle.FixedDestinationMissileComponent));
        component.FlyingTime = newFlyingTime;
        component.DestPos = newDestPos;
        component.OwnerEid = newOwnerEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFixedDestinationMissile() {
        RemoveComponent(219);
    }

    /// <summary>
    /// Listener slot 625 for the fixed-destination missile, used through the single-listener
    /// helpers below.
    /// </summary>
    public BattleFixedDestinationMissileListenerComponent battleFixedDestinationMissileListener {
        get { return (BattleFixedDestinationMissileListenerComponent)GetComponent(625); }
    }

    public bool hasBattleFixedDestinationMissileListener {
        get { return HasComponent(625); }
    }

    public void AddBattleFixedDestinationMissileListener(System.Collections.Generic.List<IBattleFixedDestinationMissileListener> newValue) {
        var index = 625;
        var component = (BattleFixedDestinationMissileListenerComponent)CreateComponent(index, typeof(BattleFixedDestinationMissileListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFixedDestinationMissileListener(System.Collections.Generic.List<IBattleFixedDestinationMissileListener> newValue) {
        var index = 625;
        var component = (BattleFixedDestinationMissileListenerComponent)CreateComponent(index, typeof(BattleFixedDestinationMissileListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFixedDestinationMissileListener() {
        RemoveComponent(625);
    }

    /// <summary>
    /// Appends to the current list, or to a new one when the component is absent, with duplicates
    /// allowed, then replaces the component.
    /// </summary>
    public void AddBattleFixedDestinationMissileListener(IBattleFixedDestinationMissileListener value) {
        var list = hasBattleFixedDestinationMissileListener ? battleFixedDestinationMissileListener.value : new System.Collections.Generic.List<IBattleFixedDestinationMissileListener>();
        list.Add(value);
        ReplaceBattleFixedDestinationMissileListener(list);
    }

    /// <summary>
    /// Removes the first match. It then removes the component when the list is empty and the flag
    /// is true, and replaces it otherwise.
    /// </summary>
    public void RemoveBattleFixedDestinationMissileListener(IBattleFixedDestinationMissileListener value, bool removeComponentWhenEmpty = true) {
        var list = battleFixedDestinationMissileListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleFixedDestinationMissileListener();
        } else {
            ReplaceBattleFixedDestinationMissileListener(list);
        }
    }

    /// <summary>
    /// Slot 220 stores, as an ObscuredBool, whether the target was hit, together with a target
    /// position.
    /// </summary>
    public Battle.FollowFireAttackComponent battleFollowFireAttack {
        get { return (Battle.FollowFireAttackComponent)GetComponent(220); }
    }

    public bool hasBattleFollowFireAttack {
        get { return HasComponent(220); }
    }

    /// <summary>
    /// TargetPos here is a UnityEngine.Vector2, unlike the System.Numerics.Vector2 in the
    /// fixed-destination missile at slot 219.
    /// </summary>
    public void AddBattleFollowFireAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newTargetHit, UnityEngine.Vector2 newTargetPos) {
        var index = 220;
        var component = (Battle.FollowFireAttackComponent)CreateComponent(index, typeof(Battle.FollowFireAttackComponent));
        component.TargetHit = newTargetHit;
        component.TargetPos = newTargetPos;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are overwritten on every replace, so the current TargetHit must be passed again
    /// when only the position changes.
    /// </summary>
    public void ReplaceBattleFollowFireAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newTargetHit, UnityEngine.Vector2 newTargetPos) {
        var index = 220;
        var component = (Battle.FollowFireAttackComponent)CreateComponent(index, typeof(Battle.FollowFireAttackComponent));
        component.TargetHit = newTargetHit;
        component.TargetPos = newTargetPos;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFollowFireAttack() {
        RemoveComponent(220);
    }

    /// <summary>
    /// Listener slot 626, the highest listener slot in this file.
    /// </summary>
    public BattleFollowFireAttackListenerComponent battleFollowFireAttackListener {
        get { return (BattleFollowFireAttackListenerComponent)GetComponent(626); }
    }

    public bool hasBattleFollowFireAttackListener {
        get { return HasComponent(626); }
    }

    public void AddBattleFollowFireAttackListener(System.Collections.Generic.List<IBattleFollowFireAttackListener> newValue) {
        var index = 626;
        var component = (BattleFollowFireAttackListenerComponent)CreateComponent(index, typeof(BattleFollowFireAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFollowFireAttackListener(System.Collections.Generic.List<IBattleFollowFireAttackListener> newValue) {
        var index = 626;
        var component = (BattleFollowFireAttackListenerComponent)CreateComponent(index, typeof(BattleFollowFireAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFollowFireAttackListener() {
        RemoveComponent(626);
    }

    /// <summary>
    /// Same add pattern as the other listeners: reuse or create the list, append without a
    /// duplicate check, replace.
    /// </summary>
    public void AddBattleFollowFireAttackListener(IBattleFollowFireAttackListener value) {
        var list = hasBattleFollowFireAttackListener ? battleFollowFireAttackListener.value : new System.Collections.Generic.List<IBattleFollowFireAttackListener>();
        list.Add(value);
        ReplaceBattleFollowFireAttackListener(list);
    }

    /// <summary>
    /// As with the other remove helpers, the component must already be attached. A listener that is
    /// not in the list leaves it unchanged but still leads to a replace.
    /// </summary>
    public void RemoveBattleFollowFireAttackListener(IBattleFollowFireAttackListener value, bool removeComponentWhenEmpty = true) {
        var list = battleFollowFireAttackListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleFollowFireAttackListener();
        } else {
            ReplaceBattleFollowFireAttackListener(list);
        }
    }

    /// <summary>
    /// Slot 222 holds a GameData.JsonObject.Unit. It is numbered after GameData at 221 although it
    /// is declared before it.
    /// </summary>
    public Battle.GDUnitComponent battleGDUnit {
        get { return (Battle.GDUnitComponent)GetComponent(222); }
    }

    public bool hasBattleGDUnit {
        get { return HasComponent(222); }
    }

    /// <summary>
    /// Stores the reference to the Unit object as given; the component keeps that reference, not a
    /// separate object.
    /// </summary>
    public void AddBattleGDUnit(GameData.JsonObject.Unit newGDUnit) {
        var index = 222;
        var component = (Battle.GDUnitComponent)CreateComponent(index, typeof(Battle.GDUnitComponent));
        component.GDUnit = newGDUnit;
        AddComponent(index, component);
    }

    public void ReplaceBattleGDUnit(GameData.JsonObject.Unit newGDUnit) {
        var index = 222;
        var component = (Battle.GDUnitComponent)CreateComponent(index, typeof(Battle.GDUnitComponent));
        component.GDUnit = newGDUnit;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGDUnit() {
        RemoveComponent(222);
    }

    /// <summary>
    /// Slot 221 holds an untyped object in Instance, so readers must cast it back to whatever type
    /// was stored.
    /// </summary>
    public Battle.GameDataComponent battleGameData {
        get { return (Battle.GameDataComponent)GetComponent(221); }
    }

    public bool hasBattleGameData {
        get { return HasComponent(221); }
    }

    /// <summary>
    /// Any object, including null, can be passed. The type is not checked here, so a wrong
    /// assumption surfaces only where Instance is read and cast.
    /// </summary>
    public void AddBattleGameData(object newInstance) {
        var index = 221;
        var component = (Battle.GameDataComponent)CreateComponent(index, typeof(Battle.GameDataComponent));
        component.Instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceBattleGameData(object newInstance) {
        var index = 221;
        var component = (Battle.GameDataComponent)CreateComponent(index, typeof(Battle.GameDataComponent));
        component.Instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGameData() {
        RemoveComponent(221);
    }

    /// <summary>
    /// Slot 223 casts to Battle.GlobalSkill.EntryTypeTriggered. This type name has no Component
    /// suffix, but the cast still has to match what CreateComponent returns for 223.
    /// </summary>
    public Battle.GlobalSkill.EntryTypeTriggered battleGlobalSkillEntryTypeTriggered {
        get { return (Battle.GlobalSkill.EntryTypeTriggered)GetComponent(223); }
    }

    public bool hasBattleGlobalSkillEntryTypeTriggered {
        get { return HasComponent(223); }
    }

    /// <summary>
    /// Records only the team value.
    /// </summary>
    public void AddBattleGlobalSkillEntryTypeTriggered(GameEnums.TeamType newTeam) {
        var index = 223;
        var component = (Battle.GlobalSkill.EntryTypeTriggered)CreateComponent(index, typeof(Battle.GlobalSkill.EntryTypeTriggered));
        component.Team = newTeam;
        AddComponent(index, component);
    }

    public void ReplaceBattleGlobalSkillEntryTypeTriggered(GameEnums.TeamType newTeam) {
        var index = 223;
        var component = (Battle.GlobalSkill.EntryTypeTriggered)CreateComponent(index, typeof(Battle.GlobalSkill.EntryTypeTriggered));
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGlobalSkillEntryTypeTriggered() {
        RemoveComponent(223);
    }

    /// <summary>
    /// Slot 224 pairs a GlobalSkill definition with a team.
    /// </summary>
    public Battle.GlobalSkill.InstComponent battleGlobalSkillInst {
        get { return (Battle.GlobalSkill.InstComponent)GetComponent(224); }
    }

    public bool hasBattleGlobalSkillInst {
        get { return HasComponent(224); }
    }

    /// <summary>
    /// Parameters go skill first, then team. The triggered component at 227 takes them in the
    /// opposite order; a swap does not compile, because the two types differ.
    /// </summary>
    public void AddBattleGlobalSkillInst(GameData.JsonObject.GlobalSkill newGlobalSkill, GameEnums.TeamType newTeam) {
        var index = 224;
        var component = (Battle.GlobalSkill.InstComponent)CreateComponent(index, typeof(Battle.GlobalSkill.InstComponent));
        component.GlobalSkill = newGlobalSkill;
        component.Team = newTeam;
        AddComponent(index, component);
    }

    public void ReplaceBattleGlobalSkillInst(GameData.JsonObject.GlobalSkill newGlobalSkill, GameEnums.TeamType newTeam) {
        var index = 224;
        var component = (Battle.GlobalSkill.InstComponent)CreateComponent(index, typeof(Battle.GlobalSkill.InstComponent));
        component.GlobalSkill = newGlobalSkill;
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGlobalSkillInst() {
        RemoveComponent(224);
    }

    /// <summary>
    /// Presence flag at slot 225. It uses the same steps as the fired-missile flag: no-op when
    /// unchanged, a pooled instance when one exists, otherwise the
    /// battleGlobalSkillPlayingEffectComponent instance.
    /// </summary>
    public bool isBattleGlobalSkillPlayingEffect {
        get { return HasComponent(225); }
        set {
            if (value != isBattleGlobalSkillPlayingEffect) {
                var index = 225;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleGlobalSkillPlayingEffectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 226 holds a single ObscuredFloat timer value.
    /// </summary>
    public Battle.GlobalSkill.TimerComponent battleGlobalSkillTimer {
        get { return (Battle.GlobalSkill.TimerComponent)GetComponent(226); }
    }

    public bool hasBattleGlobalSkillTimer {
        get { return HasComponent(226); }
    }

    /// <summary>
    /// The methods here only set the value. Any change over time must be computed by the caller and
    /// passed to the replace method.
    /// </summary>
    public void AddBattleGlobalSkillTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 226;
        var component = (Battle.GlobalSkill.TimerComponent)CreateComponent(index, typeof(Battle.GlobalSkill.TimerComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleGlobalSkillTimer(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 226;
        var component = (Battle.GlobalSkill.TimerComponent)CreateComponent(index, typeof(Battle.GlobalSkill.TimerComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGlobalSkillTimer() {
        RemoveComponent(226);
    }

    /// <summary>
    /// Slot 227 holds a team and a GlobalSkill, the same two kinds of field as the instance
    /// component at 224, but declared team first.
    /// </summary>
    public Battle.GlobalSkill.TriggeredComponent battleGlobalSkillTriggered {
        get { return (Battle.GlobalSkill.TriggeredComponent)GetComponent(227); }
    }

    public bool hasBattleGlobalSkillTriggered {
        get { return HasComponent(227); }
    }

    /// <summary>
    /// Team first, then GlobalSkill, matching the field order of this component rather than that of
    /// slot 224.
    /// </summary>
    public void AddBattleGlobalSkillTriggered(GameEnums.TeamType newTeam, GameData.JsonObject.GlobalSkill newGlobalSkill) {
        var index = 227;
        var component = (Battle.GlobalSkill.TriggeredComponent)CreateComponent(index, typeof(Battle.GlobalSkill.TriggeredComponent));
        component.Team = newTeam;
        component.GlobalSkill = newGlobalSkill;
        AddComponent(index, component);
    }

    public void ReplaceBattleGlobalSkillTriggered(GameEnums.TeamType newTeam, GameData.JsonObject.GlobalSkill newGlobalSkill) {
        var index = 227;
        var component = (Battle.GlobalSkill.TriggeredComponent)CreateComponent(index, typeof(Battle.GlobalSkill.TriggeredComponent));
        component.Team = newTeam;
        component.GlobalSkill = newGlobalSkill;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGlobalSkillTriggered() {
        RemoveComponent(227);
    }

    /// <summary>
    /// Flag at slot 230 with the same setter steps as the other flags, falling back to the
    /// battleHILLAttackComponent instance when the pool is empty.
    /// </summary>
    public bool isBattleHILLAttack {
        get { return HasComponent(230); }
        set {
            if (value != isBattleHILLAttack) {
                var index = 230;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleHILLAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag at slot 231, separate from slot 230, so an entity can carry both the HILLAttack and
    /// HILLStunAttack flags at once.
    /// </summary>
    public bool isBattleHILLStunAttack {
        get { return HasComponent(231); }
        set {
            if (value != isBattleHILLStunAttack) {
                var index = 231;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleHILLStunAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 232 holds a splash radius.
    /// </summary>
    public Battle.HILLStunSplashAttackComponent battleHILLStunSplashAttack {
        get { return (Battle.HILLStunSplashAttackComponent)GetComponent(232); }
    }

    public bool hasBattleHILLStunSplashAttack {
        get { return HasComponent(232); }
    }

    /// <summary>
    /// Radius is a plain float, not an obscured type like the stat values above, so it is stored as
    /// passed.
    /// </summary>
    public void AddBattleHILLStunSplashAttack(float newRadius) {
        var index = 232;
        var component = (Battle.HILLStunSplashAttackComponent)CreateComponent(index, typeof(Battle.HILLStunSplashAttackComponent));
        component.Radius = newRadius;
        AddComponent(index, component);
    }
}
