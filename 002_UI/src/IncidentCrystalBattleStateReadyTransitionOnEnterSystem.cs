/*
 * Readies the incident crystal battle when the manager enters the ready state. Where the
 * transition came from decides which wave spawn to build. PrepareWave resets the time limit and
 * slime count, creates spawners and unit droppers for both teams, recreates the enemy party, and
 * applies the user party's global skill, passive effects and deck. PARTY_ID is refreshed from the
 * manager's party type at the start of every Execute, before PrepareWave and the preload use it,
 * and units for the chosen wave are preloaded only after it is prepared.
 */
using WaveSpawn = FF.Res.WaveSpawn;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Debug = UnityEngine.Debug;
using Entitas;
using CALTAVIA;
using UnityEngine;
using Battle;
using static Battle.LogicService;
using PartyType = GameEnums.PartyType;

using UnityEngine.Assertions;

using numberMicro = System.Double;

public class IncidentCrystalBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase {
    public IncidentCrystalBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        // BATTLE_NAME is fixed at construction and passed to the unit preload.
        BATTLE_NAME = "IncidentCrystalBattle";
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        // PARTY_ID is read again on each run because the manager's party type can differ between
        // runs.
        PARTY_ID = _battleManagerContext.btlMgrPartyType.Value.ToString();
        
        var e = entities.SingleEntity();
        e.isBtlMgrStateReady = true;

        // Coming from user interaction, failure or restart starts over at wave 1. A transition
        // from Cleared moves on to the next wave. Any other origin only sets the ready flag.
        if (e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.PrepareForUserInteraction
            || e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Failed
            || e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart) {
            var firstWaveSpawn = BattleSpawn.GetWaveSpawn(1);
            PrepareWave(firstWaveSpawn);

            _battleContext.LogicService.PreloadAllUnits(firstWaveSpawn, PARTY_ID, BATTLE_NAME, false);
        } else if(e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Cleared) {
            // 다음 웨이브로 넘어가는 중일 경우.
            var currentWaveNO = _battleManagerContext.btlMgrWave.Wave + 1;
            // The next wave number is the stored wave plus one, so a stored wave 2 loads wave 3.
            var nextWaveSpawn = BattleSpawn.GetWaveSpawn( currentWaveNO );
            PrepareWave( nextWaveSpawn );

            _battleContext.LogicService.PreloadAllUnits(nextWaveSpawn, PARTY_ID, BATTLE_NAME, false);
        }
    }

    /// <summary>
    /// Besides the usual user and enemy spawn points, this creates a unit dropper for each team and
    /// starts the enemy spawner's slime step at 0.
    /// </summary>
    protected override void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0, float enemySpawnSpeedBoost = 0) {
        var dBattlePos = Views.Config.BattlePositionSO.GetStaticForBattleName( _battleContext.battleName.Value );
        Contexts.Meta.EntityService.CreateSpawnPoint( _battleContext,
                                                      GameEnums.TeamType.User,
                                                      new System.Numerics.Vector2( dBattlePos.SpawnLocXUser, dBattlePos.SpawnCenterY ),
                                                      userSpawnCooltime,
                                                      userSpawnSpeedBoost,
                                                      true );
        var enemySpawnerE = Contexts.Meta.EntityService.CreateSpawnPoint( _battleContext,
                                                                          GameEnums.TeamType.Enemy,
                                                                          new System.Numerics.Vector2( dBattlePos.SpawnLocXEnemy, dBattlePos.SpawnCenterY ),
                                                                          enemySpawnCooltime,
                                                                          enemySpawnSpeedBoost,
                                                                          true );
        enemySpawnerE.ReplaceBattleIncidentSlimeSpawnerStep( 0 );
        
        Contexts.Meta.EntityService.CreateUnitDropper( _battleContext, GameEnums.TeamType.User );
        Contexts.Meta.EntityService.CreateUnitDropper( _battleContext, GameEnums.TeamType.Enemy );
    }

    protected override void PrepareWave( WaveSpawn waveSpawnGen ) {
        // The same constant seeds both the running time limit and its initial value, so every
        // prepared wave starts from the full limit.
        var timeLimit = Contexts.GetConstant<float>( "INCIDENT_CRYSTAL_BATTLE_TIME_LIMIT" );
        _battleManagerContext.ReplaceBtlMgrTimeLimit( timeLimit );
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial( timeLimit );
        _battleManagerContext.ReplaceBtlMgrIncidentSlimeCount( 0 );
        // The slime count restarts at 0, and its entity is flagged isDontDestroyOnReset.
        _battleManagerContext.btlMgrIncidentSlimeCountEntity.isDontDestroyOnReset = true;

        var dBattlePos = Views.Config.BattlePositionSO.GetStaticForBattleName( _battleContext.battleName.Value );
        float userSpawnCooltime = dBattlePos.UserSpawnCooltime;
        float userSpawnSpeedBoost = dBattlePos.InitialMoveSpeedBoost;
        // The enemy spawn cooltime is a fixed 0.5 here. Only the user side reads cooltime and
        // speed boost from the battle position config.
        CreateUnitSpawners( userSpawnCooltime, 0.5f, userSpawnSpeedBoost );

        // Stores this wave spawn as the current wave, which the next Cleared transition reads to
        // pick wave + 1.
        _battleManagerContext.ReplaceBtlMgrWave( -1, waveSpawnGen.Wave, waveSpawnGen );

        // 먼저 파티 타입에 해당하는 적파티를 삭제
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType( PARTY_ID );
        // The enemy party of this type is emptied and recreated with no members.
        Contexts.WorldInstService.CreateWorldInstEnemyParty( PARTY_ID, subID: "" );

        var userPartyInstE = Contexts.WorldInstService.GetUserParty(PARTY_ID);
        // The global skill, then global passive effects, then deck units are processed for the
        // user party registered under PARTY_ID.
        ProcessUserGlobalSkill( waveSpawnGen.Wave, userPartyInstE );
        ProcessGlobalTypePassiveEffect(userPartyInstE, PARTY_ID, GameEnums.TeamType.User);
        ProcessDeckUnit(waveSpawnGen.Wave, userPartyInstE);

        var battleDeckE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        
        // User entries count in-field deck units with an eid above 0 and HP above 0. For example,
        // four slots with one empty and one at 0 HP give 2. Enemies start at 0.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount( new Dictionary< GameEnums.TeamType, ObscuredInt > {
            { GameEnums.TeamType.User, battleDeckE.battleDeckInFieldUnits.WorldEids.Count( eid => eid > 0 && _battleContext.GetEntityWithBattleDeckUnit( eid ).battleDeckUnitHP.Value > 0 ) },
            { GameEnums.TeamType.Enemy, 0 }
        } );
        InitializeUnitDeadCount();
        // After the dead counts are reset, the battle log level is raised and a monster log is
        // created.
        IncreaseBattleLogLevel();
        CreateMonsterLog();
    }
}
