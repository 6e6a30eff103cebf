/*
 * Sets up a room-type battle each time the battle manager reaches the READY state. Execute picks
 * wave 1 after a fresh start, method initialization or restart, or the next wave after a round
 * clean-up. It then hands that wave to PrepareWave, which resets the time limit, builds spawners,
 * records the wave, creates the enemy party, applies the user's global skill and passive effects,
 * rebuilds or refreshes the deck, and stores entered-unit counts. PARTY_ID, BATTLE_NAME and the
 * two flags are never assigned in this class but steer every step. Deck and global-skill entities
 * are flagged isDontDestroyOnReset so they persist across a reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.Res;
using GameData.JsonObject;
using Utilities;
using World;

public abstract class RoomTypeBattleStateReadyTransitionOnEnterSystemBase : BattleStateReadyTransitionOnEnterSystem
{
    /// <summary>
    /// Keys the user and enemy world parties, the passive-effect filter and unit stat lookups for
    /// this battle.
    /// </summary>
    protected string PARTY_ID;
    protected string BATTLE_NAME;
    /// <summary>
    /// When true, enemies are created per group and the enemy spawner receives per-group world eids
    /// and remaining counts; when false, one flat list is created.
    /// </summary>
    protected bool USE_GROUP_SPAWN;
    /// <summary>
    /// When true, the enemy spawner copies the user's cooldown and move speed boost instead of
    /// using the first group's UnitGap with no boost.
    /// </summary>
    protected bool USE_ENEMY_SPAWNER_BOOST;

    public RoomTypeBattleStateReadyTransitionOnEnterSystemBase(BattleManagerContext battleManagerContext) : base(battleManagerContext) { }

    /// <summary>
    /// Reacts to any add or replace of the state transition component; Filter narrows this to ready
    /// transitions.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) =>
        context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);

    /// <summary>
    /// A READY transition still waiting on a positive delay, such as 0.5, is skipped until its
    /// delay reaches zero or below.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity) =>
        entity.hasBtlMgrStateTransition &&
        entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.READY &&
        entity.btlMgrStateTransition.TransitDelay <= 0f;

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // Assumes exactly one battle manager entity was collected.
        var btlMgrE = entities.SingleEntity();
        // The ready flag is set for every accepted transition, but only the two source-state
        // branches below prepare a wave.
        btlMgrE.isBtlMgrStateReady = true;

        // Transition to ready
        if (btlMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.INITIAL ||
            btlMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.BATTLE_METHODS_INITIALIZED ||
            btlMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart)
        {
            // Waves are numbered from 1. A fresh start, one right after the battle methods are
            // initialized, or a restart, always begins at wave 1.
            var waveSpawn = BattleSpawn.GetWaveSpawn(1);
            // PrepareWave runs before preloading, so the enemy party for this wave already exists
            // when units are preloaded.
            PrepareWave(waveSpawn);
            _battleContext.LogicService.PreloadAllUnits(waveSpawn, PARTY_ID, BATTLE_NAME);
            Controllers.AudioController.PlaySFX("UI_BEGIN_BATTLE");
        }        
        else if (btlMgrE.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.BATTLE_ROUND_CLEAN_UP)
        {
            // The wave number comes from btlMgrWave, which PrepareWave set for the finished wave;
            // after wave 2 this requests wave 3.
            var nextWaveSpawn = BattleSpawn.GetWaveSpawn(_battleManagerContext.btlMgrWave.Wave + 1);
            PrepareWave(nextWaveSpawn);
            _battleContext.LogicService.PreloadAllUnits(nextWaveSpawn, PARTY_ID, BATTLE_NAME);
        }
    }

    /// <summary>
    /// Both parameters are ignored. The result holds the bgs of every RoomStage row whose roomID
    /// matches the current room, in table order, and is empty if none match.
    /// </summary>
    protected override List<string> GetBackgroundIDs(int zone_no_use, int waveCount_no_use)
    {
        ObscuredString roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
        return Contexts.Meta.GD.GetList<RoomStage>().Where(item => (ObscuredString)item.roomID == roomID).Select(item => item.bgs).ToList();
    }

    /// <summary>
    /// Both spawn points share SpawnCenterY and use per-side X positions from the battle-name
    /// config; only the user side gets a unit dropper.
    /// </summary>
    protected override void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0.0f, float enemySpawnSpeedBoost = 0.0f)
    {
        var battlePos = Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        Contexts.Meta.EntityService.CreateSpawnPoint(_battleContext, GameEnums.TeamType.User, new Vector2(battlePos.SpawnLocXUser, battlePos.SpawnCenterY), userSpawnCooltime, userSpawnSpeedBoost, defaultSpawner: true);
        var enemySpawnerE = Contexts.Meta.EntityService.CreateSpawnPoint(_battleContext, GameEnums.TeamType.Enemy, new Vector2(battlePos.SpawnLocXEnemy, battlePos.SpawnCenterY), enemySpawnCooltime, enemySpawnSpeedBoost, defaultSpawner: true);

        if (USE_GROUP_SPAWN)
        {
            // Group spawning starts the enemy spawner's group list timer at 0.
            enemySpawnerE.ReplaceBattleTimerGroupEnemySpawnListGen(0);
        }

        Contexts.Meta.EntityService.CreateUnitDropper(_battleContext, GameEnums.TeamType.User);
    }

    protected virtual void PrepareWave(WaveSpawn waveSpawnGen)
    {
        // The limit and its initial copy are reset on every wave, so each wave gets the full
        // constant.
        var battleTimeLimit = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        _battleManagerContext.ReplaceBtlMgrTimeLimit(battleTimeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(battleTimeLimit);

        var battlePos = Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        var userSpawnerCoolTime = battlePos.UserSpawnCooltime;
        var userMoveSpeedBoost = battlePos.InitialMoveSpeedBoost;

        var firstGroupIndex = 0;
        // The enemy spawner's cooldown is the UnitGap of group 0, so the wave needs at least one
        // group.
        var firstGroupEnemySpawnerCooltime = waveSpawnGen.GetGroup(firstGroupIndex).UnitGap;

        // With the boost flag, a user cooldown of 2 and a boost of 0.3 give the enemy 2 and 0.3;
        // without it, the enemy gets group 0's UnitGap and 0.
        CreateUnitSpawners(userSpawnerCoolTime, USE_ENEMY_SPAWNER_BOOST ? userSpawnerCoolTime : firstGroupEnemySpawnerCooltime, userMoveSpeedBoost, USE_ENEMY_SPAWNER_BOOST ? userMoveSpeedBoost : 0.0f);

        var battleManagerE = _battleManagerContext;
        // The wave number stored here is what Execute adds 1 to after the next round clean-up.
        battleManagerE.ReplaceBtlMgrWave(-1, waveSpawnGen.Wave, waveSpawnGen);
        // Must follow CreateUnitSpawners, because CreateEnemyParty looks up the enemy spawner
        // entity in group mode.
        CreateEnemyParty(waveSpawnGen);

        var userWorldPartyE = Contexts.WorldInstService.GetUserParty(PARTY_ID);
        ProcessUserGlobalSkill(waveSpawnGen.Wave, userWorldPartyE);
        ProcessGlobalTypePassiveEffect(userWorldPartyE, PARTY_ID, GameEnums.TeamType.User);
        // ProcessDeckUnit must run before the count below, because it creates the in-field entity
        // on wave 1.
        ProcessDeckUnit(waveSpawnGen.Wave, userWorldPartyE);
        // Example: in-field eids [5, 8, -1, -1, -1, -1], where unit 8 has 0 HP, give a user count
        // of 1.
        var inDeckE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        // User units are counted only if they are in a filled slot (eid > 0) and have HP above
        // zero. Enemy units are counted from the wave's unit list.
        battleManagerE.ReplaceBtlMgrUnitEnteredCount(new Dictionary<GameEnums.TeamType, ObscuredInt>
        {
            { GameEnums.TeamType.User, inDeckE.battleDeckInFieldUnits.WorldEids.Count(eid => eid > 0 && _battleContext.GetEntityWithBattleDeckUnit(eid).battleDeckUnitHP.Value > 0) },
            { GameEnums.TeamType.Enemy, waveSpawnGen.GetAllUnitInfos().Count }
        });
        InitializeUnitDeadCount();
        
        IncreaseBattleLogLevel();
        CreateMonsterLog();
    }

    protected string GetRoomID() => _battleManagerContext.btlMgrRoomInfo.RoomID;
    protected int GetRoomGrade() => _battleManagerContext.btlMgrRoomInfo.RoomGrade;
    protected int GetRoomLevel() => _battleManagerContext.btlMgrRoomInfo.RoomLevel;
    protected BattleSpawn BattleSpawn => _battleManagerContext.btlMgrRoomInfo.BattleSpawn;

    protected virtual void CreateEnemyParty(WaveSpawn waveSpawn)
    {
        // Existing enemy parties for PARTY_ID are destroyed first, so units from the previous wave
        // are not carried into the new party.
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType(PARTY_ID);
        var enemyWorldPartyE = Contexts.WorldInstService.CreateWorldInstEnemyParty(PARTY_ID);

        if (USE_GROUP_SPAWN)
        {
            // One eid list per group, in group order, so index i matches waveSpawn.Groups[i].
            var groupUnitWorldEidsOfWave = new List<List<ObscuredInt>>();
            foreach (var groupSpawn in waveSpawn.Groups)
            {
                var groupUnitWorldEids = new List<ObscuredInt>();
                foreach (var unitInfo in groupSpawn.UnitInfos)
                {
                    ObscuredInt unitWorldEid;
                    var worldUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitInfo.UnitID, unitInfo.Level, PARTY_ID);
                    Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldUnitE, unitInfo.Rarity, unitInfo.ATKFactor, unitInfo.HPFactor, unitInfo.GearGrade, unitInfo.GearUpgrade);
                    Contexts.WorldInstService.JoinEnemyParty(worldUnitE, PARTY_ID);
                    unitWorldEid = (ObscuredInt)worldUnitE.id.Value;
                    groupUnitWorldEids.Add(unitWorldEid);
                }
                groupUnitWorldEidsOfWave.Add(groupUnitWorldEids);
            }
            // The boss joins the last group's list; Last() needs at least one group to exist.
            if (waveSpawn.BossInfo != null) 
            {
                ObscuredInt unitWorldEid;
                var bossUnitInfo = waveSpawn.BossInfo;
                var worldUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(bossUnitInfo.UnitID, bossUnitInfo.Level, PARTY_ID);
                Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldUnitE, bossUnitInfo.Rarity, bossUnitInfo.ATKFactor, bossUnitInfo.HPFactor, bossUnitInfo.GearGrade, bossUnitInfo.GearUpgrade);
                Contexts.WorldInstService.JoinEnemyParty(worldUnitE, PARTY_ID);
                unitWorldEid = (ObscuredInt)worldUnitE.id.Value;
                groupUnitWorldEidsOfWave.Last().Add(unitWorldEid);
            }
            // Takes the first enemy-team spawner created earlier in PrepareWave by
            // CreateUnitSpawners.
            var _enemySpawner = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner)
                .AsEnumerable().First(e => e.battleTeam.Value == GameEnums.TeamType.Enemy);
            _enemySpawner.ReplaceBattleEnemyGroupSpawnerGroupWorldEids(groupUnitWorldEidsOfWave);
            // Left counts start at each group's size, boss included; two groups of 3 and 2 plus a
            // boss give [3, 3].
            var groupUnitCntOfWave = groupUnitWorldEidsOfWave.Select(eids => (ObscuredInt)eids.Count).ToList();
            _enemySpawner.ReplaceBattleEnemyGroupUnitLeftCount(groupUnitCntOfWave);
        }
        else
        {
            // Without grouping, each unit is created and joined, and nothing is handed to the
            // spawner.
            var unitSpawn = waveSpawn.GetAllUnitInfos(true);
            foreach (var unitInfo in unitSpawn)
            {
                var worldUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitInfo.UnitID, unitInfo.Level, PARTY_ID);
                Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldUnitE, unitInfo.Rarity, unitInfo.ATKFactor, unitInfo.HPFactor, unitInfo.GearGrade, unitInfo.GearUpgrade);
                Contexts.WorldInstService.JoinEnemyParty(worldUnitE, PARTY_ID);
            }
        }

        // Passive effects and UI stats are recalculated once, after every member has joined.
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyWorldPartyE);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(PARTY_ID, GameEnums.TeamType.Enemy);
    }

    /// <summary>
    /// Only acts on wave 1. It marks old global skill instances destroyed, gathers live
    /// GLOBAL_SKILL effects that party units own for this party, and spawns one instance.
    /// </summary>
    protected void ProcessUserGlobalSkill(int wave, WorldEntity userPartyE)
    {
        if (wave != 1) { return; }

        foreach (var entity in _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst))
        {
            // These entities are flagged for destruction rather than destroyed on the spot.
            entity.isBattleDestroyed = true;
        }

        // Collects all passive effect skills the specified party has
        var globalSkillPsvEffInstEs = new List<WorldEntity>();
        userPartyE.worldPartyUnitEids.Value.ForEach(eid =>
        {
            var globalSkillPsvEffInstEfOwnedByPartyUnit = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid)
                    .Where(instE => instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL &&
                                    instE.hasWorldPassiveEffectPartyInfo && instE.worldPassiveEffectPartyInfo.PartyID == PARTY_ID &&
                                    !instE.isWorldDestroyed);
            globalSkillPsvEffInstEs.AddRange(globalSkillPsvEffInstEfOwnedByPartyUnit);
            return;
        });
        // Distinct removes repeats when several units carry the same global skill.
        var globalSkillIDs = globalSkillPsvEffInstEs.Select(instE => (instE.worldPassiveEffectData.Data as PassiveEffect_GLOBAL_SKILL).globalSkillID_s).Distinct().ToList();

        if (globalSkillIDs.Any())
        {
            // Only the first distinct ID is used, in party-unit order then query order; any other
            // IDs are ignored.
            var globalSkillID = globalSkillIDs[0];
            var globalSkillData = Contexts.GameData.Get<GlobalSkill>(globalSkillID);
            var inst = _battleContext.CreateEntity();
            inst.AddBattleGlobalSkillInst(globalSkillData, GameEnums.TeamType.User);
            // Entry-type skills get no timer; all others repeat on triggerInterval.
            if (!inst.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
            {
                inst.AddBattleGlobalSkillTimer(globalSkillData.triggerInterval);
            }
            // Keeps the skill instance alive across a reset, so later waves keep the one made on
            // wave 1.
            inst.isDontDestroyOnReset = true;
        }
    }

    /// <summary>
    /// Ensures each filled party slot has a deck unit entity at full HP. It builds or keeps the
    /// in-field and out-field lists, restores stashed HP, and resets join and skill cooldowns.
    /// </summary>
    protected void ProcessDeckUnit(int wave, WorldEntity userPartyE)
    {
        var deckUnits = _battleContext.GetGroup(BattleMatcher.BattleDeckUnit);

        if (wave == 1)
        {
            // Wave 1 clears the stat stash and destroys all deck units, so the loop below
            // recreates every unit from scratch.
            _battleContext.ReplaceBattleUnitStatStash(new Dictionary<int, ObscuredLong>(), new Dictionary<int, ObscuredFloat>(), new Dictionary<int, List<AEStashData>>());
            var battleDeckUnitEs = new List<BattleEntity>();
            // GetEntities copies the group into a buffer, so destroying entities does not change
            // the collection being iterated.
            foreach (var deckUnitE in deckUnits.GetEntities(battleDeckUnitEs))
            {
                deckUnitE.Destroy();
            }

            // Statistics entities are made only for filled slots (eid > 0).
            _battleContext.LogicService.ResetAndCreateUnitStatisticsEntities(
                userPartyE.worldPartyUnitEids.Value.Where(eid => eid > 0), GameEnums.TeamType.User);
        }

        userPartyE.worldPartyUnitEids.Value.ForEach(eid =>
        {
            if (eid > 0)
            {
                // Full HP comes from the unit's UI HP for this party and is stored as a long.
                var unitUIHP = (long)Contexts.WorldUnitHelperService.CalcUnitUIHP(eid, PARTY_ID).FloorToLong();
                // Create battle deck unit entity if this world unit is not registered
                if (deckUnits.AsEnumerable().All(deckUnitE => deckUnitE.battleDeckUnit.WorldEid != eid))
                {
                    var battleDeckUnit = _battleContext.CreateEntity();
                    battleDeckUnit.AddBattleDeckUnit(eid);
                    battleDeckUnit.isDontDestroyOnReset = true;
                    battleDeckUnit.AddBattleDeckUnitHP(unitUIHP);
                    battleDeckUnit.AddBattleDeckUnitMaxHP(unitUIHP);
                    battleDeckUnit.AddBattleDeckTimerOFDReviveCooltime(0);
                }
                else
                {
                    // A unit kept from earlier waves gets full HP, full max HP, a zero revive
                    // cooldown and no leftover trigger data.
                    var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                    battleDeckUnitE.ReplaceBattleDeckUnitHP(unitUIHP);
                    battleDeckUnitE.ReplaceBattleDeckUnitMaxHP(unitUIHP);
                    battleDeckUnitE.ReplaceBattleDeckTimerOFDReviveCooltime(0);

                    _battleContext.LogicService.RemoveTriggerDataFromDeckUnit(battleDeckUnitE);
                }
            }
        });

        var deckUnitEids = userPartyE.worldPartyUnitEids.Value;
        var battleInDeckUnitE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        var battleOutDeckUnitE = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);
        // The deck is rebuilt on wave 1 or when neither list exists; otherwise the current
        // in-field and out-field split is kept.
        if ((battleInDeckUnitE == null && battleOutDeckUnitE == null) || wave == 1)
        {
            // Battle 플로우가 리셋되어 새로 시작한다면 Deck을 새로 만들어줌
            var inDeckUnitEids = Enumerable.Repeat(-1, 6).ToList();
            var numInDeckUnitEids = Math.Min(deckUnitEids.Count, 6);
            for (var i = 0; i < numInDeckUnitEids; i++)
            {
                inDeckUnitEids[i] = deckUnitEids[i];
            }
            battleInDeckUnitE?.Destroy();
            battleInDeckUnitE = _battleContext.CreateEntity();
            battleInDeckUnitE.ReplaceBattleDeckInFieldUnits(inDeckUnitEids);
            battleInDeckUnitE.ReplaceBattleTeam(GameEnums.TeamType.User);

            battleOutDeckUnitE?.Destroy();
            battleOutDeckUnitE = _battleContext.CreateEntity();
            battleOutDeckUnitE.ReplaceBattleDeckOutFieldUnits(deckUnitEids.GetRange(numInDeckUnitEids, deckUnitEids.Count - numInDeckUnitEids));
            battleOutDeckUnitE.ReplaceBattleTeam(GameEnums.TeamType.User);

            // Both new list entities persist across a reset.
            if (!battleInDeckUnitE.isDontDestroyOnReset)
            {
                battleInDeckUnitE.isDontDestroyOnReset = true;
            }
            if (!battleOutDeckUnitE.isDontDestroyOnReset)
            {
                battleOutDeckUnitE.isDontDestroyOnReset = true;
            }
        }

        // Join cooltime 초기화
        var joinCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");

        battleInDeckUnitE.battleDeckInFieldUnits.WorldEids.ForEach(eid =>
        {
            if (eid > 0)
            {
                var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                var unitStatE = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, PARTY_ID);

                battleDeckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxSkillCooltime(unitStatE.worldUIStatCooltime.Value);

                // Stashed HP overrides the full HP set above, and each value is used only once.
                // The entry is removed and the stash replaced so the component change is applied.
                if (_battleContext.hasBattleUnitStatStash && _battleContext.battleUnitStatStash.DicHP.ContainsKey(eid))
                {
                    var _DicHP = _battleContext.battleUnitStatStash.DicHP;
                    battleDeckUnitE.ReplaceBattleDeckUnitHP(_DicHP[eid]);
                    battleDeckUnitE.ReplaceBattleDeckUnitRemainHP(_DicHP[eid]);
                    _DicHP.Remove(eid);
                    _battleContext.ReplaceBattleUnitStatStash(_DicHP, _battleContext.battleUnitStatStash.DicSkillCooltime, _battleContext.battleUnitStatStash.DicActiveEffect);
                }
            }
        });
        battleOutDeckUnitE.battleDeckOutFieldUnits.WorldEids.ForEach(eid =>
        {
            if (eid > 0)
            {
                var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                var worldUnitE = Contexts.World.GetEntityWithId(battleDeckUnitE.battleDeckUnit.WorldEid);
                var unitStatE = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, PARTY_ID);

                if (worldUnitE.worldGDUnit.GDUnit.ActiveSkillAvail)
                {
                    // The skill cooldown timer is set to full only if it is missing or this is
                    // wave 1; otherwise it carries over between waves.
                    if (!battleDeckUnitE.hasBattleDeckTimerSkillCooltime || wave == 1)
                    {
                        battleDeckUnitE.ReplaceBattleDeckTimerSkillCooltime(unitStatE.worldUIStatCooltime.Value);
                    }
                }

                battleDeckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
                battleDeckUnitE.ReplaceBattleDeckMaxSkillCooltime(unitStatE.worldUIStatCooltime.Value);

                if (_battleContext.hasBattleUnitStatStash && _battleContext.battleUnitStatStash.DicHP.ContainsKey(eid))
                {
                    var _DicHP = _battleContext.battleUnitStatStash.DicHP;
                    battleDeckUnitE.ReplaceBattleDeckUnitHP(_DicHP[eid]);
                    battleDeckUnitE.ReplaceBattleDeckUnitRemainHP(_DicHP[eid]);
                    _DicHP.Remove(eid);
                    _battleContext.ReplaceBattleUnitStatStash(_DicHP, _battleContext.battleUnitStatStash.DicSkillCooltime, _battleContext.battleUnitStatStash.DicActiveEffect);
                }

                // OFD에 있을 경우 충전형 스킬 사용 불가 처리
                battleDeckUnitE.isBattleDeckOutField = true;
                // The OFD-trigger passive effects are removed before activation, for each
                // out-field unit on every wave.
                _battleContext.LogicService.RemovePassiveEffectForTriggerOFD(eid);
                _battleContext.LogicService.ActivatePassiveEffectsForTriggerOFD(eid);
            }
        });

        // The team-wide join cooldown and its maximum start at the same constant used for each
        // unit.
        _battleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(joinCooltime);
        _battleContext.ReplaceBattleDeckUserMaxGlobalJoinCooltime(joinCooltime);
    }
}
