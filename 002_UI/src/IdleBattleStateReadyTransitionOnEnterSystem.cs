/*
 * Prepares the idle battle when the battle manager enters Readying. It builds spawn points,
 * rebuilds the "Idle" user party from the "Default" party, fills an enemy party from the main
 * dungeon zone's first field wave, and deals those enemies out to the enemy spawners. Execute
 * calls PrepareWave first and only then reads the rebuilt "Idle" party to list the units whose
 * resources must be loaded. Setting the wave and preloading units happen in the callback handed to
 * PrepareBattleResources. PrepareWave finishes by setting the global time rate from the idle
 * battle config.
 */
using GroupSpawnBase = FF.Res.GroupSpawnBase;
using GameInst = FF.GameInst;
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Debug = UnityEngine.Debug;
using Entitas;
using CALTAVIA;
using UnityEngine;
using Battle;
using static Battle.LogicService;
using UnityEngine.Assertions;
using Utilities;

using numberMicro = System.Double;

/// <summary>
/// Idle variant of the ready-transition system, which always works on wave 1 of the world's main
/// dungeon zone.
/// </summary>
public class IdleBattleStateReadyTransitionOnEnterSystem : BattleStateReadyTransitionOnEnterSystem {
    public IdleBattleStateReadyTransitionOnEnterSystem( BattleManagerContext battleManagerContext ) : base( battleManagerContext ) { }

