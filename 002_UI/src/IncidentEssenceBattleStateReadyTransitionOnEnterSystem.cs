/*
 * Readies the incident essence battle when the manager enters the ready state, building an empty
 * wave spawn for wave 1 or for the next wave depending on where the transition came from. Execute
 * records the wave on the manager before PrepareWave runs. PrepareWave resets the time limit and
 * group tracking, builds per-step counters from the room's incident spawn table, creates spawners
 * and a user unit dropper, recreates the enemy party, and applies the user party's global skill,
 * passive effects and deck. Only user units are preloaded.
 */
using WaveSpawn = FF.Res.WaveSpawn;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using CALTAVIA;
using UnityEngine;
using Battle;
using static Battle.LogicService;
using PartyType = GameEnums.PartyType;

using UnityEngine.Assertions;
using numberMicro = System.Double;

public class IncidentEssenceBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase {
    public IncidentEssenceBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        // BATTLE_NAME is fixed at construction and passed to the user unit preload.
        BATTLE_NAME = "IncidentEssenceBattle";
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        // PARTY_ID is taken from the manager's party type on every run, before PrepareWave and the
        // preload use it.
        PARTY_ID = _battleManagerContext.btlMgrPartyType.Value.ToString();

        var e = entities.SingleEntity();
        e.isBtlMgrStateReady = true;

        if ( e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.PrepareForUserInteraction
             || e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Failed
             || e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart ) {
            // Restarting after failure, from user interaction or by a restart begins again at wave 1.
            var waveSpawnGen = WaveSpawn.CreateEmpty( 1 );
            // The wave record is stored here, before PrepareWave, and CreateEmpty means the wave
            // spawn carries only the wave number.
            _battleManagerContext.ReplaceBtlMgrWave( -1, waveSpawnGen.Wave, waveSpawnGen );
            PrepareWave( waveSpawnGen );

            // Only user units are preloaded, because the wave spawn built here is empty.
            _battleContext.LogicService.PreloadUserUnits( PARTY_ID, BATTLE_NAME, false );
        }
        else if ( e.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Cleared ) {
            // A Cleared transition moves on one wave, so a stored wave 2 becomes wave 3.
            var waveSpawnGen = WaveSpawn.CreateEmpty( _battleManagerContext.btlMgrWave.Wave + 1 );
            _battleManagerContext.ReplaceBtlMgrWave( -1, waveSpawnGen.Wave, waveSpawnGen );
            PrepareWave( waveSpawnGen );

            _battleContext.LogicService.PreloadUserUnits( PARTY_ID, BATTLE_NAME, false );
        }
    }

    /// <summary>
    /// Only the user side gets a unit dropper here. The enemy spawner starts its spawn-list timer
    /// component at 0.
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
        enemySpawnerE.ReplaceBattleTimerInciEsncEnemySpawnListGen( 0 );

        Contexts.Meta.EntityService.CreateUnitDropper( _battleContext, GameEnums.TeamType.User );
    }

    protected override void PrepareWave( WaveSpawn waveSpawnGen ) {
        // The constant sets both the running and the initial time limit, so each prepared wave
        // starts from the full limit.
        var timeLimit = Contexts.GetConstant<float>( "INCIDENT_ESSENCE_BATTLE_TIME_LIMIT" );
        _battleManagerContext.ReplaceBtlMgrTimeLimit( timeLimit );
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial( timeLimit );

        // The cleared group count restarts at 0 and its entity is flagged isDontDestroyOnReset.
        // The current group index also starts at 0.
        _battleManagerContext.ReplaceBtlMgrIncidentDefClearedGroupCount( 0 );
        _battleManagerContext.btlMgrIncidentDefClearedGroupCountEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrIncidentDefCurrentGroupIndex( 0 );

        // The room's incident data, looked up by the manager's room id, supplies the spawn table
        // whose steps define the groups.
        var RoomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
        var RoomIncidentData = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>( RoomID);
        
        var RoomSpawnData = RoomIncidentData.SpawnTable;

        // Each step's remaining count starts at the size of its spawn1UnitIDs. For example, steps
        // with 3 and 5 ids give [3, 5].
        List<ObscuredInt> GroupUnitLeftCount = RoomSpawnData.Steps.Select(dStep => (ObscuredInt)dStep.spawn1UnitIDs.Count).ToList();
        _battleManagerContext.ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount(GroupUnitLeftCount);
        // Each step's waveExtraTime is stored in step order, parallel to the remaining counts.
        _battleManagerContext.ReplaceBtlMgrIncidentDefGroupExtraTimeStatus(RoomSpawnData.Steps.Select(dStep => (ObscuredFloat)dStep.waveExtraTime).ToList());
        
        var dBattlePos = Views.Config.BattlePositionSO.GetStaticForBattleName( _battleContext.battleName.Value );
        float userSpawnCooltime = dBattlePos.UserSpawnCooltime;
        float userSpawnSpeedBoost = dBattlePos.InitialMoveSpeedBoost;
        // The enemy spawn cooltime is a fixed 0.5. The user side takes cooltime and speed boost
        // from the battle position config.
        CreateUnitSpawners( userSpawnCooltime, 0.5f, userSpawnSpeedBoost);

        // 먼저 파티 타입에 해당하는 적파티를 삭제
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType( PARTY_ID );
        // Clears enemy parties of this type and creates an empty one with the same id.
        Contexts.WorldInstService.CreateWorldInstEnemyParty( PARTY_ID, subID: "" );

        // The global skill, then global passive effects, then deck units are processed for the
        // user party registered under PARTY_ID.
        var userPartyInstE = Contexts.WorldInstService.GetUserParty(PARTY_ID);
        ProcessUserGlobalSkill( waveSpawnGen.Wave, userPartyInstE );
        ProcessGlobalTypePassiveEffect(userPartyInstE, PARTY_ID, GameEnums.TeamType.User);
        ProcessDeckUnit(waveSpawnGen.Wave, userPartyInstE);

        var battleDeckE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        
        // User entries count in-field deck units with an eid above 0 and HP above 0. Enemies start
        // at 0.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount( new Dictionary< GameEnums.TeamType, ObscuredInt > {
            { GameEnums.TeamType.User, battleDeckE.battleDeckInFieldUnits.WorldEids.Count( eid => eid > 0 && _battleContext.GetEntityWithBattleDeckUnit( eid ).battleDeckUnitHP.Value > 0 ) },
            { GameEnums.TeamType.Enemy, 0 }
        } );
        InitializeUnitDeadCount();
    }
}
