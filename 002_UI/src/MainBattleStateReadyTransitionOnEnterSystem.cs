/*
 * Runs when the battle manager enters READY in the main field battle and builds everything a wave
 * needs before fighting starts. Execute picks wave 1 after INIT, REWARD or Restart, or the next
 * stored wave after RESULT, then calls PrepareWave and preloads the wave's units. PrepareWave
 * resets the time limit and spawners and rebuilds the "MainBattle" user party from the "Default"
 * party. It also creates the enemy party and its spawn groups, syncs deck-unit entities, their HP
 * and cooldowns, and splits the deck into in-field and out-field lists. The default party's
 * modified flag, set on wave 1 or on a zone change, forces a full deck rebuild and is cleared at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battle;
using Controllers;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using Views.Battle;
using Views.Config;
using World;
using Utilities;

public class MainBattleStateReadyTransitionOnEnterSystem : BattleStateReadyTransitionOnEnterSystem
{
    /// <summary>
    /// The spawn table for the current room; waves are looked up from it by number.
    /// </summary>
    protected BattleSpawn BattleSpawn
    {
        get
        {
            return _battleManagerContext.btlMgrRoomInfo.BattleSpawn;
        }
    }
    
    public MainBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }
    
    /// <summary>
    /// A transition is handled only when it targets READY and its delay has run out, so delayed
    /// transitions wait until a later collection.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.READY &&
               entity.btlMgrStateTransition.TransitDelay <= 0;
    }
    
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects exactly one manager entity in the collected list.
        BattleManagerEntity battleMgrE = entities.SingleEntity();
        
        battleMgrE.isBtlMgrStateReady = true;

        int zone = Contexts.World.worldMainDungeonZone.Zone;
        
        // Coming from INIT, REWARD or a restart always restarts at wave 1. Coming from RESULT moves on by one
        // from the wave number that was stored.
        if (battleMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.INIT ||
            battleMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.REWARD ||
            battleMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart)
        {
            WaveSpawn waveSpawnGen = BattleSpawn.GetWaveSpawn(1);
            
            PrepareWave(zone, waveSpawnGen);

            // After a fresh start the preload uses "MainBattle" for both names; after RESULT it
            // uses the current battle name instead.
            _battleContext.LogicService.PreloadAllUnits(waveSpawnGen, "MainBattle", "MainBattle", false);
            
            AudioController.PlaySFX("UI_BEGIN_BATTLE");
        }
        else if (battleMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.RESULT)
        {
            // This relies on btlMgrWave still holding the wave stored by the previous PrepareWave.
            WaveSpawn waveSpawnGen = BattleSpawn.GetWaveSpawn(_battleManagerContext.btlMgrWave.Wave + 1);
            PrepareWave(zone, waveSpawnGen);
            _battleContext.LogicService.PreloadAllUnits(waveSpawnGen, "MainBattle", _battleContext.battleName.Value, false);
        }
    }
    
    /// <summary>
    /// Gathers background IDs for waves 1 through waveCount in order from the zone's field wave
    /// data. For example, waveCount 3 appends waves 1, 2 and 3, and waveCount 0 returns an empty
    /// list.
    /// </summary>
    protected override List<string> GetBackgroundIDs(int zone, int waveCount)
    {
        var result = new List<string>();
        for (int i = 0; i < waveCount; i++)
        {
            var wave = i + 1;
            
            var fieldWaveInfo = Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(zone, wave);
            result.AddRange(fieldWaveInfo.arrBackgrounds);
        }
        return result;
    }
    
    /// <summary>
    /// Unlike the other battle types, the enemy spawner here also gets a group spawn list index
    /// starting at 0. PrepareWave later finds this enemy spawner by team, so the spawners must
    /// exist before that lookup.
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
            enemySpawnCooltime, enemySpawnSpeedBoost)
            .ReplaceBattleTimerGroupEnemySpawnListGen(0);
        
        // 아군 유닛 드롭용
        Contexts.Meta.EntityService.CreateUnitDropper(_battleContext, GameEnums.TeamType.User);
    }

    /// <summary>
    /// Builds a single wave. The order matters: spawners come before the enemy spawner lookup,
    /// deck-unit entities come before the in/out-field passes that read them, and the modified flag
    /// is read by several steps before it is cleared at the end.
    /// </summary>
    private void PrepareWave(int zone, WaveSpawn waveSpawnGen)
    {
        if (waveSpawnGen.Wave == 1)
        {
            // On wave 1 the HP, skill cooltime and active-effect stashes start empty, so the stash
            // restores further down find nothing and units keep their freshly computed HP.
            _battleContext.ReplaceBattleUnitStatStash(
                new Dictionary<int, ObscuredLong>(), //DicHP
                new Dictionary<int, ObscuredFloat>(), //DicSkillCooltime
                new Dictionary<int, List<AEStashData>>()); //DicActiveEffect
            
            var countChapter = Contexts.GameData.Get<FieldZoneV2>(zone);
            // The analytics event is sent only for area numbers 1 to 20. The stage number is order
            // + 1, so AreaNo 3 with order 0 logs "stage chapter3" / "3_stage1_start".
            if (countChapter.AreaNo > 0 && countChapter.AreaNo <= 20)
            {
                SDKHelper.Instance.LogEvent(string.Format("stage chapter{0}", countChapter.AreaNo), string.Format("{0}_stage{1}_start", countChapter.AreaNo, countChapter.order + 1));
            }
        }
        
        // This must be computed before ReplaceBtlMgrWave below overwrites the stored zone. It is
        // false when no wave has been stored yet.
        bool isZoneChanged = _battleManagerContext.hasBtlMgrWave && _battleManagerContext.btlMgrWave.Zone != zone;
        
        var bst = (float)Contexts.GetConstant<float>("FIELD_BATTLE_TIME_LIMIT");
        _battleManagerContext.ReplaceBtlMgrTimeLimit(bst);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(bst);
        
        int firstGroupIndex = 0;
        // The first group's UnitGap becomes the enemy spawner's cooltime, so the wave needs at
        // least one group.
        var firstGroup = waveSpawnGen.GetGroup(firstGroupIndex);
        
        var kk = BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        float spawnCool = kk.UserSpawnCooltime;
        float initUnitSpd = kk.InitialMoveSpeedBoost;
        
        CreateUnitSpawners(spawnCool, firstGroup.UnitGap, initUnitSpd);

        _battleManagerContext.ReplaceBtlMgrWave(zone, waveSpawnGen.Wave, waveSpawnGen);

        WorldEntity userDefaultPartyE = Contexts.WorldInstService.GetUserParty("Default");
        
        // A zone change or wave 1 marks the default party as modified. That forces the deck units
        // and the in/out-field lists below to be rebuilt from scratch.
        if (isZoneChanged || waveSpawnGen.Wave == 1)
        {
            if (!userDefaultPartyE.isWorldPartyDefaultModified)
                userDefaultPartyE.isWorldPartyDefaultModified = true;
        }
        
        // Any previous "MainBattle" party is destroyed and then recreated from the guids of the
        // default party's positive eids; the null-conditional covers the first run, when none
        // exists.
        Contexts.WorldInstService.GetUserParty("MainBattle")?.Destroy();
        var unitGuids = userDefaultPartyE.worldPartyUnitEids.Value.Where(eid => eid > 0)
            .Select(eid => Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value).ToList();
        
        WorldEntity userMainBtlPartyE = Contexts.WorldInstService.CreateWorldInstUserParty("MainBattle", unitGuids);
        
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByUserPartyMemberChange(userMainBtlPartyE);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty("MainBattle", GameEnums.TeamType.User);
        
        // 전투 시작시마다 새로 갈아엎는다.
        // 단 이후 워프 or 포기로 돌아왔을 때 전투가 계속 진행중인 상태라면 상태 유지.
        _battleContext.LogicService.ResetAndCreateUnitStatisticsEntities(
            userDefaultPartyE.worldPartyUnitEids.Value.Where(eid => eid > 0), GameEnums.TeamType.User);
        
        // Enemy parties of the current party type are removed immediately, so a newly created one
        // does not coexist with the old one.
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType(_battleManagerContext.btlMgrPartyType.Value.ToString());
        var enemyPartyE = Contexts.WorldInstService.CreateWorldInstEnemyParty(_battleManagerContext.btlMgrPartyType.Value.ToString());
        
        // Builds one eid list per spawn group in group order and stores it on the enemy spawner,
        // with a parallel list of units left per group. For example, groups of 3 and 2 plus a boss
        // give [[a,b,c],[d,e,boss]] and counts [3,3].
        var groupEidsList = new List<List<ObscuredInt>>();
        foreach (var groupInfo in waveSpawnGen.Groups)
        {
            var groupEid = new List<ObscuredInt>();
            foreach (var unit in groupInfo.UnitInfos)
            {
                var wldE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unit.UnitID, unit.Level, "MainBattle");
                Contexts.WorldUnitHelperService.AppendEnemyBonusData(wldE, unit.Rarity, unit.ATKFactor, unit.HPFactor, unit.GearGrade, unit.GearUpgrade);
                Contexts.WorldInstService.JoinEnemyParty(wldE, "MainBattle");
                
                groupEid.Add(wldE.id.Value);
            }
            groupEidsList.Add(groupEid);
        }

        // The boss joins the last group, which requires the wave to have at least one group.
        var bossInfo = waveSpawnGen.BossInfo;
        if (bossInfo != null)
        {
            var bossWldE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(bossInfo.UnitID, bossInfo.Level, "MainBattle");
            Contexts.WorldUnitHelperService.AppendEnemyBonusData(bossWldE, bossInfo.Rarity, bossInfo.ATKFactor, bossInfo.HPFactor, bossInfo.GearGrade, bossInfo.GearUpgrade);
            Contexts.WorldInstService.JoinEnemyParty(bossWldE, "MainBattle");

            // 보스가 있다면 제일 마지막 그룹에 넣어준다.
            groupEidsList.Last().Add(bossWldE.id.Value);
        }

        // First throws if no enemy spawner exists, which is why CreateUnitSpawners runs earlier in
        // this method.
        BattleEntity teamSpawnerE =
            _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner).AsEnumerable().First(e => e.battleTeam.Value == GameEnums.TeamType.Enemy);
        teamSpawnerE.ReplaceBattleEnemyGroupSpawnerGroupWorldEids(groupEidsList);
        
        var groupUnitLeftCounts = groupEidsList.Select(eids => (ObscuredInt) eids.Count).ToList();
        
        teamSpawnerE.ReplaceBattleEnemyGroupUnitLeftCount(groupUnitLeftCounts);
        
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyPartyE);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty("MainBattle", GameEnums.TeamType.Enemy);
        
        IGroup<BattleEntity> deckUnits = _battleContext.GetGroup(BattleMatcher.BattleDeckUnit);
        
        var eidsInParty = userDefaultPartyE.worldPartyUnitEids.Value;
        // 덱 유닛 init
        if (userDefaultPartyE.isWorldPartyDefaultModified)
        {
            var entities = new List<BattleEntity>();
            
            // The group is copied into a list before destroying, because destroying entities
            // changes the live group.
            foreach (var battleDeckUnitEntity in deckUnits.GetEntities(entities))
            {
                battleDeckUnitEntity.Destroy();
            }
        }
        
        // Deck units whose world eid is no longer in the party are dropped even when the party is
        // unmodified.
        var unitEntitiesInWorld = new List<BattleEntity>();
        foreach (var battleDeckUnitEntity in deckUnits.GetEntities(unitEntitiesInWorld))
        {
            if (!eidsInParty.Contains(battleDeckUnitEntity.battleDeckUnit.WorldEid))
            {
                battleDeckUnitEntity.Destroy();
            }
        }
        
        // For each positive eid, HP is the floored UI HP. A missing deck unit is created with that
        // HP as both current and max, survives resets and has a zero revive cooldown. An existing
        // one has the same values reset and its trigger data removed.
        userDefaultPartyE.worldPartyUnitEids.Value.ForEach(eid =>
        {
            if (eid > 0)
            {
                var unitHP = Contexts.WorldUnitHelperService.CalcUnitUIHP(eid, "MainBattle").FloorToLong();
                if (deckUnits.AsEnumerable().All(deckUnitE => deckUnitE.battleDeckUnit.WorldEid != eid))
                {
                    var battleDeckUnitE = _battleContext.CreateEntity();
                    
                    battleDeckUnitE.AddBattleDeckUnit(eid);
                    battleDeckUnitE.isDontDestroyOnReset = true;

                    battleDeckUnitE.AddBattleDeckUnitHP(unitHP);
                    battleDeckUnitE.AddBattleDeckUnitMaxHP(unitHP);
                    battleDeckUnitE.AddBattleDeckTimerOFDReviveCooltime(0f);
                }
                else
                {
                    var deckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                    deckUnitE.ReplaceBattleDeckUnitHP(unitHP);
                    deckUnitE.ReplaceBattleDeckUnitMaxHP(unitHP);
                    deckUnitE.ReplaceBattleDeckTimerOFDReviveCooltime(0f);
                    
                    _battleContext.LogicService.RemoveTriggerDataFromDeckUnit(deckUnitE);
                }
            }

        });
        
        // 게임 초기 진입 시 초기화
        if (waveSpawnGen.Wave == 1)
        {
            // Destroy existing global skill entities
            foreach (var globalSkillInstE in _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst))
            {
                // Old global skill instances are only flagged as destroyed here, not removed at
                // once.
                globalSkillInstE.isBattleDestroyed = true;
            }
            
            // create global skill entity here
            var globalSkillPsvEffInstEs = new List<WorldEntity>();
            userDefaultPartyE.worldPartyUnitEids.Value.ForEach(eid =>
            {
                var instEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid)
                    .Where(instE => instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL &&
                                    instE.hasWorldPassiveEffectPartyInfo &&
                                    instE.worldPassiveEffectPartyInfo.PartyID == "MainBattle" &&
                                    !instE.isWorldDestroyed);
                
                globalSkillPsvEffInstEs.AddRange(instEs);
            });

            // Collects the distinct global skill IDs from live GLOBAL_SKILL passive instances that
            // belong to "MainBattle" and are owned by party units.
            var globalSkillIds = globalSkillPsvEffInstEs.Select(instE =>
                    ((PassiveEffect_GLOBAL_SKILL) instE.worldPassiveEffectData.Data).globalSkillID_s)
                .Distinct().ToList();

            if (globalSkillIds.Any()) // Now you cannot use more than one global skill.
            {
                var globalSkillGD = Contexts.GameData.Get<GlobalSkill>(globalSkillIds[0]);
                var globalSkillInstE = _battleContext.CreateEntity();
                globalSkillInstE.AddBattleGlobalSkillInst(globalSkillGD, GameEnums.TeamType.User);
                // Only non-entry-type skills get a repeating timer, started at the skill's trigger
                // interval.
                if (!globalSkillInstE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
                {
                    globalSkillInstE.AddBattleGlobalSkillTimer(globalSkillGD.triggerInterval);
                }
                globalSkillInstE.isDontDestroyOnReset = true;
            }
        }
        
        // 전투 시작시마다 새로 갈아엎는다.
        // 단 이후 워프 or 포기로 돌아왔을 때 전투가 계속 진행중인 상태라면 상태 유지.
        ProcessGlobalTypePassiveEffect(userDefaultPartyE, "MainBattle");
        
        var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        var outFieldUnitsEntity = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);

        // This process is executed only once when the new scenario is recognized.
        if ((inFieldUnitsEntity == null && outFieldUnitsEntity == null) || userDefaultPartyE.isWorldPartyDefaultModified)
        {
            var worldEids = eidsInParty;
            
            // There are six in-field slots filled with -1, and the first min(count, 6) party eids
            // go into them. The remainder goes out-field. A party of 8 puts 6 in the field and 2
            // out; a party of 4 gives [a,b,c,d,-1,-1] and an empty out-field list.
            var inFieldEids = Enumerable.Repeat(-1, 6).ToList();
            var updatedUnitsCount = Math.Min(worldEids.Count, 6);
            for (int i = 0; i < updatedUnitsCount; i++)
            {
                inFieldEids[i] = worldEids[i];
            }
            
            inFieldUnitsEntity?.Destroy();
            inFieldUnitsEntity = _battleContext.CreateEntity();
            inFieldUnitsEntity.ReplaceBattleDeckInFieldUnits(inFieldEids);
            inFieldUnitsEntity.ReplaceBattleTeam(GameEnums.TeamType.User);
            
            outFieldUnitsEntity?.Destroy();
            outFieldUnitsEntity = _battleContext.CreateEntity();
            outFieldUnitsEntity.ReplaceBattleDeckOutFieldUnits(worldEids.GetRange(updatedUnitsCount, worldEids.Count - updatedUnitsCount));
            outFieldUnitsEntity.ReplaceBattleTeam(GameEnums.TeamType.User);
            
            // Both list entities survive resets, which is how the split carries over to later
            // waves.
            if (!inFieldUnitsEntity.isDontDestroyOnReset) inFieldUnitsEntity.isDontDestroyOnReset = true;
            if (!outFieldUnitsEntity.isDontDestroyOnReset) outFieldUnitsEntity.isDontDestroyOnReset = true;
        }
        
        // The same initial join cooldown is applied to every deck unit's join timer and maximum,
        // and to the team-wide global join timer.
        float joinCooltime = (float)Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");

        inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.ForEach(eid =>
        {
            if (eid > 0)
            {
                var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                var unitStatE = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, "MainBattle");

                battleDeckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxSkillCooltime(unitStatE.worldUIStatCooltime.Value);
                
                // 게임 시작시 제외
                if (_battleContext.hasBattleUnitStatStash && _battleContext.battleUnitStatStash.DicHP.ContainsKey(eid))
                {
                    var stash = _battleContext.battleUnitStatStash.DicHP;
                    
                    battleDeckUnitE.ReplaceBattleDeckUnitHP(stash[eid]);
                    battleDeckUnitE.ReplaceBattleDeckUnitRemainHP(stash[eid]);
                    stash.Remove(eid);
                    
                    _battleContext.ReplaceBattleUnitStatStash(stash, _battleContext.battleUnitStatStash.DicSkillCooltime, _battleContext.battleUnitStatStash.DicActiveEffect);
                }
            }
        });
        
        outFieldUnitsEntity.battleDeckOutFieldUnits.WorldEids.ForEach(eid =>
        {
            if (eid > 0)
            {
                var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);

                WorldEntity unitWldE = Contexts.World.GetEntityWithId(battleDeckUnitE.battleDeckUnit.WorldEid);
                WorldEntity unitStatE = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, "MainBattle");
                
                // 스킬이 활성화되어있고
                if(unitWldE.worldGDUnit.GDUnit.ActiveSkillAvail)
                {
                    // 쿨타임이 없을 때와, 월드가 처음부터 새로 만들어졌을 때 현재값으로 초기화
                    if (!battleDeckUnitE.hasBattleDeckTimerSkillCooltime || userDefaultPartyE.isWorldPartyDefaultModified)
                        battleDeckUnitE.ReplaceBattleDeckTimerSkillCooltime(unitStatE.worldUIStatCooltime.Value);
                }
                
                battleDeckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxSkillCooltime(unitStatE.worldUIStatCooltime.Value);
                
                // 게임 시작시가 아니라면
                if (_battleContext.hasBattleUnitStatStash && _battleContext.battleUnitStatStash.DicHP.ContainsKey(eid))
                {
                    var stash = _battleContext.battleUnitStatStash.DicHP;
                    
                    battleDeckUnitE.ReplaceBattleDeckUnitHP(stash[eid]);
                    battleDeckUnitE.ReplaceBattleDeckUnitRemainHP(stash[eid]);
                    stash.Remove(eid);
                    
                    _battleContext.ReplaceBattleUnitStatStash(stash, _battleContext.battleUnitStatStash.DicSkillCooltime, _battleContext.battleUnitStatStash.DicActiveEffect);
                }
                
                // Out-field units get their out-field passive effects removed and then
                // reactivated, so each preparation starts from a fresh set for that unit.
                battleDeckUnitE.isBattleDeckOutField = true;

                _battleContext.LogicService.RemovePassiveEffectForTriggerOFD(eid);
                _battleContext.LogicService.ActivatePassiveEffectsForTriggerOFD(eid);
            }
        });
        
        _battleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(joinCooltime);
        _battleContext.ReplaceBattleDeckUserMaxGlobalJoinCooltime(joinCooltime);
        
        // The user count includes only positive in-field eids whose deck unit has HP above zero;
        // the enemy count is every unit info in the wave.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(new Dictionary<GameEnums.TeamType, ObscuredInt>
        {
            { GameEnums.TeamType.User, inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.Count(eid => eid > 0 && (long)_battleContext.GetEntityWithBattleDeckUnit(eid).battleDeckUnitHP.Value > 0)},
            { GameEnums.TeamType.Enemy, waveSpawnGen.GetAllUnitInfos().Count }
        });

        InitializeUnitDeadCount();
        
        // Unmodify userdefaultparty.
        if (userDefaultPartyE.isWorldPartyDefaultModified)
        {
            userDefaultPartyE.isWorldPartyDefaultModified = false;
        }
        
        // Increase user unit's battle log view level
        IncreaseBattleLogLevel();
        
        CreateMonsterLog();
    }
}
