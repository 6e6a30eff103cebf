/*
 * Gives BattleEntity typed accessors over its Entitas component slots, each addressed by a fixed
 * integer index such as 229 or 627. Data components share one pattern: a getter and a has-check
 * read the slot, Add and Replace fill an instance from CreateComponent and store it, and Remove
 * clears the slot. Flag components are bool properties whose setter adds or removes an instance
 * taken from the slot's pool or a fallback field. Listener components hold a List of callbacks,
 * and single-listener Add and Remove overloads edit that list in place and then store it again
 * through Replace.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class BattleEntity : IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {

    /// <summary>
    /// Uses ReplaceComponent, so it works whether or not slot 232 is filled: Entitas adds the
    /// component when the slot is empty and swaps it when filled, returning the previous instance
    /// to the slot's pool. Radius is stored as given, with no range check.
    /// </summary>
    public void ReplaceBattleHILLStunSplashAttack(float newRadius) {
        var index = 232;
        // CreateComponent may return a pooled instance that was used before, which is why the
        // field is written on every call instead of being assumed fresh.
        Battle.HILLStunSplashAttackComponent component = (Battle.HILLStunSplashAttackComponent)CreateComponent(index, typeof(Battle.HILLStunSplashAttackComponent));
        component.Radius = newRadius;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when removing from an empty slot, so callers that are unsure whether slot 232
    /// is filled must check first.
    /// </summary>
    public void RemoveBattleHILLStunSplashAttack() {
        RemoveComponent(232);
    }

    /// <summary>
    /// The whole value of this flag is whether slot 228 is occupied; no data is read or written
    /// through it.
    /// </summary>
    public bool isBattleHeal {
        get {
            return HasComponent(228);
        }
        set {
            // This equality guard turns repeated sets into no-ops. Without it, setting true twice
            // would make AddComponent throw on a filled slot, and setting false twice would make
            // RemoveComponent throw on an empty one.
            if (value != isBattleHeal) {
                var index = 228;
                if (value) {
                    Stack<IComponent> componentPool = GetComponentPool(index);
                    // Takes an instance from slot 228's pool when the pool has one, and otherwise
                    // uses battleHealComponent, so neither branch constructs a new object here.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleHealComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }



    /// <summary>
    /// GetComponent throws when slot 229 is empty, so read this only after hasBattleHelenaAttack
    /// returns true.
    /// </summary>
    public Battle.HelenaAttackComponent battleHelenaAttack { get { return (Battle.HelenaAttackComponent)GetComponent(229); } }
    public bool hasBattleHelenaAttack { get { return HasComponent(229); } }

    /// <summary>
    /// AddComponent throws if slot 229 is already filled, so use ReplaceBattleHelenaAttack when the
    /// component may already be present. Order is an ObscuredInt and is stored as passed.
    /// </summary>
    public void AddBattleHelenaAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newOrder) {
        var index = 229;
        Battle.HelenaAttackComponent component = (Battle.HelenaAttackComponent)CreateComponent(index, typeof(Battle.HelenaAttackComponent));
        component.Order = newOrder;
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills the component the same way as AddBattleHelenaAttack but stores it with
    /// ReplaceComponent. That call adds when the slot is empty, swaps when it is filled, and raises
    /// the replaced event that systems watching slot 229 react to.
    /// </summary>
    public void ReplaceBattleHelenaAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newOrder) {
        var index = 229;
        Battle.HelenaAttackComponent component = (Battle.HelenaAttackComponent)CreateComponent(index, typeof(Battle.HelenaAttackComponent));
        component.Order = newOrder;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleHelenaAttack() {
        RemoveComponent(229);
    }



    /// <summary>
    /// Slot 627 holds the callback list for the HelenaAttack event. The single-listener overloads
    /// below keep it up to date.
    /// </summary>
    public BattleHelenaAttackListenerComponent battleHelenaAttackListener { get { return (BattleHelenaAttackListenerComponent)GetComponent(627); } }
    public bool hasBattleHelenaAttackListener { get { return HasComponent(627); } }

    /// <summary>
    /// newValue is stored as the component's list. The single-listener overloads later mutate that
    /// same list object instead of building a new one.
    /// </summary>
    public void AddBattleHelenaAttackListener(List<IBattleHelenaAttackListener> newValue) {
        var index = 627;
        BattleHelenaAttackListenerComponent component = (BattleHelenaAttackListenerComponent)CreateComponent(index, typeof(BattleHelenaAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleHelenaAttackListener(List<IBattleHelenaAttackListener> newValue) {
        var index = 627;
        BattleHelenaAttackListenerComponent component = (BattleHelenaAttackListenerComponent)CreateComponent(index, typeof(BattleHelenaAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleHelenaAttackListener() {
        RemoveComponent(627);
    }

    /// <summary>
    /// The list is created only when slot 627 is empty. Trace: with no component, adding A builds
    /// [A] and the Replace call adds the component; adding B appends to that same list and gives
    /// [A, B]. Duplicates are not filtered, so adding A twice calls it twice.
    /// </summary>
    public void AddBattleHelenaAttackListener (IBattleHelenaAttackListener value) {
        var listeners = hasBattleHelenaAttackListener
            ? battleHelenaAttackListener.value
            : new List<IBattleHelenaAttackListener>();
        listeners.Add(value);
        // Replace is called even though the list object may be unchanged. It covers the empty-slot
        // case without a separate Add, and it raises the replaced event for every edit.
        ReplaceBattleHelenaAttackListener(listeners);
    }

    /// <summary>
    /// Reads battleHelenaAttackListener.value without a has-check, so calling this while slot 627
    /// is empty throws. List.Remove drops only the first matching entry and does nothing when value
    /// is absent, but the list is stored again in either case.
    /// </summary>
    public void RemoveBattleHelenaAttackListener (IBattleHelenaAttackListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleHelenaAttackListener.value;
        listeners.Remove(value);
        // Trace: from [A, B], removing A leaves [B] and replaces the component. Removing B leaves
        // [], and with the default true the whole slot 627 is removed. Passing false keeps the
        // component with an empty list, so a later add appends to the existing list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleHelenaAttackListener();
        } else {
            ReplaceBattleHelenaAttackListener(listeners);
        }
    }

    /// <summary>
    /// Slot 233 holds one ObscuredInt Value. Read it only when hasBattleIncidentSlimeSpawnerStep is
    /// true, because GetComponent throws on an empty slot.
    /// </summary>
    public Battle.IncidentSlimeSpawnerStep battleIncidentSlimeSpawnerStep { get { return (Battle.IncidentSlimeSpawnerStep)GetComponent(233); } }
    public bool hasBattleIncidentSlimeSpawnerStep { get { return HasComponent(233); } }

    /// <summary>
    /// Throws if slot 233 is already filled. Stepping an existing value forward has to go through
    /// ReplaceBattleIncidentSlimeSpawnerStep.
    /// </summary>
    public void AddBattleIncidentSlimeSpawnerStep(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 233;
        Battle.IncidentSlimeSpawnerStep component = (Battle.IncidentSlimeSpawnerStep)CreateComponent(index, typeof(Battle.IncidentSlimeSpawnerStep));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether the slot is empty or filled. Each call raises the replaced event, even when
    /// newValue equals the stored value.
    /// </summary>
    public void ReplaceBattleIncidentSlimeSpawnerStep(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 233;
        Battle.IncidentSlimeSpawnerStep component = (Battle.IncidentSlimeSpawnerStep)CreateComponent(index, typeof(Battle.IncidentSlimeSpawnerStep));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleIncidentSlimeSpawnerStep() {
        RemoveComponent(233);
    }


    /// <summary>
    /// Flag on slot 234 with the same guard-then-add-or-remove logic as isBattleHeal, using
    /// battleListenerUIComponent as the fallback instance when the pool is empty.
    /// </summary>
    public bool isBattleListenerUI {
        get {
            return HasComponent(234);
        }
        set {
            if (value != isBattleListenerUI) {
                var index = 234;
                if (value) {
                    Stack<IComponent> componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleListenerUIComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }



    /// <summary>
    /// Slot 628 holds the listener list for the logger's any-data event. Unlike the per-entity
    /// listeners, it is keyed only by this entity's slot, with no owner check in this code.
    /// </summary>
    public BattleLoggerAnyDataListenerComponent battleLoggerAnyDataListener { get { return (BattleLoggerAnyDataListenerComponent)GetComponent(628); } }
    public bool hasBattleLoggerAnyDataListener { get { return HasComponent(628); } }

    public void AddBattleLoggerAnyDataListener(List<IBattleLoggerAnyDataListener> newValue) {
        var index = 628;
        BattleLoggerAnyDataListenerComponent component = (BattleLoggerAnyDataListenerComponent)CreateComponent(index, typeof(BattleLoggerAnyDataListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleLoggerAnyDataListener(List<IBattleLoggerAnyDataListener> newValue) {
        var index = 628;
        BattleLoggerAnyDataListenerComponent component = (BattleLoggerAnyDataListenerComponent)CreateComponent(index, typeof(BattleLoggerAnyDataListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerAnyDataListener() {
        RemoveComponent(628);
    }

    /// <summary>
    /// Appends to the existing list when slot 628 is filled, or to a new list otherwise. The
    /// component is then stored again so the change is raised.
    /// </summary>
    public void AddBattleLoggerAnyDataListener (IBattleLoggerAnyDataListener value) {
        var listeners = hasBattleLoggerAnyDataListener
            ? battleLoggerAnyDataListener.value
            : new List<IBattleLoggerAnyDataListener>();
        listeners.Add(value);
        ReplaceBattleLoggerAnyDataListener(listeners);
    }

    /// <summary>
    /// Throws when slot 628 is empty, because the list is read directly. The slot is cleared only
    /// when the last listener is gone and removeComponentWhenEmpty is left true.
    /// </summary>
    public void RemoveBattleLoggerAnyDataListener (IBattleLoggerAnyDataListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleLoggerAnyDataListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleLoggerAnyDataListener();
        } else {
            ReplaceBattleLoggerAnyDataListener(listeners);
        }
    }

    /// <summary>
    /// Slot 235 holds one damage record. A second AddBattleLoggerDamage on the same entity throws,
    /// so repeated hits need Replace or a separate entity.
    /// </summary>
    public Battle.Logger.DamageComponent battleLoggerDamage { get { return (Battle.Logger.DamageComponent)GetComponent(235); } }
    public bool hasBattleLoggerDamage { get { return HasComponent(235); } }

    /// <summary>
    /// Damage, RemainTargetHP and RemainTargetShield are long, so values beyond int range are kept.
    /// Now is supplied by the caller instead of being read from the clock here, so the record
    /// carries the caller's timestamp.
    /// </summary>
    public void AddBattleLoggerDamage(long newDamage, long newRemainTargetHP, long newRemainTargetShield, bool newIsCritical, bool newDamageByCurse, GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 235;
        Battle.Logger.DamageComponent component = (Battle.Logger.DamageComponent)CreateComponent(index, typeof(Battle.Logger.DamageComponent));
        component.Damage = newDamage;
        component.RemainTargetHP = newRemainTargetHP;
        component.RemainTargetShield = newRemainTargetShield;
        component.IsCritical = newIsCritical;
        component.DamageByCurse = newDamageByCurse;
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all nine fields in one call. No overload updates a single field, so a caller
    /// changing only Damage must pass the other eight values again.
    /// </summary>
    public void ReplaceBattleLoggerDamage(long newDamage, long newRemainTargetHP, long newRemainTargetShield, bool newIsCritical, bool newDamageByCurse, GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 235;
        Battle.Logger.DamageComponent component = (Battle.Logger.DamageComponent)CreateComponent(index, typeof(Battle.Logger.DamageComponent));
        component.Damage = newDamage;
        component.RemainTargetHP = newRemainTargetHP;
        component.RemainTargetShield = newRemainTargetShield;
        component.IsCritical = newIsCritical;
        component.DamageByCurse = newDamageByCurse;
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerDamage() {
        RemoveComponent(235);
    }

    /// <summary>
    /// Slot 236 holds one int Level.
    /// </summary>
    public Battle.Logger.DataComponent battleLoggerData { get { return (Battle.Logger.DataComponent)GetComponent(236); } }
    public bool hasBattleLoggerData { get { return HasComponent(236); } }

    public void AddBattleLoggerData(int newLevel) {
        var index = 236;
        Battle.Logger.DataComponent component = (Battle.Logger.DataComponent)CreateComponent(index, typeof(Battle.Logger.DataComponent));
        component.Level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace stores the new Level whether or not slot 236 was filled, and raises the replaced
    /// event when it was.
    /// </summary>
    public void ReplaceBattleLoggerData(int newLevel) {
        var index = 236;
        Battle.Logger.DataComponent component = (Battle.Logger.DataComponent)CreateComponent(index, typeof(Battle.Logger.DataComponent));
        component.Level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerData() {
        RemoveComponent(236);
    }

    /// <summary>
    /// Slot 237 holds the same four fields as the Dodge, Miss and Protect records: attacker,
    /// target, attacker team and time.
    /// </summary>
    public Battle.Logger.DataInstComponent battleLoggerDataInst { get { return (Battle.Logger.DataInstComponent)GetComponent(237); } }
    public bool hasBattleLoggerDataInst { get { return HasComponent(237); } }

    /// <summary>
    /// The four fields are copied one by one. The two Unit parameters share a type, so swapping
    /// attacker and target still compiles, and only the argument order keeps them apart.
    /// </summary>
    public void AddBattleLoggerDataInst(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 237;
        Battle.Logger.DataInstComponent component = (Battle.Logger.DataInstComponent)CreateComponent(index, typeof(Battle.Logger.DataInstComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        AddComponent(index, component);
    }

    public void ReplaceBattleLoggerDataInst(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 237;
        Battle.Logger.DataInstComponent component = (Battle.Logger.DataInstComponent)CreateComponent(index, typeof(Battle.Logger.DataInstComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerDataInst() {
        RemoveComponent(237);
    }

    /// <summary>
    /// Dodge uses its own slot, 238, separate from Miss and Protect, so one entity can carry all
    /// three records at once.
    /// </summary>
    public Battle.Logger.DodgeComponent battleLoggerDodge { get { return (Battle.Logger.DodgeComponent)GetComponent(238); } }
    public bool hasBattleLoggerDodge { get { return HasComponent(238); } }

    public void AddBattleLoggerDodge(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 238;
        Battle.Logger.DodgeComponent component = (Battle.Logger.DodgeComponent)CreateComponent(index, typeof(Battle.Logger.DodgeComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all four Dodge fields together. The previous instance goes back to the pool for
    /// slot 238.
    /// </summary>
    public void ReplaceBattleLoggerDodge(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 238;
        Battle.Logger.DodgeComponent component = (Battle.Logger.DodgeComponent)CreateComponent(index, typeof(Battle.Logger.DodgeComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerDodge() {
        RemoveComponent(238);
    }

    /// <summary>
    /// Miss is kept in slot 239 with the same field layout as Dodge.
    /// </summary>
    public Battle.Logger.MissComponent battleLoggerMiss { get { return (Battle.Logger.MissComponent)GetComponent(239); } }
    public bool hasBattleLoggerMiss { get { return HasComponent(239); } }

    /// <summary>
    /// Throws if slot 239 is already filled, so use ReplaceBattleLoggerMiss for a second miss on
    /// the same entity.
    /// </summary>
    public void AddBattleLoggerMiss(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 239;
        Battle.Logger.MissComponent component = (Battle.Logger.MissComponent)CreateComponent(index, typeof(Battle.Logger.MissComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        AddComponent(index, component);
    }

    public void ReplaceBattleLoggerMiss(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 239;
        Battle.Logger.MissComponent component = (Battle.Logger.MissComponent)CreateComponent(index, typeof(Battle.Logger.MissComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerMiss() {
        RemoveComponent(239);
    }

    /// <summary>
    /// Slot 240 holds a snapshot of one unit type's stats together with a Count.
    /// </summary>
    public Battle.Logger.MonsterStatComponent battleLoggerMonsterStat { get { return (Battle.Logger.MonsterStatComponent)GetComponent(240); } }
    public bool hasBattleLoggerMonsterStat { get { return HasComponent(240); } }

    /// <summary>
    /// Values are copied in parameter order: ints for Count, Level, AD, AP, ADDef, APDef and HP,
    /// then floats for CriRate, CriDmg, MoveSpeed and AtkDelay. Adjacent parameters share a type,
    /// so swapping newAD and newAP, or newCriRate and newCriDmg, compiles and silently stores the
    /// wrong values.
    /// </summary>
    public void AddBattleLoggerMonsterStat(string newUnitID, int newCount, int newLevel, int newAD, int newAP, int newADDef, int newAPDef, int newHP, float newCriRate, float newCriDmg, float newMoveSpeed, float newAtkDelay) {
        var index = 240;
        Battle.Logger.MonsterStatComponent component = (Battle.Logger.MonsterStatComponent)CreateComponent(index, typeof(Battle.Logger.MonsterStatComponent));
        component.UnitID = newUnitID;
        component.Count = newCount;
        component.Level = newLevel;
        component.AD = newAD;
        component.AP = newAP;
        component.ADDef = newADDef;
        component.APDef = newAPDef;
        component.HP = newHP;
        component.CriRate = newCriRate;
        component.CriDmg = newCriDmg;
        component.MoveSpeed = newMoveSpeed;
        component.AtkDelay = newAtkDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same twelve assignments as the Add form, stored through ReplaceComponent so it works whether
    /// or not slot 240 is filled.
    /// </summary>
    public void ReplaceBattleLoggerMonsterStat(string newUnitID, int newCount, int newLevel, int newAD, int newAP, int newADDef, int newAPDef, int newHP, float newCriRate, float newCriDmg, float newMoveSpeed, float newAtkDelay) {
        var index = 240;
        Battle.Logger.MonsterStatComponent component = (Battle.Logger.MonsterStatComponent)CreateComponent(index, typeof(Battle.Logger.MonsterStatComponent));
        component.UnitID = newUnitID;
        component.Count = newCount;
        component.Level = newLevel;
        component.AD = newAD;
        component.AP = newAP;
        component.ADDef = newADDef;
        component.APDef = newAPDef;
        component.HP = newHP;
        component.CriRate = newCriRate;
        component.CriDmg = newCriDmg;
        component.MoveSpeed = newMoveSpeed;
        component.AtkDelay = newAtkDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerMonsterStat() {
        RemoveComponent(240);
    }

    /// <summary>
    /// Protect sits in slot 241 and uses the same four-field layout as Dodge and Miss.
    /// </summary>
    public Battle.Logger.ProtectComponent battleLoggerProtect { get { return (Battle.Logger.ProtectComponent)GetComponent(241); } }
    public bool hasBattleLoggerProtect { get { return HasComponent(241); } }

    public void AddBattleLoggerProtect(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 241;
        Battle.Logger.ProtectComponent component = (Battle.Logger.ProtectComponent)CreateComponent(index, typeof(Battle.Logger.ProtectComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all four Protect fields. Callers must pass the time themselves, because Now is
    /// not filled in here.
    /// </summary>
    public void ReplaceBattleLoggerProtect(GameData.JsonObject.Unit newAttackerUnit, GameData.JsonObject.Unit newTargetUnit, GameEnums.TeamType newAttackerTeam, System.DateTime newNow) {
        var index = 241;
        Battle.Logger.ProtectComponent component = (Battle.Logger.ProtectComponent)CreateComponent(index, typeof(Battle.Logger.ProtectComponent));
        component.AttackerUnit = newAttackerUnit;
        component.TargetUnit = newTargetUnit;
        component.AttackerTeam = newAttackerTeam;
        component.Now = newNow;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLoggerProtect() {
        RemoveComponent(241);
    }

    /// <summary>
    /// Slot 242 holds a Battle.LogicService as its instance field. GetComponent throws if the slot
    /// is empty.
    /// </summary>
    public Battle.LogicServiceComponent battleLogicService { get { return (Battle.LogicServiceComponent)GetComponent(242); } }
    public bool hasBattleLogicService { get { return HasComponent(242); } }

    /// <summary>
    /// Throws if slot 242 is already filled. ReplaceBattleLogicService swaps the held instance
    /// without removing the slot first.
    /// </summary>
    public void AddBattleLogicService(Battle.LogicService newInstance) {
        var index = 242;
        Battle.LogicServiceComponent component = (Battle.LogicServiceComponent)CreateComponent(index, typeof(Battle.LogicServiceComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceBattleLogicService(Battle.LogicService newInstance) {
        var index = 242;
        Battle.LogicServiceComponent component = (Battle.LogicServiceComponent)CreateComponent(index, typeof(Battle.LogicServiceComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleLogicService() {
        RemoveComponent(242);
    }


    /// <summary>
    /// Flag on slot 243 that uses battleMainAttackComponent as the fallback instance. Because of
    /// the guard, setting the current value again does nothing.
    /// </summary>
    public bool isBattleMainAttack {
        get {
            return HasComponent(243);
        }
        set {
            if (value != isBattleMainAttack) {
                var index = 243;
                if (value) {
                    Stack<IComponent> componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleMainAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }



    /// <summary>
    /// Flag on slot 244 with the same pool-or-fallback add and guarded remove, using
    /// battleMeleeAttackComponent.
    /// </summary>
    public bool isBattleMeleeAttack {
        get {
            return HasComponent(244);
        }
        set {
            if (value != isBattleMeleeAttack) {
                var index = 244;
                if (value) {
                    Stack<IComponent> componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleMeleeAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }



    /// <summary>
    /// Slot 629 holds the listener list for the MeleeAttack event, which is separate from the
    /// isBattleMeleeAttack flag in slot 244.
    /// </summary>
    public BattleMeleeAttackListenerComponent battleMeleeAttackListener { get { return (BattleMeleeAttackListenerComponent)GetComponent(629); } }
    public bool hasBattleMeleeAttackListener { get { return HasComponent(629); } }

    public void AddBattleMeleeAttackListener(List<IBattleMeleeAttackListener> newValue) {
        var index = 629;
        BattleMeleeAttackListenerComponent component = (BattleMeleeAttackListenerComponent)CreateComponent(index, typeof(BattleMeleeAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleMeleeAttackListener(List<IBattleMeleeAttackListener> newValue) {
        var index = 629;
        BattleMeleeAttackListenerComponent component = (BattleMeleeAttackListenerComponent)CreateComponent(index, typeof(BattleMeleeAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleMeleeAttackListener() {
        RemoveComponent(629);
    }

    /// <summary>
    /// Same in-place append as the other listener overloads. Registering one listener twice puts it
    /// in the list twice.
    /// </summary>
    public void AddBattleMeleeAttackListener (IBattleMeleeAttackListener value) {
        var listeners = hasBattleMeleeAttackListener
            ? battleMeleeAttackListener.value
            : new List<IBattleMeleeAttackListener>();
        listeners.Add(value);
        ReplaceBattleMeleeAttackListener(listeners);
    }

    /// <summary>
    /// Throws if slot 629 is empty. Removing a listener that is not in the list still re-stores the
    /// list and raises the replaced event.
    /// </summary>
    public void RemoveBattleMeleeAttackListener (IBattleMeleeAttackListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleMeleeAttackListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleMeleeAttackListener();
        } else {
            ReplaceBattleMeleeAttackListener(listeners);
        }
    }


    /// <summary>
    /// Flag on slot 245 that uses battleMeleeUnitComponent as the fallback instance. False removes
    /// the component and true adds it, each only when the state actually changes.
    /// </summary>
    public bool isBattleMeleeUnit {
        get {
            return HasComponent(245);
        }
        set {
            if (value != isBattleMeleeUnit) {
                var index = 245;
                if (value) {
                    Stack<IComponent> componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleMeleeUnitComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }



    /// <summary>
    /// Slot 246 holds three ObscuredBool outcomes: IsCritical, IsHitShield and IsSkill.
    /// </summary>
    public Battle.MissileResultComponent battleMissileResult { get { return (Battle.MissileResultComponent)GetComponent(246); } }
    public bool hasBattleMissileResult { get { return HasComponent(246); } }

    /// <summary>
    /// The three flags share a type, so argument order alone decides which outcome each value lands
    /// in.
    /// </summary>
    public void AddBattleMissileResult(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsCritical, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsHitShield, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsSkill) {
        var index = 246;
        Battle.MissileResultComponent component = (Battle.MissileResultComponent)CreateComponent(index, typeof(Battle.MissileResultComponent));
        component.IsCritical = newIsCritical;
        component.IsHitShield = newIsHitShield;
        component.IsSkill = newIsSkill;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three outcome flags at once, adding the component if slot 246 is empty.
    /// </summary>
    public void ReplaceBattleMissileResult(CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsCritical, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsHitShield, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsSkill) {
        var index = 246;
        Battle.MissileResultComponent component = (Battle.MissileResultComponent)CreateComponent(index, typeof(Battle.MissileResultComponent));
        component.IsCritical = newIsCritical;
        component.IsHitShield = newIsHitShield;
        component.IsSkill = newIsSkill;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleMissileResult() {
        RemoveComponent(246);
    }



    /// <summary>
    /// Slot 630 holds the listener list for the MissileResult event. It is separate from the result
    /// data in slot 246.
    /// </summary>
    public BattleMissileResultListenerComponent battleMissileResultListener { get { return (BattleMissileResultListenerComponent)GetComponent(630); } }
    public bool hasBattleMissileResultListener { get { return HasComponent(630); } }

    public void AddBattleMissileResultListener(List<IBattleMissileResultListener> newValue) {
        var index = 630;
        BattleMissileResultListenerComponent component = (BattleMissileResultListenerComponent)CreateComponent(index, typeof(BattleMissileResultListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleMissileResultListener(List<IBattleMissileResultListener> newValue) {
        var index = 630;
        BattleMissileResultListenerComponent component = (BattleMissileResultListenerComponent)CreateComponent(index, typeof(BattleMissileResultListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleMissileResultListener() {
        RemoveComponent(630);
    }

    /// <summary>
    /// Creates a list only when slot 630 is empty. Otherwise it appends to the stored list and
    /// stores it again.
    /// </summary>
    public void AddBattleMissileResultListener (IBattleMissileResultListener value) {
        var listeners = hasBattleMissileResultListener
            ? battleMissileResultListener.value
            : new List<IBattleMissileResultListener>();
        listeners.Add(value);
        ReplaceBattleMissileResultListener(listeners);
    }

    /// <summary>
    /// Reads the list without a has-check, so this throws when slot 630 is empty. With the default
    /// flag, the last removal clears the slot.
    /// </summary>
    public void RemoveBattleMissileResultListener (IBattleMissileResultListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleMissileResultListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleMissileResultListener();
        } else {
            ReplaceBattleMissileResultListener(listeners);
        }
    }

    /// <summary>
    /// Slot 631 holds a string Value. GetComponent throws when the slot is empty.
    /// </summary>
    public BattleNameComponent battleName { get { return (BattleNameComponent)GetComponent(631); } }
    public bool hasBattleName { get { return HasComponent(631); } }

    /// <summary>
    /// Throws if the entity already has a name in slot 631. ReplaceBattleName renames it in place.
    /// </summary>
    public void AddBattleName(string newValue) {
        var index = 631;
        BattleNameComponent component = (BattleNameComponent)CreateComponent(index, typeof(BattleNameComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleName(string newValue) {
        var index = 631;
        BattleNameComponent component = (BattleNameComponent)CreateComponent(index, typeof(BattleNameComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleName() {
        RemoveComponent(631);
    }

    /// <summary>
    /// Slot 247 holds one bool, ShowHitEffect.
    /// </summary>
    public Battle.NoDamageAttackComponent battleNoDamageAttack { get { return (Battle.NoDamageAttackComponent)GetComponent(247); } }
    public bool hasBattleNoDamageAttack { get { return HasComponent(247); } }

    /// <summary>
    /// Throws if slot 247 is already filled, so use ReplaceBattleNoDamageAttack to change
    /// ShowHitEffect on an existing component.
    /// </summary>
    public void AddBattleNoDamageAttack(bool newShowHitEffect) {
        var index = 247;
        Battle.NoDamageAttackComponent component = (Battle.NoDamageAttackComponent)CreateComponent(index, typeof(Battle.NoDamageAttackComponent));
        component.ShowHitEffect = newShowHitEffect;
        AddComponent(index, component);
    }

    public void ReplaceBattleNoDamageAttack(bool newShowHitEffect) {
        var index = 247;
        Battle.NoDamageAttackComponent component = (Battle.NoDamageAttackComponent)CreateComponent(index, typeof(Battle.NoDamageAttackComponent));
        component.ShowHitEffect = newShowHitEffect;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleNoDamageAttack() {
        RemoveComponent(247);
    }

    /// <summary>
    /// Slot 248 holds one GameEnums.EffectTarget Value. Read it only after
    /// hasBattleNonTargetAttackEffectType returns true.
    /// </summary>
    public Battle.NonTargetAttackEffectTypeComponent battleNonTargetAttackEffectType { get { return (Battle.NonTargetAttackEffectTypeComponent)GetComponent(248); } }
    public bool hasBattleNonTargetAttackEffectType { get { return HasComponent(248); } }

    /// <summary>
    /// Throws if slot 248 is already filled. The new component is taken from the slot's pool when
    /// one is available, and Value is always overwritten before the component is stored.
    /// </summary>
    public void AddBattleNonTargetAttackEffectType(GameEnums.EffectTarget newValue) {
        var index = 248;
        Battle.NonTargetAttackEffectTypeComponent component = (Battle.NonTargetAttackEffectTypeComponent)CreateComponent(index, typeof(Battle.NonTargetAttackEffectTypeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

}
