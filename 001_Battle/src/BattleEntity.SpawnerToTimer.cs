public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity
{

    /// <summary>
    /// Shared instance used for index 291 when that index's component pool is empty. Every entity
    /// that sets the flag without a pooled instance gets this same object, so turning the flag on
    /// allocates nothing.
    /// </summary>
    private static readonly Battle.SplashExcludeTargetComponent battleSplashExcludeTargetComponent = new Battle.SplashExcludeTargetComponent();

    /// <summary>
    /// A pure presence flag: true exactly when index 291 holds a component, with no data attached.
    /// </summary>
    public bool isBattleSplashExcludeTarget
    {
        get { return HasComponent(291); }
        set
        {
            // The equality guard turns repeated sets into no-ops. AddComponent is then never
            // called on an index already present, and RemoveComponent never on an absent one;
            // Entitas rejects both. Setting true twice leaves one component, and setting false on
            // a bare entity does nothing.
            if (value != isBattleSplashExcludeTarget)
            {
                var index = 291;
                if (value)
                {
                    // Prefer an instance that an earlier removal returned to this index's pool.
                    // Only when the pool count is 0 does the static instance below get used.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleSplashExcludeTargetComponent;
                    AddComponent(index, component);
                }
                else
                {
                    // Removal sends the instance back into the component pool, where the next set
                    // to true can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Fallback instance for index 296, shared across entities in the same way as the
    /// splash-exclude flag above.
    /// </summary>
    private static readonly Battle.SubUnitDOPEComponent battleSubUnitDOPEComponent = new Battle.SubUnitDOPEComponent();

    public bool isBattleSubUnitDOPE
    {
        get { return HasComponent(296); }
        set
        {
            // Guarded like isBattleSplashExcludeTarget. Adding index 296 only happens when it is
            // absent, and removing it only when it is present.
            if (value != isBattleSubUnitDOPE)
            {
                var index = 296;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleSubUnitDOPEComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback for index 300, one of the flags grouped under the Test namespace.
    /// </summary>
    private static readonly Battle.Test.ConfigSuppressBattleViewDamageNumComponent battleTestConfigSuppressBattleViewDamageNumComponent = new Battle.Test.ConfigSuppressBattleViewDamageNumComponent();

    public bool isBattleTestConfigSuppressBattleViewDamageNum
    {
        get { return HasComponent(300); }
        set
        {
            // Only a change of state reaches Add or Remove, so callers may assign the same value
            // every frame without error.
            if (value != isBattleTestConfigSuppressBattleViewDamageNum)
            {
                var index = 300;
                if (value)
                {
                    // Pool first, static instance second: the same choice as the other flags,
                    // applied to index 300.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestConfigSuppressBattleViewDamageNumComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the flag stored at index 302.
    /// </summary>
    private static readonly Battle.Test.FreezeDodgeComponent battleTestFreezeDodgeComponent = new Battle.Test.FreezeDodgeComponent();

    public bool isBattleTestFreezeDodge
    {
        get { return HasComponent(302); }
        set
        {
            // Setting true on an entity that already has index 302 falls through here without
            // touching the pool.
            if (value != isBattleTestFreezeDodge)
            {
                var index = 302;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestFreezeDodgeComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for index 303.
    /// </summary>
    private static readonly Battle.Test.FreezeSkillCooltimeComponent battleTestFreezeSkillCooltimeComponent = new Battle.Test.FreezeSkillCooltimeComponent();

    public bool isBattleTestFreezeSkillCooltime
    {
        get { return HasComponent(303); }
        set
        {
            // The guard compares against the current presence of index 303, so the setter is
            // idempotent in both directions.
            if (value != isBattleTestFreezeSkillCooltime)
            {
                var index = 303;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestFreezeSkillCooltimeComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for index 305.
    /// </summary>
    private static readonly Battle.Test.UnitFreezeMoveComponent battleTestUnitFreezeMoveComponent = new Battle.Test.UnitFreezeMoveComponent();

    public bool isBattleTestUnitFreezeMove
    {
        get { return HasComponent(305); }
        set
        {
            // Idempotent toggle on index 305. Each real change adds or removes exactly one
            // component.
            if (value != isBattleTestUnitFreezeMove)
            {
                var index = 305;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestUnitFreezeMoveComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for index 306.
    /// </summary>
    private static readonly Battle.Test.UnitFreezeNormalAttackComponent battleTestUnitFreezeNormalAttackComponent = new Battle.Test.UnitFreezeNormalAttackComponent();

    public bool isBattleTestUnitFreezeNormalAttack
    {
        get { return HasComponent(306); }
        set
        {
            // No action unless the requested state differs from whether index 306 is present.
            if (value != isBattleTestUnitFreezeNormalAttack)
            {
                var index = 306;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestUnitFreezeNormalAttackComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for index 307.
    /// </summary>
    private static readonly Battle.Test.UnitFreezeSkillAttackComponent battleTestUnitFreezeSkillAttackComponent = new Battle.Test.UnitFreezeSkillAttackComponent();

    public bool isBattleTestUnitFreezeSkillAttack
    {
        get { return HasComponent(307); }
        set
        {
            // Guarded toggle on index 307. A pooled instance is reused when available, otherwise
            // the static one.
            if (value != isBattleTestUnitFreezeSkillAttack)
            {
                var index = 307;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestUnitFreezeSkillAttackComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for index 308, the last of the flag properties here.
    /// </summary>
    private static readonly Battle.Test.UnitFreezeSkillCooltimeComponent battleTestUnitFreezeSkillCooltimeComponent = new Battle.Test.UnitFreezeSkillCooltimeComponent();

    public bool isBattleTestUnitFreezeSkillCooltime
    {
        get { return HasComponent(308); }
        set
        {
            // Same guarded add or remove as the preceding flags, applied to index 308.
            if (value != isBattleTestUnitFreezeSkillCooltime)
            {
                var index = 308;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : battleTestUnitFreezeSkillCooltimeComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Works whether or not index 287 already holds a component: Entitas' ReplaceComponent adds
    /// when absent and swaps when present. The value is written before the call, so anything
    /// reacting to the replacement reads the new value.
    /// </summary>
    public void ReplaceBattleSpawnerIncidentDefGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 287;
        // CreateComponent hands back a pooled instance for this index if one exists, otherwise a
        // new object of the given type. The cast matches the type passed in.
        var component = (Battle.Spawner.IncidentDefGroupIndexComponent)CreateComponent(index, typeof(Battle.Spawner.IncidentDefGroupIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSpawnerIncidentDefGroupIndex() {
        // Expects index 287 to be present, since Entitas does not accept removal of a missing
        // component.
        RemoveComponent(287);
    }

    /// <summary>
    /// Casts whatever sits at index 288. Check hasBattleSpawnerSpawnGroupIndex first when the
    /// component may be absent.
    /// </summary>
    public Battle.Spawner.SpawnGroupIndexComponent battleSpawnerSpawnGroupIndex { get { return (Battle.Spawner.SpawnGroupIndexComponent)GetComponent(288); } }
    public bool hasBattleSpawnerSpawnGroupIndex { get { return HasComponent(288); } }

    /// <summary>
    /// Expects index 288 to be empty, because Entitas refuses to add over an existing component.
    /// Use the Replace variant to overwrite.
    /// </summary>
    public void AddBattleSpawnerSpawnGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 288;
        var component = (Battle.Spawner.SpawnGroupIndexComponent)CreateComponent(index, typeof(Battle.Spawner.SpawnGroupIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to change an existing spawn group index, or to set it without knowing whether it
    /// exists.
    /// </summary>
    public void ReplaceBattleSpawnerSpawnGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 288;
        var component = (Battle.Spawner.SpawnGroupIndexComponent)CreateComponent(index, typeof(Battle.Spawner.SpawnGroupIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSpawnerSpawnGroupIndex() {
        RemoveComponent(288);
    }

    public Battle.SplashAttackActionLimitInfoComponent battleSplashAttackActionLimitInfo { get { return (Battle.SplashAttackActionLimitInfoComponent)GetComponent(289); } }
    public bool hasBattleSplashAttackActionLimitInfo { get { return HasComponent(289); } }

    /// <summary>
    /// All three limit fields are filled on the fresh instance before it is attached, so observers
    /// never see a half-set component. The two strings are stored exactly as given; nothing here
    /// checks or parses them.
    /// </summary>
    public void AddBattleSplashAttackActionLimitInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newLimitCount, string newLimitType, string newLimitOrder) {
        var index = 289;
        var component = (Battle.SplashAttackActionLimitInfoComponent)CreateComponent(index, typeof(Battle.SplashAttackActionLimitInfoComponent));
        component.LimitCount = newLimitCount;
        component.LimitType = newLimitType;
        component.LimitOrder = newLimitOrder;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new instance rather than editing the attached one. Any earlier reference to the old
    /// component does not see these values.
    /// </summary>
    public void ReplaceBattleSplashAttackActionLimitInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newLimitCount, string newLimitType, string newLimitOrder) {
        var index = 289;
        var component = (Battle.SplashAttackActionLimitInfoComponent)CreateComponent(index, typeof(Battle.SplashAttackActionLimitInfoComponent));
        component.LimitCount = newLimitCount;
        component.LimitType = newLimitType;
        component.LimitOrder = newLimitOrder;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSplashAttackActionLimitInfo() {
        RemoveComponent(289);
    }

    public Battle.SplashAttackComponent battleSplashAttack { get { return (Battle.SplashAttackComponent)GetComponent(290); } }
    public bool hasBattleSplashAttack { get { return HasComponent(290); } }

    /// <summary>
    /// Both radii are stored separately as given, and nothing here checks their sign or relation to
    /// each other. Requires index 290 to be empty.
    /// </summary>
    public void AddBattleSplashAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newYRadius) {
        var index = 290;
        var component = (Battle.SplashAttackComponent)CreateComponent(index, typeof(Battle.SplashAttackComponent));
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both radii at once. There is no way through these methods to change one radius
    /// alone.
    /// </summary>
    public void ReplaceBattleSplashAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newRadius, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newYRadius) {
        var index = 290;
        var component = (Battle.SplashAttackComponent)CreateComponent(index, typeof(Battle.SplashAttackComponent));
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSplashAttack() {
        RemoveComponent(290);
    }

    /// <summary>
    /// The deal statistic uses ObscuredLong, while heal and skill count use ObscuredInt, so the
    /// deal total has the wider numeric range.
    /// </summary>
    public Battle.Statistics.DealComponent battleStatisticsDeal { get { return (Battle.Statistics.DealComponent)GetComponent(292); } }
    public bool hasBattleStatisticsDeal { get { return HasComponent(292); } }

    /// <summary>
    /// Requires index 292 to be absent. For running totals, callers read battleStatisticsDeal and
    /// call the Replace variant with the new sum.
    /// </summary>
    public void AddBattleStatisticsDeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 292;
        var component = (Battle.Statistics.DealComponent)CreateComponent(index, typeof(Battle.Statistics.DealComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleStatisticsDeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var index = 292;
        var component = (Battle.Statistics.DealComponent)CreateComponent(index, typeof(Battle.Statistics.DealComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStatisticsDeal() {
        RemoveComponent(292);
    }

    public Battle.Statistics.HealComponent battleStatisticsHeal { get { return (Battle.Statistics.HealComponent)GetComponent(293); } }
    public bool hasBattleStatisticsHeal { get { return HasComponent(293); } }

    /// <summary>
    /// Heal is stored as ObscuredInt, so its range is that of a 32-bit integer, narrower than the
    /// deal statistic.
    /// </summary>
    public void AddBattleStatisticsHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 293;
        var component = (Battle.Statistics.HealComponent)CreateComponent(index, typeof(Battle.Statistics.HealComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Accepts index 293 present or absent and leaves exactly one heal component attached.
    /// </summary>
    public void ReplaceBattleStatisticsHeal(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 293;
        var component = (Battle.Statistics.HealComponent)CreateComponent(index, typeof(Battle.Statistics.HealComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStatisticsHeal() {
        RemoveComponent(293);
    }

    public Battle.Statistics.SkillCountComponent battleStatisticsSkillCount { get { return (Battle.Statistics.SkillCountComponent)GetComponent(294); } }
    public bool hasBattleStatisticsSkillCount { get { return HasComponent(294); } }

    /// <summary>
    /// Attaches a skill count at index 294. Fails under Entitas rules if a count is already there.
    /// </summary>
    public void AddBattleStatisticsSkillCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 294;
        var component = (Battle.Statistics.SkillCountComponent)CreateComponent(index, typeof(Battle.Statistics.SkillCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing, unlike adding, is safe to repeat; each call swaps in a fresh instance carrying
    /// newValue.
    /// </summary>
    public void ReplaceBattleStatisticsSkillCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 294;
        var component = (Battle.Statistics.SkillCountComponent)CreateComponent(index, typeof(Battle.Statistics.SkillCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStatisticsSkillCount() {
        RemoveComponent(294);
    }

    public Battle.Statistics.UnitIDComponent battleStatisticsUnitID { get { return (Battle.Statistics.UnitIDComponent)GetComponent(295); } }
    public bool hasBattleStatisticsUnitID { get { return HasComponent(295); } }

    /// <summary>
    /// Stores two independent strings, Value and Guid, at index 295. Neither is validated or
    /// compared against the other here.
    /// </summary>
    public void AddBattleStatisticsUnitID(string newValue, string newGuid) {
        var index = 295;
        var component = (Battle.Statistics.UnitIDComponent)CreateComponent(index, typeof(Battle.Statistics.UnitIDComponent));
        component.Value = newValue;
        component.Guid = newGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both strings are replaced together. Passing the current Value with a different Guid still
    /// produces a new component.
    /// </summary>
    public void ReplaceBattleStatisticsUnitID(string newValue, string newGuid) {
        var index = 295;
        var component = (Battle.Statistics.UnitIDComponent)CreateComponent(index, typeof(Battle.Statistics.UnitIDComponent));
        component.Value = newValue;
        component.Guid = newGuid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStatisticsUnitID() {
        RemoveComponent(295);
    }

    public Battle.SubUnitDOPEEidComponent battleSubUnitDOPEEid { get { return (Battle.SubUnitDOPEEidComponent)GetComponent(297); } }
    public bool hasBattleSubUnitDOPEEid { get { return HasComponent(297); } }

    /// <summary>
    /// Unlike most values in this class, the eid is a plain int rather than an obscured type.
    /// </summary>
    public void AddBattleSubUnitDOPEEid(int newValue) {
        var index = 297;
        var component = (Battle.SubUnitDOPEEidComponent)CreateComponent(index, typeof(Battle.SubUnitDOPEEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new eid at index 297, adding the component if it was missing.
    /// </summary>
    public void ReplaceBattleSubUnitDOPEEid(int newValue) {
        var index = 297;
        var component = (Battle.SubUnitDOPEEidComponent)CreateComponent(index, typeof(Battle.SubUnitDOPEEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSubUnitDOPEEid() {
        RemoveComponent(297);
    }

    /// <summary>
    /// Listener storage at index 637 holds a list of IBattleSubUnitDOPEEidListener. The list object
    /// itself is shared by reference across replacements.
    /// </summary>
    public BattleSubUnitDOPEEidListenerComponent battleSubUnitDOPEEidListener { get { return (BattleSubUnitDOPEEidListenerComponent)GetComponent(637); } }
    public bool hasBattleSubUnitDOPEEidListener { get { return HasComponent(637); } }

    /// <summary>
    /// Attaches the given list itself, not a copy, so later edits to that list by the caller affect
    /// the listeners held here.
    /// </summary>
    public void AddBattleSubUnitDOPEEidListener(System.Collections.Generic.List<IBattleSubUnitDOPEEidListener> newValue) {
        var index = 637;
        var component = (BattleSubUnitDOPEEidListenerComponent)CreateComponent(index, typeof(BattleSubUnitDOPEEidListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleSubUnitDOPEEidListener(System.Collections.Generic.List<IBattleSubUnitDOPEEidListener> newValue) {
        var index = 637;
        var component = (BattleSubUnitDOPEEidListenerComponent)CreateComponent(index, typeof(BattleSubUnitDOPEEidListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleSubUnitDOPEEidListener() {
        RemoveComponent(637);
    }

    /// <summary>
    /// Reuses the attached list when present; otherwise starts a new one. The list is mutated in
    /// place and then re-set via Replace so the change is signalled. Example: no component yet, add
    /// A, and a list [A] is created and attached. Add B later, and the same list becomes [A, B].
    /// </summary>
    public void AddBattleSubUnitDOPEEidListener(IBattleSubUnitDOPEEidListener value) {
        var listeners = hasBattleSubUnitDOPEEidListener
            ? battleSubUnitDOPEEidListener.value
            : new System.Collections.Generic.List<IBattleSubUnitDOPEEidListener>();
        listeners.Add(value);
        ReplaceBattleSubUnitDOPEEidListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present, because the list is read without a has-check.
    /// List.Remove drops only the first matching entry, so a listener added twice needs two
    /// removals.
    /// </summary>
    public void RemoveBattleSubUnitDOPEEidListener(IBattleSubUnitDOPEEidListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleSubUnitDOPEEidListener.value;
        listeners.Remove(value);
        // With the default flag, removing the last listener detaches index 637 entirely. Example:
        // list [A], remove A, count becomes 0, and the component is removed. With
        // removeComponentWhenEmpty false, the empty list stays attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleSubUnitDOPEEidListener();
        } else {
            // The same list instance goes into a fresh component, so the shrink is signalled
            // through a replacement even though the list object did not change.
            ReplaceBattleSubUnitDOPEEidListener(listeners);
        }
    }

    public Battle.TargetInfoComponent battleTargetInfo { get { return (Battle.TargetInfoComponent)GetComponent(298); } }
    public bool hasBattleTargetInfo { get { return HasComponent(298); } }

    /// <summary>
    /// Records a target eid and a last position. Vector2 is a value type, so the position is copied
    /// into the component.
    /// </summary>
    public void AddBattleTargetInfo(int newEid, System.Numerics.Vector2 newLastPosition) {
        var index = 298;
        var component = (Battle.TargetInfoComponent)CreateComponent(index, typeof(Battle.TargetInfoComponent));
        component.Eid = newEid;
        component.LastPosition = newLastPosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updating LastPosition also requires passing the eid, since both fields are always rewritten
    /// together.
    /// </summary>
    public void ReplaceBattleTargetInfo(int newEid, System.Numerics.Vector2 newLastPosition) {
        var index = 298;
        var component = (Battle.TargetInfoComponent)CreateComponent(index, typeof(Battle.TargetInfoComponent));
        component.Eid = newEid;
        component.LastPosition = newLastPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTargetInfo() {
        RemoveComponent(298);
    }

    public Battle.TeamComponent battleTeam { get { return (Battle.TeamComponent)GetComponent(299); } }
    public bool hasBattleTeam { get { return HasComponent(299); } }

    /// <summary>
    /// Attaches the team enum at index 299. Requires the slot to be empty.
    /// </summary>
    public void AddBattleTeam(GameEnums.TeamType newValue) {
        var index = 299;
        var component = (Battle.TeamComponent)CreateComponent(index, typeof(Battle.TeamComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moves the entity to another team, or assigns one, in a single call regardless of prior
    /// state.
    /// </summary>
    public void ReplaceBattleTeam(GameEnums.TeamType newValue) {
        var index = 299;
        var component = (Battle.TeamComponent)CreateComponent(index, typeof(Battle.TeamComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTeam() {
        RemoveComponent(299);
    }

    /// <summary>
    /// Listener storage at index 638, kept as a shared mutable list in the same way as the index
    /// 637 listeners.
    /// </summary>
    public BattleTestAnyEffectiveAreaListenerComponent battleTestAnyEffectiveAreaListener { get { return (BattleTestAnyEffectiveAreaListenerComponent)GetComponent(638); } }
    public bool hasBattleTestAnyEffectiveAreaListener { get { return HasComponent(638); } }

    public void AddBattleTestAnyEffectiveAreaListener(System.Collections.Generic.List<IBattleTestAnyEffectiveAreaListener> newValue) {
        var index = 638;
        var component = (BattleTestAnyEffectiveAreaListenerComponent)CreateComponent(index, typeof(BattleTestAnyEffectiveAreaListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleTestAnyEffectiveAreaListener(System.Collections.Generic.List<IBattleTestAnyEffectiveAreaListener> newValue) {
        var index = 638;
        var component = (BattleTestAnyEffectiveAreaListenerComponent)CreateComponent(index, typeof(BattleTestAnyEffectiveAreaListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTestAnyEffectiveAreaListener() {
        RemoveComponent(638);
    }

    /// <summary>
    /// Creates the list on first use, appends, then replaces the component. Example: existing [X],
    /// add Y, and the same list becomes [X, Y] and is re-set.
    /// </summary>
    public void AddBattleTestAnyEffectiveAreaListener(IBattleTestAnyEffectiveAreaListener value) {
        var listeners = hasBattleTestAnyEffectiveAreaListener
            ? battleTestAnyEffectiveAreaListener.value
            : new System.Collections.Generic.List<IBattleTestAnyEffectiveAreaListener>();
        listeners.Add(value);
        ReplaceBattleTestAnyEffectiveAreaListener(listeners);
    }

    /// <summary>
    /// Precondition: index 638 must already hold a listener list. Removing a listener that is not
    /// in the list leaves the count unchanged and still triggers a replacement.
    /// </summary>
    public void RemoveBattleTestAnyEffectiveAreaListener(IBattleTestAnyEffectiveAreaListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleTestAnyEffectiveAreaListener.value;
        listeners.Remove(value);
        // Only an emptied list combined with the default flag detaches the component. Otherwise,
        // the possibly empty list is re-set.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleTestAnyEffectiveAreaListener();
        } else {
            ReplaceBattleTestAnyEffectiveAreaListener(listeners);
        }
    }

    public Battle.Test.EffectiveAreaComponent battleTestEffectiveArea { get { return (Battle.Test.EffectiveAreaComponent)GetComponent(301); } }
    public bool hasBattleTestEffectiveArea { get { return HasComponent(301); } }

    /// <summary>
    /// Position and radii here are plain floats, not the obscured floats used by the splash attack
    /// component. The Vector2 position is copied in.
    /// </summary>
    public void AddBattleTestEffectiveArea(System.Numerics.Vector2 newPos, float newRadius, float newYRadius) {
        var index = 301;
        var component = (Battle.Test.EffectiveAreaComponent)CreateComponent(index, typeof(Battle.Test.EffectiveAreaComponent));
        component.Pos = newPos;
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rewrites position and both radii together at index 301, adding the component if absent.
    /// </summary>
    public void ReplaceBattleTestEffectiveArea(System.Numerics.Vector2 newPos, float newRadius, float newYRadius) {
        var index = 301;
        var component = (Battle.Test.EffectiveAreaComponent)CreateComponent(index, typeof(Battle.Test.EffectiveAreaComponent));
        component.Pos = newPos;
        component.Radius = newRadius;
        component.YRadius = newYRadius;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTestEffectiveArea() {
        RemoveComponent(301);
    }

    public Battle.Test.RandomValueComponent battleTestRandomValue { get { return (Battle.Test.RandomValueComponent)GetComponent(304); } }
    public bool hasBattleTestRandomValue { get { return HasComponent(304); } }

    /// <summary>
    /// Stores a plain int at index 304. The value is kept as given, with no range applied here.
    /// </summary>
    public void AddBattleTestRandomValue(int newValue) {
        var index = 304;
        var component = (Battle.Test.RandomValueComponent)CreateComponent(index, typeof(Battle.Test.RandomValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call replaces the stored value. Calling it repeatedly with the same number still swaps
    /// in a new instance.
    /// </summary>
    public void ReplaceBattleTestRandomValue(int newValue) {
        var index = 304;
        var component = (Battle.Test.RandomValueComponent)CreateComponent(index, typeof(Battle.Test.RandomValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTestRandomValue() {
        RemoveComponent(304);
    }

    public Battle.Timer.ClashBossActivationDelayComponent battleTimerClashBossActivationDelay { get { return (Battle.Timer.ClashBossActivationDelayComponent)GetComponent(309); } }
    public bool hasBattleTimerClashBossActivationDelay { get { return HasComponent(309); } }

    /// <summary>
    /// Stores an ObscuredFloat at index 309. Nothing in these methods changes the value over time;
    /// it changes only through Replace or Remove.
    /// </summary>
    public void AddBattleTimerClashBossActivationDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 309;
        var component = (Battle.Timer.ClashBossActivationDelayComponent)CreateComponent(index, typeof(Battle.Timer.ClashBossActivationDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Typical for per-tick updates of the stored value, because it works whether or not index 309
    /// is present.
    /// </summary>
    public void ReplaceBattleTimerClashBossActivationDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 309;
        var component = (Battle.Timer.ClashBossActivationDelayComponent)CreateComponent(index, typeof(Battle.Timer.ClashBossActivationDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTimerClashBossActivationDelay() {
        RemoveComponent(309);
    }

    public Battle.Timer.GlobalSkillPreDelayComponent battleTimerGlobalSkillPreDelay { get { return (Battle.Timer.GlobalSkillPreDelayComponent)GetComponent(310); } }
    public bool hasBattleTimerGlobalSkillPreDelay { get { return HasComponent(310); } }

    /// <summary>
    /// Adds the ObscuredFloat at index 310. Requires the slot to be empty.
    /// </summary>
    public void AddBattleTimerGlobalSkillPreDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 310;
        var component = (Battle.Timer.GlobalSkillPreDelayComponent)CreateComponent(index, typeof(Battle.Timer.GlobalSkillPreDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the value at index 310 with a fresh pooled or new instance.
    /// </summary>
    public void ReplaceBattleTimerGlobalSkillPreDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 310;
        var component = (Battle.Timer.GlobalSkillPreDelayComponent)CreateComponent(index, typeof(Battle.Timer.GlobalSkillPreDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTimerGlobalSkillPreDelay() {
        RemoveComponent(310);
    }

    public Battle.TimerGroupEnemySpawnListGenComponent battleTimerGroupEnemySpawnListGen { get { return (Battle.TimerGroupEnemySpawnListGenComponent)GetComponent(319); } }
    public bool hasBattleTimerGroupEnemySpawnListGen { get { return HasComponent(319); } }

    /// <summary>
    /// Attaches an ObscuredFloat at index 319. The index sits outside the 287–310 run used by the
    /// other components in this section, so look it up by its own constant.
    /// </summary>
    public void AddBattleTimerGroupEnemySpawnListGen(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 319;
        var component = (Battle.TimerGroupEnemySpawnListGenComponent)CreateComponent(index, typeof(Battle.TimerGroupEnemySpawnListGenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Safe to call whether or not index 319 already holds a value. The old instance is swapped for
    /// a new one carrying newValue.
    /// </summary>
    public void ReplaceBattleTimerGroupEnemySpawnListGen(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 319;
        var component = (Battle.TimerGroupEnemySpawnListGenComponent)CreateComponent(index, typeof(Battle.TimerGroupEnemySpawnListGenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleTimerGroupEnemySpawnListGen() {
        RemoveComponent(319);
    }

    public Battle.TimerInciEsncEnemySpawnListGenComponent battleTimerInciEsncEnemySpawnListGen { get { return (Battle.TimerInciEsncEnemySpawnListGenComponent)GetComponent(320); } }
    public bool hasBattleTimerInciEsncEnemySpawnListGen { get { return HasComponent(320); } }

    /// <summary>
    /// Attaches the ObscuredFloat at index 320. The slot must be empty beforehand, as with every
    /// Add method here.
    /// </summary>
    public void AddBattleTimerInciEsncEnemySpawnListGen(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 320;
        var component = (Battle.TimerInciEsncEnemySpawnListGenComponent)CreateComponent(index, typeof(Battle.TimerInciEsncEnemySpawnListGenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }
}