    /// <summary>
    /// Collects battle manager entities that gain the state transition component, and Filter then
    /// narrows them down.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger( IContext<BattleManagerEntity> context ) {
        return context.CreateCollector( BattleManagerMatcher.BtlMgrStateTransition );
    }

    /// <summary>
    /// Only transitions that target Readying and whose TransitDelay has reached 0 or below are
    /// handled here.
    /// </summary>
    protected override bool Filter( BattleManagerEntity entity ) {
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Readying
            && entity.btlMgrStateTransition.TransitDelay <= 0
            ;
    }

    /// <summary>
    /// Creates one user spawn point and one or more enemy spawn points at positions taken from the
    /// battle position config for the current battle name. PrepareWave later reads the enemy ones
    /// back through the BattleUnitSpawner group to decide how to split the enemies.
    /// </summary>
    protected override void CreateUnitSpawners( float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0, float enemySpawnSpeedBoost = 0 ) {
        var dBattlePos = Views.Config.BattlePositionSO.GetStaticForBattleName( _battleContext.battleName.Value );
        Contexts.Meta.EntityService.CreateSpawnPoint( _battleContext,
                                                      GameEnums.TeamType.User,
                                                      new System.Numerics.Vector2( dBattlePos.SpawnLocXUser, dBattlePos.SpawnCenterY ),
                                                      0,
                                                      userSpawnSpeedBoost,
                                                      true );
        Contexts.Meta.EntityService.CreateSpawnPoint( _battleContext,
                                                      GameEnums.TeamType.Enemy,
                                                      new System.Numerics.Vector2( dBattlePos.SpawnLocXEnemy, dBattlePos.SpawnCenterY ),
                                                      enemySpawnCooltime,
                                                      enemySpawnSpeedBoost,
                                                      true );
        // SpawnLocXEnemyMore may be null. When it is set, each X in it adds one more enemy spawner
        // on the same center Y, created with the final flag false, unlike the first two spawners.
        if ( dBattlePos.SpawnLocXEnemyMore != null ) {
            foreach ( var spawnX in dBattlePos.SpawnLocXEnemyMore ) {
                Contexts.Meta.EntityService.CreateSpawnPoint( _battleContext,
                                                              GameEnums.TeamType.Enemy,
                                                              new System.Numerics.Vector2( spawnX, dBattlePos.SpawnCenterY ),
                                                              enemySpawnCooltime,
                                                              enemySpawnSpeedBoost,
                                                              false );
            }
        }
    }

    protected override void Execute( List<BattleManagerEntity> entities ) {
        // SingleEntity expects exactly one entity in the batch and throws otherwise.
        var e = entities.SingleEntity();
        e.isBtlMgrStateReady = true;
        
        var world = Contexts.World;
        
        var mainDgZone = world.worldMainDungeonZone;
        var dData      = Contexts.GameData;
        // The idle battle always uses wave 1 of the main dungeon zone, and the same number 1 is
        // passed to PrepareWave, GetBackgroundIDs and SetWave.
        var dFieldWave = dData.GetFieldWaveInfoByZoneAndWave( mainDgZone.Zone, 1 );
        List<GroupSpawnBase.UnitInfo> unitInfos = dFieldWave.WaveSpawnInfo.GetAllUnitInfos( false );
        // PrepareWave must run before the party lookup below, because it destroys and recreates
        // the "Idle" user party instance. A lookup done earlier would get the old entity.
        PrepareWave( mainDgZone.Zone, 1, unitInfos );
        e.isBtlMgrMainBattleFirstReady = true;
        GameInst.BattleRoot.IsIdleBattleAssetUnloaded = false;
        
        var BATTLE_NAME = "IdleBattle";
        var PARTY_ID = "Idle";
        var partyEs = Contexts.WorldInstService.GetUserParty(PARTY_ID);
        // The resource list is the data ids of the party's real units (eid above 0) joined with
        // the wave's enemy unit ids, with duplicates removed, so a unit used on both sides is
        // requested once.
        var unitIds = partyEs.worldPartyUnitEids.Value
                             .Where(eid => eid > 0)
                             .Select(eid => (string)world.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
                             .Concat(unitInfos.Select(ui => ui.UnitID)).Distinct().ToList();
        var backgroundIds = GetBackgroundIDs( mainDgZone.Zone, 1 );
        // The wave is set and the units preloaded inside this callback, so both happen whenever
        // the resource manager invokes it, not inline in Execute.
        GameInst.BattleResourceManager.PrepareBattleResources(
            unitIds,
            backgroundIds,
            () => {
                SetWave( mainDgZone.Zone, 1, null );
            
                _battleContext.LogicService.PreloadAllUnits( dFieldWave.WaveSpawnInfo, PARTY_ID, BATTLE_NAME, false );
            },
            true );
        
        // Test builds also suppress the damage log on the battle manager context.
        if ( Build.IsTestBuild ) {
            _battleManagerContext.isBtlMgrDebugSuppressDamageLog = true;
        }
    }

    /// <summary>
    /// The wave argument is ignored, so backgrounds always come from wave 1 of the given zone, read
    /// through Meta.GD.
    /// </summary>
    protected override List<string> GetBackgroundIDs( int zone, int waveCount_no_use ) {
        return Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave( zone, 1 ).arrBackgrounds;
    }

    void PrepareWave(int zone, int wave, List<GroupSpawnBase.UnitInfo> unitInfos) {
        var dIdleSO = Views.Config.IdleBattleSO.GetStatic();
        
        // True only when a wave record already exists and names a different zone. With no wave
        // record it is false. Execute always passes wave 1, so the branch below runs either way.
        bool isFirstBattle = _battleManagerContext.hasBtlMgrWave && (int)_battleManagerContext.btlMgrWave.Zone != zone;

        float userSpawnCooltime = Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value).UserSpawnCooltime;
        float enemySpawnCooltime = dIdleSO.SpawnGap;
        // The spawners must exist before the group query below, which reads the enemy spawners
        // back to work out how many enemies are needed.
        CreateUnitSpawners( userSpawnCooltime, enemySpawnCooltime );

        #region Set Unit to Spawner
        // 스포너 준비
        BattleEntity[] enemySpawnerEntities = _battleContext.GetGroup( BattleMatcher.BattleUnitSpawner ).AsEnumerable()
                                                                    .Where(spawnerE => spawnerE.battleTeam.Value == GameEnums.TeamType.Enemy)
                                                                    .ToArray();
        var enemySpawnerCount = enemySpawnerEntities.Count();
        
        int spawnCount = dIdleSO.SpawnCount;
        // totalCount is the minimum number of enemy entries needed so that each enemy spawner can
        // get spawnCount of them.
        int totalCount = spawnCount * enemySpawnerCount;

        var newList = new List<GroupSpawnBase.UnitInfo>();
        // Repeats the wave's unit list spawnCount times. For example, 1 unit info with spawnCount
        // 2 gives 2 entries.
        for ( int i = 0; i < spawnCount; ++i ) {
            newList = newList.Concat( unitInfos ).ToList();
        }

        // Doubles the list until it reaches totalCount, so the result can go past it. Continuing
        // the example with 3 spawners, totalCount is 6, and the list grows 2 → 4 → 8. The Count >
        // 0 check stops an empty wave from looping forever.
        while ( newList.Count > 0 && newList.Count < totalCount ) {
            newList = newList.Concat( newList ).ToList();
        }

        unitInfos = newList;
        #endregion

        #region Set Unit to Party
        // 유저 파티 다시 생성필요
        WorldEntity userPartyEs = Contexts.WorldInstService.GetUserParty("Default");
        // Flags the "Default" party as modified. The flag stays set only while the "Idle" party is
        // rebuilt below and is cleared later in this method.
        if (isFirstBattle || wave == 1) {
            if ( !userPartyEs.isWorldPartyDefaultModified ) {
                userPartyEs.isWorldPartyDefaultModified = true; // 파티 리더가 변경되었으므로 아래 과정을 수행-> 어차피 idle은 상관 없긴함
            }
        }
        // Any previous "Idle" user party instance is destroyed so the rebuild starts from the
        // current "Default" members.
        var userPartyInstEs = Contexts.WorldInstService.GetUserParty( "Idle" );
        if ( userPartyInstEs != null ) {
            userPartyInstEs.Destroy();
        }

        // 파티 생성
        var worldPartyEids = userPartyEs.worldPartyUnitEids.Value
                                        .Where( eid => eid > 0 )
                                        .Select( eid => Contexts.World.GetEntityWithId( eid ).worldUnitGuid.Value )
                                        .ToList();
        var userPartyInst = Contexts.WorldInstService.CreateWorldInstUserParty( "Idle", worldPartyEids, false );
        // After the membership change, passive effects and UI stats are recalculated for the new
        // party, and the persevere-triggered set is reset to empty.
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByUserPartyMemberChange( userPartyInst );
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty( "Idle", GameEnums.TeamType.User );
        _battleContext.ReplaceBattlePersevereTriggeredWorldUnitEids(new HashSet<int>());
        #endregion

        #region Set Enemy to Party
        // 먼저 카테고리에 해당하는 적파티를 삭제
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType( _battleManagerContext.btlMgrPartyType.Value.ToString() );
        var enemyPartyInst = Contexts.WorldInstService.CreateWorldInstEnemyParty( _battleManagerContext.btlMgrPartyType.Value.ToString(), "" );

        var mobLevelRate = dIdleSO.MobLevelRate;
        foreach(var unitInfo in unitInfos) {
            // The enemy level is the wave level scaled by MobLevelRate through
            // FFInteger.FloatMulti, then cast to int, and it is never lower than 1.
            var entityInst = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitInfo.UnitID, (int)Math.Max( 1, FFInteger.FloatMulti( unitInfo.Level, mobLevelRate )), "Idle");
            // Units join the "Idle" enemy party in list order, and that order decides which
            // spawner each one gets in the round-robin below.
            Contexts.WorldInstService.JoinEnemyParty( entityInst, "Idle" );
        }
        
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange( enemyPartyInst );
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty( "Idle", GameEnums.TeamType.Enemy );
        #endregion

        /************* Wave1 시작 처리 *************/
        if ( wave == 1 ) {
            // Always Clear exist global skill at battle stage1
            foreach( var globalSkillInstE in _battleContext.GetGroup( BattleMatcher.BattleGlobalSkillInst ) ) {
                // Existing global skill instances are only flagged as destroyed here, not removed
                // immediately.
                globalSkillInstE.isBattleDestroyed = true;
            }

            // Gathers GLOBAL_SKILL passive effect instances owned by any "Default" party slot that
            // belong to the "Idle" party and are not already destroyed.
            var globalSkillPsvEffInstEs = new List<WorldEntity>();
            userPartyEs.worldPartyUnitEids.Value.ForEach( eid =>
            {
                var psvEffInstEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid( eid );
                var gSkillPsvEffInstEs =  psvEffInstEs.Where( instE => instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL
                                                                  && instE.hasWorldPassiveEffectPartyInfo
                                                                  && instE.worldPassiveEffectPartyInfo.PartyID == "Idle"
                                                                  && !instE.isWorldDestroyed );
                globalSkillPsvEffInstEs.AddRange( gSkillPsvEffInstEs );
            } );

            // Data that is not a GLOBAL_SKILL passive effect becomes null through the as cast and
            // is dropped. The skill ids are then de-duplicated.
            var globalSkillIDs = globalSkillPsvEffInstEs.Select( instE => instE.worldPassiveEffectData.Data as GameData.JsonObject.PassiveEffect_GLOBAL_SKILL)
                .Where( dPE => dPE != null ).Select( dPE => dPE.globalSkillID_s ).Distinct().ToList();
            
            // Only the first collected id becomes a global skill entity. A timer using
            // triggerInterval is added only when the skill is not an entry-type skill.
            if ( globalSkillIDs.Any() ) {
                var dGlobalSkill = Contexts.GameData.Get<GameData.JsonObject.GlobalSkill>( globalSkillIDs[0] );
                var globalSkillE = _battleContext.CreateEntity();
                globalSkillE.AddBattleGlobalSkillInst( dGlobalSkill, GameEnums.TeamType.User );
                if ( !globalSkillE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill() )
                    globalSkillE.AddBattleGlobalSkillTimer( dGlobalSkill.triggerInterval );
                globalSkillE.isDontDestroyOnReset = true;
            }
        }

        #region Initiailize States in BattleManager
        // The user count is the number of filled "Default" slots. The enemy count is spawnCount,
        // not the expanded list length. In the example above it is 2, even though 8 enemies are
        // queued.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount( new Dictionary<GameEnums.TeamType, ObscuredInt> {
                { GameEnums.TeamType.User, userPartyEs.worldPartyUnitEids.Value.Count( _ => _ > 0 ) },
                { GameEnums.TeamType.Enemy, spawnCount }
            } );
        InitializeUnitDeadCount();

        // Ends false in every case, whether the flag was set above or earlier.
        if ( userPartyEs.isWorldPartyDefaultModified ) {
            userPartyEs.isWorldPartyDefaultModified = false;
        }
        #endregion

        #region Set Unit to Spawner
        // Deals enemy eids round-robin over the spawners. For example, 8 eids over 3 spawners
        // gives chunks of 3, 3 and 2.
        var unitEidChunks = new List<List<int>>();
        for ( int i = 0; i < enemySpawnerCount; ++i ) {
            unitEidChunks.Add( new List<int>() );
        }

        var chunkIndex = 0;
        foreach ( var eid in enemyPartyInst.worldPartyUnitEids.Value ) {
            unitEidChunks[chunkIndex++].Add( eid );
            if ( chunkIndex == enemySpawnerCount ) {
                chunkIndex = 0;
            }
        }

        for ( int i = 0; i < enemySpawnerCount; ++i ) {
            // The spawned count uses Add, not Replace, which relies on these spawners having just
            // been created in this pass.
            enemySpawnerEntities[i].AddBattleUnitSpawnedCount( 0 );
            SetEnemiesToSpawner( enemySpawnerEntities[i], unitEidChunks[i] );
        }
        #endregion
        
        // The global time rate is switched to the idle config's SpeedRate only after everything
        // else is set up.
        Contexts.Meta.TimeService.SetTimeRate( dIdleSO.SpeedRate );
    }

    /// <summary>
    /// Each enemy eid gets a spawn position from GetGenPos for this spawner. The spawner gets the
    /// list as its current spawn list, and the endless spawner component gets its own separate list
    /// instance with the same entries.
    /// </summary>
    void SetEnemiesToSpawner( BattleEntity spawnerE, List<int> enemyEids ) {
        List<UnitSpawnData> unitSpawnDataList = new List<UnitSpawnData>();
        foreach( var eid in enemyEids ) {
            unitSpawnDataList.Add( new UnitSpawnData( eid, false, _battleContext.LogicService.GetGenPos( _battleContext.battleName.Value,spawnerE ) ) );
        }                
        spawnerE.ReplaceBattleUnitSpawnList( unitSpawnDataList );
        spawnerE.AddBattleEndlessSpawner( new List<UnitSpawnData>( unitSpawnDataList ) );
    }
}
