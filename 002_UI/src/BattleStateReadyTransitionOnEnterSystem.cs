/*
 * Shared base for systems tied to entering the Ready state, supplying helpers that prepare a
 * battle: test-build battle logging, team-wide passive effects, wave setup and dead-count setup.
 * The reactive members do no work here: GetTrigger returns no collector, Filter rejects every
 * entity and Execute is empty. The helpers are therefore reached only through derived classes.
 * Both logging helpers return immediately outside test builds.
 */
using Entitas;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Utilities;
using FF;


public abstract class BattleStateReadyTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;

    public BattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    /// <summary>
    /// Returns no collector, so any reaction has to come from an override.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return null;
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return false;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
    }

    // Base behavior
    protected abstract void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime,
                                               float userSpawnSpeedBoost = 0.0f, float enemySpawnSpeedBoost = 0.0f);

    /// <summary>
    /// Advances each battle logger entity one step. Level 1 becomes 2, and any other level, such as
    /// 2, is released from DontDestroyOnReset and flagged destroyed. CreateMonsterLog starts
    /// entries at level 1, so a second call of this method removes them.
    /// </summary>
    protected void IncreaseBattleLogLevel()
    {
        if (!Build.IsTestBuild) return;

        // Buffer that GetEntities fills, so the loop walks a list copy rather than the live group
        // while entities are replaced or flagged.
        List<BattleEntity> logDatas = new List<BattleEntity>();
        foreach (var battleEntity in _battleContext.GetGroup(BattleMatcher.BattleLoggerData).GetEntities(logDatas))
        {
            int level = battleEntity.battleLoggerData.Level;
            if (level == 1)
            {
                battleEntity.ReplaceBattleLoggerData(level + 1);
            }
            else
            {
                battleEntity.isDontDestroyOnReset = false;
                battleEntity.isBattleDestroyed = true;
            }
        }
    }

    /// <summary>
    /// Writes one logger entity per distinct enemy unit id in this battle's party type. Each entry
    /// holds the number of units sharing that id and the stats of the first unit seen with it.
    /// </summary>
    protected void CreateMonsterLog()
    {
        if (!Build.IsTestBuild) return;

        string partyType = _battleManagerContext.btlMgrPartyType.Value.ToString();
        WorldEntity enemyParty = Contexts.WorldInstService.GetEnemyParty(partyType);
        var dicEnemyParty = new Dictionary<string, WorldEntity>();
        var dicEnemyPartyCount = new Dictionary<string, int>();

        // Counts units by id_s, skipping eids that resolve to no world entity. For example, eids
        // resolving to ids A, A, B give A with count 2 and B with count 1.
        foreach (var unitEid in enemyParty.worldPartyUnitEids.Value)
        {
            WorldEntity e = Contexts.World.GetEntityWithId(unitEid);
            if (e == null)
                continue;
            ObscuredString id_s = e.worldGDUnit.GDUnit.id_s;
            if (dicEnemyParty.ContainsKey(id_s) == false)
            {
                dicEnemyParty.Add(id_s, e);
                dicEnemyPartyCount.Add(id_s, 0);
            }

            dicEnemyPartyCount[id_s]++;
        }

        foreach (var item in dicEnemyParty)
        {
            var id = item.Key;
            var worldEntity = item.Value;
            int cnt = dicEnemyPartyCount[id];

            // create monster log entity
            BattleEntity battleLoggerMonsterEntity = _battleContext.CreateEntity();
            // Starts at level 1 and survives battle reset, so IncreaseBattleLogLevel decides when
            // it is dropped.
            battleLoggerMonsterEntity.AddBattleLoggerData(1);
            battleLoggerMonsterEntity.isDontDestroyOnReset = true;

            // 현재 스탯
            WorldEntity worldUnitStatEntity =
                Contexts.WorldUnitHelperService.GetUnitStatEntity(worldEntity.id.Value, partyType);

            // 몬스터 정보 로그 기록
            battleLoggerMonsterEntity.AddBattleLoggerMonsterStat(worldEntity.worldGDUnit.GDUnit.id_s, cnt,
                (int) worldEntity.worldUnitFollowLevel.Value,
                FFInteger.FloorToInteger(worldUnitStatEntity.worldUIStatAD.Value),
                FFInteger.FloorToInteger(worldUnitStatEntity.worldUIStatAP.Value),
                FFInteger.FloorToInteger(worldUnitStatEntity.worldUIStatADDef.Value),
                FFInteger.FloorToInteger(worldUnitStatEntity.worldUIStatAPDef.Value),
                FFInteger.FloorToInteger(worldUnitStatEntity.worldUIStatHP.Value),
                worldUnitStatEntity.worldUIStatCriRate.Value,
                worldUnitStatEntity.worldUIStatCriDmg.Value,
                worldUnitStatEntity.worldUIStatMoveSpeed.Value,
                worldUnitStatEntity.worldUIStatAtkDelay.Value);
        }
    }

    // OnEnter event timing of 'BtlMgrStateReady'
    protected void ProcessGlobalTypePassiveEffect(WorldEntity party_e, string instPartyID, GameEnums.TeamType team_type = GameEnums.TeamType.User)
    {
        // 팀 전체에 해당되는 playerUnit, enemyUnit 영구 패시브 스킬들 적용
        _battleContext.LogicService.InitializeGlobalApplyTypePassiveEffects(party_e, instPartyID, GameEnums.TeamType.User);
        // Replaces the set of world unit eids that triggered persevere effects with an empty one,
        // so the new battle starts with none recorded.
        _battleContext.ReplaceBattlePersevereTriggeredWorldUnitEids(new HashSet<int>());
        // The out-field HP recovery and cooldown reduction intervals are read from the game
        // constants on each call.
        _battleContext.ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(Contexts.GetConstant<float>("OFD_INTERVAL_HP_RECOVER"));
        _battleContext.ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(Contexts.GetConstant<float>("OFD_INTERVAL_COOL_REDUCE"));
    }

    /// <summary>
    /// Stores zone, wave and spawn data on the manager context, replacing any previous wave.
    /// </summary>
    protected void SetWave(int zone, int wave, FF.Res.WaveSpawn waveSpawnGen)
    {
        _battleManagerContext.ReplaceBtlMgrWave(zone, wave, waveSpawnGen);
    }

    /// <summary>
    /// The default has no background list and returns null, so callers must handle null unless a
    /// subclass overrides this.
    /// </summary>
    protected virtual List<string> GetBackgroundIDs(int zone, int wave)
    {
        return null;
    }

    /// <summary>
    /// Resets both teams' dead counters to 0, stored as obscured ints.
    /// </summary>
    protected void InitializeUnitDeadCount()
    {
        _battleManagerContext.ReplaceBtlMgrUnitDeadCount(new Dictionary<GameEnums.TeamType, ObscuredInt>
        {
            {GameEnums.TeamType.User, 0},
            {GameEnums.TeamType.Enemy, 0},
        });
    }
}
