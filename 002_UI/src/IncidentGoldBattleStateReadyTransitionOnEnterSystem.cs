/*
 * Sets up each gold-incident battle wave for the room-type ready state. Execute refreshes PARTY_ID
 * from the manager's party type before handing off to the base class, and PrepareWave reads
 * PARTY_ID to find the user party and apply its passives. PrepareWave resets the time limit and
 * the per-battle gold and HP-step counters, builds the spawners and records the wave. It then
 * creates the enemy party, applies the user's global skill, global passives and deck units, and
 * finally records how many units entered on each side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using World;
using Views.Battle;
using Views.Config;

public class IncidentGoldBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public IncidentGoldBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        BATTLE_NAME = "IncidentGoldBattle";
    }
    
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // PARTY_ID is read from the manager on every run rather than fixed in the constructor, so
        // it follows whichever party type the manager currently holds.
        PARTY_ID = _battleManagerContext.btlMgrPartyType.Value.ToString();
        
        base.Execute(entities);
    }
    
    /// <summary>
    /// Places the user and enemy spawn points on the shared center Y, each at its side's X from the
    /// battle's position config, and adds a unit dropper for the user side only.
    /// </summary>
    protected override void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0, float enemySpawnSpeedBoost = 0)
    {
        var battlePosition = BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        
        // 아군 스포너 생성
        Contexts.Meta.EntityService.CreateSpawnPoint(_battleContext, GameEnums.TeamType.User,
            new System.Numerics.Vector2(battlePosition.SpawnLocXUser, battlePosition.SpawnCenterY),
            userSpawnCooltime, userSpawnSpeedBoost);
        
        // 적 스포너 생성
        Contexts.Meta.EntityService.CreateSpawnPoint(_battleContext, GameEnums.TeamType.Enemy,
            new System.Numerics.Vector2(battlePosition.SpawnLocXEnemy, battlePosition.SpawnCenterY),
            enemySpawnCooltime, enemySpawnSpeedBoost);
        
        // 아군 드롭용
        Contexts.Meta.EntityService.CreateUnitDropper(_battleContext, GameEnums.TeamType.User);
    }
    
    protected override void PrepareWave(WaveSpawn waveSpawnGen)
    {
        // 시간 제한 초과시 이동을 받아주기 위해 배틀마다 유지되는 entity로.
        
        float timeLimit = (float)Contexts.GetConstant<float>("INCIDENT_GOLD_BATTLE_TIME_LIMIT");
        // The current and initial limits start equal, so every wave begins with the full limit.
        _battleManagerContext.ReplaceBtlMgrTimeLimit(timeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(timeLimit);

        // 유저가 획득한 골드 결산용
        _battleManagerContext.ReplaceBtlMgrIncidentDpsAccum(0);
        _battleManagerContext.btlMgrIncidentDpsAccumEntity.isDontDestroyOnReset = true; // 이벤트 종료 또는 포기시 초기화, 이벤트 완료는 무관하게 진행해야함으로 체크하지 않음.
        
        // 이벤트 시작과 똑같이 매번 count 0 으로 리셋
        _battleContext.ReplaceBattleViewIncidentGoldHPStep(0);
        _battleContext.battleViewIncidentGoldHPStepEntity.isDontDestroyOnReset = true; // 이벤트 종료 또는 포기시 초기화, 이벤트 완료는 무관하게 진행해야함으로 체크하지 않음.
        
        var basePosition = BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        float spawnCool = basePosition.UserSpawnCooltime;
        float initUnitSpd = basePosition.InitialMoveSpeedBoost;
        // The enemy spawn cooltime is fixed at 0.5 here, and only the user side gets the
        // configured initial move-speed boost.
        CreateUnitSpawners(spawnCool, 0.5f, initUnitSpd);

        // -1 is stored in the zone slot because this battle has no dungeon zone number.
        _battleManagerContext.ReplaceBtlMgrWave(-1, waveSpawnGen.Wave, waveSpawnGen);
        
        CreateEnemyParty(waveSpawnGen);
        
        WorldEntity userDefaultPartyE = Contexts.WorldInstService.GetUserParty(PARTY_ID);
        
        // 글로벌스킬, 글로벌패시브, 덱 유닛 생성
        ProcessUserGlobalSkill(waveSpawnGen.Wave, userDefaultPartyE);
        ProcessGlobalTypePassiveEffect(userDefaultPartyE, PARTY_ID);
        ProcessDeckUnit(waveSpawnGen.Wave, userDefaultPartyE);
        
        // 유닛 입장 카운트 (기록용)
        BattleEntity fieldUnitBattleE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        // The user count includes only positive eids whose deck unit still has HP above zero. For
        // example, in-field [12, -1, 7] with unit 7 at 0 HP gives 1. The enemy count is every unit
        // info in the wave.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(new Dictionary<GameEnums.TeamType, ObscuredInt>
        {
            { GameEnums.TeamType.User, fieldUnitBattleE.battleDeckInFieldUnits.WorldEids.Count(eid => eid > 0 && (long)_battleContext.GetEntityWithBattleDeckUnit(eid).battleDeckUnitHP.Value > 0)},
            { GameEnums.TeamType.Enemy, waveSpawnGen.GetAllUnitInfos().Count }
        });
        
        InitializeUnitDeadCount();
        
        // Increase user unit's battle log view level
        IncreaseBattleLogLevel();
        
        CreateMonsterLog();
    }
}
