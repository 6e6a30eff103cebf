public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {

    // Battle.Proxy.CurseCastUnitData
    public void AddBattleProxyCurseCastUnitData(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate) {
        // Index 266 is this component's slot on the entity. Add, Replace and
        // RemoveBattleProxyCurseCastUnitData all use it, so changing it in one place but not the
        // others would make them act on different slots.
        var index = 266;
        // CreateComponent returns a pooled instance of this type when one is free, or a new one
        // otherwise. That is why all four fields are assigned below instead of relying on defaults
        // that an earlier use may have left behind.
        var component = (Battle.Proxy.CurseCastUnitDataComponent)CreateComponent(index, typeof(Battle.Proxy.CurseCastUnitDataComponent));
        // The four values go into ObscuredFloat fields exactly as passed. Nothing here checks
        // their range, so a zero or negative rate is stored as given.
        component.FinalAD = newFinalAD;
        component.FinalAP = newFinalAP;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        // Entitas expects an empty slot here and throws if the entity already holds a component at
        // this index. Code that may run twice on the same entity should call the Replace variant
        // instead.
        AddComponent(index, component);
    }

    /// <summary>
    /// This differs from the Add variant only in its last call. ReplaceComponent works whether or
    /// not the slot is filled, and Entitas returns any earlier instance to the pool, so callers do
    /// not need to check first.
    /// </summary>
    public void ReplaceBattleProxyCurseCastUnitData(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate) {
        var index = 266;
        // A new or pooled component is filled even when one is already attached. The old instance
        // is swapped out, not edited in place, so a reference kept to it no longer shows the
        // entity's current values.
        var component = (Battle.Proxy.CurseCastUnitDataComponent)CreateComponent(index, typeof(Battle.Proxy.CurseCastUnitDataComponent));
        component.FinalAD = newFinalAD;
        component.FinalAP = newFinalAP;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyCurseCastUnitData() {
        // In Entitas, removing a component the entity does not have throws. Callers must know the
        // component is present before calling this.
        RemoveComponent(266);
    }

    // Battle.Proxy.DamageByCurse
    public bool isBattleProxyDamageByCurse {
        // A flag component carries no data, so presence at slot 267 is its whole meaning. The
        // getter only asks whether that slot is filled.
        get { return HasComponent(267); }
        set {
            // The comparison with the current state makes repeated assignments harmless. Setting
            // true twice does not call AddComponent again, and setting false on an entity without
            // the flag does not call RemoveComponent.
            if (value != isBattleProxyDamageByCurse) {
                var index = 267;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is popped when the pool for 267 holds one. When it is
                    // empty, battleProxyDamageByCurseComponent is used instead.
                    var component = componentPool.Count > 0
                            ? (Entitas.IComponent)componentPool.Pop()
                            : battleProxyDamageByCurseComponent;

                    AddComponent(index, component);
                } else {
                    // In Entitas, the removed instance goes back to the pool for this index, which
                    // is the same pool the true branch pops from.
                    RemoveComponent(index);
                }
            }
        }
    }

    // Battle.Proxy.Damage
    public Battle.Proxy.DamageComponent battleProxyDamage { get { return (Battle.Proxy.DamageComponent)GetComponent(268); } }

    /// <summary>
    /// Check this before reading battleProxyDamage. That getter casts whatever GetComponent returns
    /// at 268, and Entitas throws when the slot is empty.
    /// </summary>
    public bool hasBattleProxyDamage { get { return HasComponent(268); } }

    /// <summary>
    /// This packs one damage record: attack damage and ability power as ObscuredLong, the
    /// attacker's team and unit id, the target as an int entity id, and a critical flag. The target
    /// is stored as an id, not as an entity reference.
    /// </summary>
    public void AddBattleProxyDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAttackDamage, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAbilityPower, GameEnums.TeamType newAttackerUnitTeam, string newAttackerUnitID, int newTargetEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsCritical) {
        var index = 268;
        var component = (Battle.Proxy.DamageComponent)CreateComponent(index, typeof(Battle.Proxy.DamageComponent));
        // Attack damage and ability power are kept as two separate fields. Nothing here adds them
        // together or drops one that is zero.
        component.AttackDamage = newAttackDamage;
        component.AbilityPower = newAbilityPower;
        component.AttackerUnitTeam = newAttackerUnitTeam;
        // The attacker id string is stored as passed. A null or empty id is not rejected here.
        component.AttackerUnitID = newAttackerUnitID;
        component.TargetEID = newTargetEID;
        component.IsCritical = newIsCritical;
        // A second AddBattleProxyDamage on the same entity before RemoveBattleProxyDamage would
        // hit the already filled slot 268.
        AddComponent(index, component);
    }

    /// <summary>
    /// This overwrites a damage record already on the entity, or adds one if there is none. The
    /// whole component is swapped, not merged, so every field must be passed again even if only
    /// TargetEID changes.
    /// </summary>
    public void ReplaceBattleProxyDamage(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAttackDamage, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newAbilityPower, GameEnums.TeamType newAttackerUnitTeam, string newAttackerUnitID, int newTargetEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool newIsCritical) {
        var index = 268;
        var component = (Battle.Proxy.DamageComponent)CreateComponent(index, typeof(Battle.Proxy.DamageComponent));
        component.AttackDamage = newAttackDamage;
        component.AbilityPower = newAbilityPower;
        component.AttackerUnitTeam = newAttackerUnitTeam;
        component.AttackerUnitID = newAttackerUnitID;
        component.TargetEID = newTargetEID;
        component.IsCritical = newIsCritical;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyDamage() {
        // This frees slot 268 so that AddBattleProxyDamage can be used on this entity again.
        RemoveComponent(268);
    }

    // Battle.Proxy.DamageIncidentGroupIndex
    public Battle.Proxy.DamageIncidentGroupIndexComponent battleProxyDamageIncidentGroupIndex { get { return (Battle.Proxy.DamageIncidentGroupIndexComponent)GetComponent(269); } }

    /// <summary>
    /// This guards the battleProxyDamageIncidentGroupIndex getter, which casts the result of
    /// GetComponent at 269 and fails when the slot is empty.
    /// </summary>
    public bool hasBattleProxyDamageIncidentGroupIndex { get { return HasComponent(269); } }

    /// <summary>
    /// Stores a single ObscuredInt exactly as given. No bounds check is made against any list it
    /// may index.
    /// </summary>
    public void AddBattleProxyDamageIncidentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 269;
        var component = (Battle.Proxy.DamageIncidentGroupIndexComponent)CreateComponent(index, typeof(Battle.Proxy.DamageIncidentGroupIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// This replaces whatever index is stored at 269, or adds it if none is present. The previous
    /// component is returned to the pool by Entitas.
    /// </summary>
    public void ReplaceBattleProxyDamageIncidentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 269;
        var component = (Battle.Proxy.DamageIncidentGroupIndexComponent)CreateComponent(index, typeof(Battle.Proxy.DamageIncidentGroupIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyDamageIncidentGroupIndex() {
        RemoveComponent(269);
    }

    // Battle.Proxy.Dispel
    public Battle.Proxy.DispelComponent battleProxyDispel { get { return (Battle.Proxy.DispelComponent)GetComponent(270); } }

    public bool hasBattleProxyDispel { get { return HasComponent(270); } }

    /// <summary>
    /// The dispel target is kept only as an int entity id. Nothing here checks that such an entity
    /// exists.
    /// </summary>
    public void AddBattleProxyDispel(int newTargetEid) {
        var index = 270;
        var component = (Battle.Proxy.DispelComponent)CreateComponent(index, typeof(Battle.Proxy.DispelComponent));
        component.TargetEid = newTargetEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component carries the new target id. Any earlier target at 270 is dropped, not kept
    /// alongside it.
    /// </summary>
    public void ReplaceBattleProxyDispel(int newTargetEid) {
        var index = 270;
        var component = (Battle.Proxy.DispelComponent)CreateComponent(index, typeof(Battle.Proxy.DispelComponent));
        component.TargetEid = newTargetEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyDispel() {
        RemoveComponent(270);
    }

    // Battle.Proxy.Drop
    public Battle.Proxy.DropComponent battleProxyDrop { get { return (Battle.Proxy.DropComponent)GetComponent(271); } }

    public bool hasBattleProxyDrop { get { return HasComponent(271); } }

    /// <summary>
    /// This stores one drop record: its type, an ObscuredInt value and wave, a position, a start
    /// height and whether it came from a boss.
    /// </summary>
    public void AddBattleProxyDrop(GameEnums.BattleDrop newType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, System.Numerics.Vector2 newPosition, float newStartHeight, bool newIsFromBoss) {
        var index = 271;
        var component = (Battle.Proxy.DropComponent)CreateComponent(index, typeof(Battle.Proxy.DropComponent));
        component.Type = newType;
        component.Value = newValue;
        component.Wave = newWave;
        // Vector2 is a struct, so the component holds its own copy of the position. Later changes
        // to the caller's variable do not reach it.
        component.Position = newPosition;
        // StartHeight and IsFromBoss are plain float and bool, unlike Value and Wave, which are
        // ObscuredInt.
        component.StartHeight = newStartHeight;
        component.IsFromBoss = newIsFromBoss;
        AddComponent(index, component);
    }

    /// <summary>
    /// This overwrites the drop record at 271 as a whole. Values not passed again are not carried
    /// over from the previous component.
    /// </summary>
    public void ReplaceBattleProxyDrop(GameEnums.BattleDrop newType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, System.Numerics.Vector2 newPosition, float newStartHeight, bool newIsFromBoss) {
        var index = 271;
        var component = (Battle.Proxy.DropComponent)CreateComponent(index, typeof(Battle.Proxy.DropComponent));
        component.Type = newType;
        component.Value = newValue;
        component.Wave = newWave;
        component.Position = newPosition;
        component.StartHeight = newStartHeight;
        component.IsFromBoss = newIsFromBoss;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyDrop() {
        RemoveComponent(271);
    }

    // Battle.Proxy.GrabberMissileEid
    public Battle.Proxy.GrabberMissileEidComponent battleProxyGrabberMissileEid { get { return (Battle.Proxy.GrabberMissileEidComponent)GetComponent(272); } }

    public bool hasBattleProxyGrabberMissileEid { get { return HasComponent(272); } }

    /// <summary>
    /// The missile is referenced by its int entity id, so the component stays valid even if that
    /// entity is later destroyed. Whoever reads it must handle an id that no longer resolves.
    /// </summary>
    public void AddBattleProxyGrabberMissileEid(int newValue) {
        var index = 272;
        var component = (Battle.Proxy.GrabberMissileEidComponent)CreateComponent(index, typeof(Battle.Proxy.GrabberMissileEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyGrabberMissileEid(int newValue) {
        var index = 272;
        var component = (Battle.Proxy.GrabberMissileEidComponent)CreateComponent(index, typeof(Battle.Proxy.GrabberMissileEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyGrabberMissileEid() {
        RemoveComponent(272);
    }

    // Battle.Proxy.HILLStunOwnerEid
    public Battle.Proxy.HILLStunOwnerEidComponent battleProxyHILLStunOwnerEid { get { return (Battle.Proxy.HILLStunOwnerEidComponent)GetComponent(274); } }

    /// <summary>
    /// HILLStunOwnerEid uses slot 274 and appears before Heal at 273. The slot number, not the
    /// order in the file, decides which component each method touches.
    /// </summary>
    public bool hasBattleProxyHILLStunOwnerEid { get { return HasComponent(274); } }

    public void AddBattleProxyHILLStunOwnerEid(int newValue) {
        var index = 274;
        var component = (Battle.Proxy.HILLStunOwnerEidComponent)CreateComponent(index, typeof(Battle.Proxy.HILLStunOwnerEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyHILLStunOwnerEid(int newValue) {
        var index = 274;
        var component = (Battle.Proxy.HILLStunOwnerEidComponent)CreateComponent(index, typeof(Battle.Proxy.HILLStunOwnerEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyHILLStunOwnerEid() {
        RemoveComponent(274);
    }

    // Battle.Proxy.Heal
    public Battle.Proxy.HealComponent battleProxyHeal { get { return (Battle.Proxy.HealComponent)GetComponent(273); } }

    public bool hasBattleProxyHeal { get { return HasComponent(273); } }

    /// <summary>
    /// A heal record holds an ObscuredLong amount, the target entity id and the healer's unit id
    /// string. A zero or negative amount is not rejected.
    /// </summary>
    public void AddBattleProxyHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newHeal, int newTargetEID, string newHealerUnitID) {
        var index = 273;
        var component = (Battle.Proxy.HealComponent)CreateComponent(index, typeof(Battle.Proxy.HealComponent));
        component.Heal = newHeal;
        component.TargetEID = newTargetEID;
        component.HealerUnitID = newHealerUnitID;
        AddComponent(index, component);
    }

    /// <summary>
    /// This overwrites the heal record at 273. The target and healer id from any earlier record are
    /// discarded with it.
    /// </summary>
    public void ReplaceBattleProxyHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newHeal, int newTargetEID, string newHealerUnitID) {
        var index = 273;
        var component = (Battle.Proxy.HealComponent)CreateComponent(index, typeof(Battle.Proxy.HealComponent));
        component.Heal = newHeal;
        component.TargetEID = newTargetEID;
        component.HealerUnitID = newHealerUnitID;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyHeal() {
        RemoveComponent(273);
    }

    // Battle.Proxy.JoinUnit
    public Battle.Proxy.JoinUnitComponent battleProxyJoinUnit { get { return (Battle.Proxy.JoinUnitComponent)GetComponent(275); } }

    public bool hasBattleProxyJoinUnit { get { return HasComponent(275); } }

    /// <summary>
    /// Holds the world unit's entity id, the slot index to join and the team. SlotIdx is not
    /// checked against any slot count here.
    /// </summary>
    public void AddBattleProxyJoinUnit(int newWorldUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newSlotIdx, GameEnums.TeamType newTeam) {
        var index = 275;
        var component = (Battle.Proxy.JoinUnitComponent)CreateComponent(index, typeof(Battle.Proxy.JoinUnitComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.Team = newTeam;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyJoinUnit(int newWorldUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newSlotIdx, GameEnums.TeamType newTeam) {
        var index = 275;
        var component = (Battle.Proxy.JoinUnitComponent)CreateComponent(index, typeof(Battle.Proxy.JoinUnitComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyJoinUnit() {
        RemoveComponent(275);
    }

    // Battle.Proxy.Push
    public Battle.Proxy.PushComponent battleProxyPush { get { return (Battle.Proxy.PushComponent)GetComponent(276); } }

    public bool hasBattleProxyPush { get { return HasComponent(276); } }

    /// <summary>
    /// Push stores time and speed separately. For example, time 0.5 and speed 4 are stored as those
    /// two numbers, and no distance is derived here.
    /// </summary>
    public void AddBattleProxyPush(int newUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSpeed) {
        var index = 276;
        var component = (Battle.Proxy.PushComponent)CreateComponent(index, typeof(Battle.Proxy.PushComponent));
        component.UnitEid = newUnitEid;
        component.Time = newTime;
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// This overwrites the push at 276 as a whole. A second push replaces the first rather than
    /// adding to it.
    /// </summary>
    public void ReplaceBattleProxyPush(int newUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSpeed) {
        var index = 276;
        var component = (Battle.Proxy.PushComponent)CreateComponent(index, typeof(Battle.Proxy.PushComponent));
        component.UnitEid = newUnitEid;
        component.Time = newTime;
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyPush() {
        RemoveComponent(276);
    }

    // Battle.Proxy.Recovery
    public Battle.Proxy.RecoveryComponent battleProxyRecovery { get { return (Battle.Proxy.RecoveryComponent)GetComponent(277); } }

    public bool hasBattleProxyRecovery { get { return HasComponent(277); } }

    public void AddBattleProxyRecovery(int newTargetEid) {
        var index = 277;
        var component = (Battle.Proxy.RecoveryComponent)CreateComponent(index, typeof(Battle.Proxy.RecoveryComponent));
        component.TargetEid = newTargetEid;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyRecovery(int newTargetEid) {
        var index = 277;
        var component = (Battle.Proxy.RecoveryComponent)CreateComponent(index, typeof(Battle.Proxy.RecoveryComponent));
        component.TargetEid = newTargetEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyRecovery() {
        RemoveComponent(277);
    }

    // Battle.Proxy.RetreatUnit
    public Battle.Proxy.RetreatUnitComponent battleProxyRetreatUnit { get { return (Battle.Proxy.RetreatUnitComponent)GetComponent(278); } }

    public bool hasBattleProxyRetreatUnit { get { return HasComponent(278); } }

    /// <summary>
    /// Both the current SlotIdx and the destination DstSlotIdx are recorded together. Equal values
    /// are not rejected.
    /// </summary>
    public void AddBattleProxyRetreatUnit(int newWorldUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newSlotIdx, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newDstSlotIdx, GameEnums.TeamType newTeam) {
        var index = 278;
        var component = (Battle.Proxy.RetreatUnitComponent)CreateComponent(index, typeof(Battle.Proxy.RetreatUnitComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.DstSlotIdx = newDstSlotIdx;
        component.Team = newTeam;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyRetreatUnit(int newWorldUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newSlotIdx, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newDstSlotIdx, GameEnums.TeamType newTeam) {
        var index = 278;
        var component = (Battle.Proxy.RetreatUnitComponent)CreateComponent(index, typeof(Battle.Proxy.RetreatUnitComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.DstSlotIdx = newDstSlotIdx;
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyRetreatUnit() {
        RemoveComponent(278);
    }

    // Battle.Proxy.SwapUnit
    public Battle.Proxy.SwapUnitComponent battleProxySwapUnit { get { return (Battle.Proxy.SwapUnitComponent)GetComponent(279); } }

    public bool hasBattleProxySwapUnit { get { return HasComponent(279); } }

    /// <summary>
    /// One team is paired with a retreating and a joining world unit entity id. Nothing compares
    /// the two ids, so passing the same id for both is not prevented.
    /// </summary>
    public void AddBattleProxySwapUnit(GameEnums.TeamType newTeam, int newRetreatWorldUnitEid, int newJoinWorldUnitEid) {
        var index = 279;
        var component = (Battle.Proxy.SwapUnitComponent)CreateComponent(index, typeof(Battle.Proxy.SwapUnitComponent));
        component.Team = newTeam;
        component.RetreatWorldUnitEid = newRetreatWorldUnitEid;
        component.JoinWorldUnitEid = newJoinWorldUnitEid;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxySwapUnit(GameEnums.TeamType newTeam, int newRetreatWorldUnitEid, int newJoinWorldUnitEid) {
        var index = 279;
        var component = (Battle.Proxy.SwapUnitComponent)CreateComponent(index, typeof(Battle.Proxy.SwapUnitComponent));
        component.Team = newTeam;
        component.RetreatWorldUnitEid = newRetreatWorldUnitEid;
        component.JoinWorldUnitEid = newJoinWorldUnitEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxySwapUnit() {
        RemoveComponent(279);
    }

    // Battle.Proxy.TrueDamage
    public bool isBattleProxyTrueDamage {
        get { return HasComponent(280); }
        set {
            // This follows the same pattern as the damage-by-curse flag, on slot 280. Assigning
            // the value the flag already has does nothing.
            if (value != isBattleProxyTrueDamage) {
                var index = 280;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Entitas.IComponent)componentPool.Pop()
                            : battleProxyTrueDamageComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Battle.Proxy.UnitRevive
    public Battle.Proxy.UnitReviveComponent battleProxyUnitRevive { get { return (Battle.Proxy.UnitReviveComponent)GetComponent(281); } }

    public bool hasBattleProxyUnitRevive { get { return HasComponent(281); } }

    /// <summary>
    /// Delay is a plain float, while most numeric fields in this file use obscured types. The
    /// revived unit is identified by an int entity id.
    /// </summary>
    public void AddBattleProxyUnitRevive(int newWorldInstEID, float newDelay) {
        var index = 281;
        var component = (Battle.Proxy.UnitReviveComponent)CreateComponent(index, typeof(Battle.Proxy.UnitReviveComponent));
        component.WorldInstEID = newWorldInstEID;
        component.Delay = newDelay;
        AddComponent(index, component);
    }

    public void ReplaceBattleProxyUnitRevive(int newWorldInstEID, float newDelay) {
        var index = 281;
        var component = (Battle.Proxy.UnitReviveComponent)CreateComponent(index, typeof(Battle.Proxy.UnitReviveComponent));
        component.WorldInstEID = newWorldInstEID;
        component.Delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleProxyUnitRevive() {
        RemoveComponent(281);
    }

    // Battle.RangeUnit
    public bool isBattleRangeUnit {
        get { return HasComponent(282); }
        set {
            // This is the range-unit flag at slot 282. When the pool is empty,
            // battleRangeUnitComponent is added instead of a pooled instance.
            if (value != isBattleRangeUnit) {
                var index = 282;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Entitas.IComponent)componentPool.Pop()
                            : battleRangeUnitComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Battle.ResetCmd
    public bool isBattleResetCmd {
        get { return HasComponent(283); }
        set {
            // This is the reset-command flag at slot 283. Setting it false removes the component
            // and, through Entitas, returns it to the pool.
            if (value != isBattleResetCmd) {
                var index = 283;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? (Entitas.IComponent)componentPool.Pop()
                            : battleResetCmdComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Battle.ShieldInst
    public Battle.ShieldInstComponent battleShieldInst { get { return (Battle.ShieldInstComponent)GetComponent(284); } }

    public bool hasBattleShieldInst { get { return HasComponent(284); } }

    /// <summary>
    /// A shield instance records its owner's entity id, an ObscuredLong maximum HP, an
    /// ObscuredFloat duration and an effect prefab name. None of these values is checked here.
    /// </summary>
    public void AddBattleShieldInst(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newMaxHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = 284;
        var component = (Battle.ShieldInstComponent)CreateComponent(index, typeof(Battle.ShieldInstComponent));
        component.OwnerEID = newOwnerEID;
        component.MaxHP = newMaxHP;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        AddComponent(index, component);
    }

    public void ReplaceBattleShieldInst(int newOwnerEID, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newMaxHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newDuration, string newEffPrefab) {
        var index = 284;
        var component = (Battle.ShieldInstComponent)CreateComponent(index, typeof(Battle.ShieldInstComponent));
        component.OwnerEID = newOwnerEID;
        component.MaxHP = newMaxHP;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleShieldInst() {
        RemoveComponent(284);
    }

    // Battle.SingleAtkToSplashAtkInfo
    public Battle.SingleAtkToSplashAtkInfoComponent battleSingleAtkToSplashAtkInfo { get { return (Battle.SingleAtkToSplashAtkInfoComponent)GetComponent(285); } }

    public bool hasBattleSingleAtkToSplashAtkInfo { get { return HasComponent(285); } }

    /// <summary>
    /// Radius and YRadius are stored as two independent ObscuredFloat values. Nothing ties one to
    /// the other.
    /// </summary>
    public void AddBattleSingleAtkToSplashAtkInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newYRadius) {
        var index = 285;
        var component = (Battle.SingleAtkToSplashAtkInfoComponent)CreateComponent(index, typeof(Battle.SingleAtkToSplashAtkInfoComponent));
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        AddComponent(index, component);
    }

    public void ReplaceBattleSingleAtkToSplashAtkInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newYRadius) {
        var index = 285;
        var component = (Battle.SingleAtkToSplashAtkInfoComponent)CreateComponent(index, typeof(Battle.SingleAtkToSplashAtkInfoComponent));
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSingleAtkToSplashAtkInfo() {
        RemoveComponent(285);
    }

    // Battle.SoundAnyEffectListener
    public BattleSoundAnyEffectListenerComponent battleSoundAnyEffectListener { get { return (BattleSoundAnyEffectListenerComponent)GetComponent(636); } }

    public bool hasBattleSoundAnyEffectListener { get { return HasComponent(636); } }

    /// <summary>
    /// The component stores the caller's List reference itself, not a copy. Later changes made
    /// through either reference are seen by both.
    /// </summary>
    public void AddBattleSoundAnyEffectListener(System.Collections.Generic.List<IBattleSoundAnyEffectListener> newValue) {
        var index = 636;
        var component = (BattleSoundAnyEffectListenerComponent)CreateComponent(index, typeof(BattleSoundAnyEffectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleSoundAnyEffectListener(System.Collections.Generic.List<IBattleSoundAnyEffectListener> newValue) {
        var index = 636;
        var component = (BattleSoundAnyEffectListenerComponent)CreateComponent(index, typeof(BattleSoundAnyEffectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSoundAnyEffectListener() {
        RemoveComponent(636);
    }

    /// <summary>
    /// This overload takes one listener instead of a list. It reuses the attached list if there is
    /// one, or starts a new list, then appends. List.Add does not check for duplicates, so adding
    /// the same listener twice stores it twice.
    /// </summary>
    public void AddBattleSoundAnyEffectListener(IBattleSoundAnyEffectListener value) {
        var list = hasBattleSoundAnyEffectListener ? battleSoundAnyEffectListener.value : new System.Collections.Generic.List<IBattleSoundAnyEffectListener>();
        list.Add(value);
        // Replace is called even when the list object is unchanged, so the entity still reports a
        // change at 636. When no component is attached yet, Replace adds it.
        ReplaceBattleSoundAnyEffectListener(list);
    }

    /// <summary>
    /// The component must already be attached, because battleSoundAnyEffectListener casts the
    /// result of GetComponent at 636. List.Remove drops only the first match, so a listener added
    /// twice needs two calls.
    /// </summary>
    public void RemoveBattleSoundAnyEffectListener(IBattleSoundAnyEffectListener value, bool removeComponentWhenEmpty = true) {
        var list = battleSoundAnyEffectListener.value;
        list.Remove(value);
        // For example, with a list holding just listener a, removing a leaves Count at 0. With the
        // default true the component is removed; with false, the empty list stays attached through
        // Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleSoundAnyEffectListener();
        } else {
            ReplaceBattleSoundAnyEffectListener(list);
        }
    }

    // Battle.Sound.Effect
    public Battle.Sound.EffectComponent battleSoundEffect { get { return (Battle.Sound.EffectComponent)GetComponent(286); } }

    public bool hasBattleSoundEffect { get { return HasComponent(286); } }

    /// <summary>
    /// Stores a sound id string and a float delay. Neither value is checked here.
    /// </summary>
    public void AddBattleSoundEffect(string newSoundID, float newDelay) {
        var index = 286;
        var component = (Battle.Sound.EffectComponent)CreateComponent(index, typeof(Battle.Sound.EffectComponent));
        component.SoundID = newSoundID;
        component.Delay = newDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// This overwrites the pending sound at 286. An earlier sound id and delay on this entity are
    /// discarded, not queued.
    /// </summary>
    public void ReplaceBattleSoundEffect(string newSoundID, float newDelay) {
        var index = 286;
        var component = (Battle.Sound.EffectComponent)CreateComponent(index, typeof(Battle.Sound.EffectComponent));
        component.SoundID = newSoundID;
        component.Delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSoundEffect() {
        RemoveComponent(286);
    }

    // Battle.Spawner.IncidentDefGroupIndex
    public Battle.Spawner.IncidentDefGroupIndexComponent battleSpawnerIncidentDefGroupIndex { get { return (Battle.Spawner.IncidentDefGroupIndexComponent)GetComponent(287); } }

    public bool hasBattleSpawnerIncidentDefGroupIndex { get { return HasComponent(287); } }

    /// <summary>
    /// Only the Add method for slot 287 is defined here. The usual Entitas rule applies: calling it
    /// on an entity that already has this component throws.
    /// </summary>
    public void AddBattleSpawnerIncidentDefGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 287;
        var component = (Battle.Spawner.IncidentDefGroupIndexComponent)CreateComponent(index, typeof(Battle.Spawner.IncidentDefGroupIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }
}
