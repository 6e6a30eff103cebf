/*
 * Sets up a test PVP battle when the battle manager enters its ready state. It flags the manager
 * as ready, but builds the battle only when the previous state was None or an admin scene reload.
 * PrepareBattle sets the time limit and creates spawners plus an enemy unit dropper. It then
 * rebuilds the deck unit entities from the user and enemy parties and splits each team into six
 * in-field slots and a waiting queue. It also registers a placeholder wave and recreates the
 * user's global skill before PreloadUnits loads both sides. The work runs through
 * _battleManagerContext and _battleContext, and PARTY_ID selects the parties, passive effects and
 * preloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using GameData.JsonObject;

public class PVPTestBattleStateReadyTransitionOnEnterSystem : DeckTypeBattleStateReadyTransitionOnEnterSystemBase
{
    /// <summary>
    /// PARTY_ID "TestBattle" is used later to filter global-skill passive effects and to preload
    /// units, so it must be set before Execute runs.
    /// </summary>
    public PVPTestBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        this.PARTY_ID = "TestBattle";
        this.BATTLE_NAME = "PVPTestBattle";
        USE_ENEMY_SPAWNER_BOOST = true;
    }
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var entity = entities.SingleEntity();

        entity.isBtlMgrStateReady = true;

        // Any other source state only sets the ready flag, so entering ready again mid-battle does
        // not rebuild decks or preload units a second time.
        if (entity.btlMgrStateTransition.TransitFrom is GameEnums.BattleState.None or GameEnums.BattleState.OnAdminReLoadScene)
        {
            PrepareBattle();
            PreloadUnits();
        }
    }
    /// <summary>
    /// The base spawners come first, and then an enemy-team unit dropper is added on top of them.
    /// </summary>
    protected override void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0, float enemySpawnSpeedBoost = 0)
    {
        base.CreateUnitSpawners(userSpawnCooltime, enemySpawnCooltime, userSpawnSpeedBoost, enemySpawnSpeedBoost);

        Contexts.Meta.EntityService.CreateUnitDropper(_battleContext, GameEnums.TeamType.Enemy);
    }
    private void PrepareBattle()
    {
        var partyType = _battleManagerContext.btlMgrPartyType.Value;

        float COOLTIME = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        // The same constant is stored as both the remaining and the initial time limit, so the
        // battle starts with the full limit.
        _battleManagerContext.ReplaceBtlMgrTimeLimit(COOLTIME);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(COOLTIME);

        var battlePositionSO = Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        float userSpawnCooltime = battlePositionSO.UserSpawnCooltime;
        float SpawnSpeedBoost = battlePositionSO.InitialMoveSpeedBoost;
        // Both teams use the user spawn cooltime and the same move speed boost, so the two sides
        // spawn symmetrically.
        CreateUnitSpawners(userSpawnCooltime, userSpawnCooltime, SpawnSpeedBoost, SpawnSpeedBoost);

        //유닛 배치 처리
        var battleDeckUnits = _battleContext.GetGroup(BattleMatcher.BattleDeckUnit);
        var userParty = Contexts.WorldInstService.GetUserParty(partyType.ToString());
        var npcParty = Contexts.WorldInstService.GetEnemyParty(partyType.ToString());

        var teamEids = new Dictionary<GameEnums.TeamType, List<int>>() {
            { GameEnums.TeamType.User, userParty.worldPartyUnitEids.Value },
            { GameEnums.TeamType.Enemy, npcParty.worldPartyUnitEids.Value }
        };

        //이전 전투의 battleDeckUnit 정리
        var temp = new List<BattleEntity>();
        // GetEntities(temp) copies the group into a list, so destroying entities does not disturb
        // the loop. Clearing the old deck units first leaves one deck entity per eid for the later
        // GetEntityWithBattleDeckUnit lookups.
        foreach (var entity in battleDeckUnits.GetEntities(temp))
        {
            entity.Destroy();
        }
        foreach (var teamEid in teamEids.Values)
        {
            teamEid.ForEach((eid) =>
            {
                // An eid of zero or less marks an empty slot, and no deck entity is made for it.
                if (eid > 0) {
                    var battleDeckUnit = _battleContext.CreateEntity();
                    battleDeckUnit.AddBattleDeckUnit(eid);
                    battleDeckUnit.isDontDestroyOnReset = true;
                    // The stat HP is rounded to the nearest integer, with midpoints going to even,
                    // so 152.5 becomes 152. That value is used as both the current and the max HP.
                    var hp = (int)Math.Round(Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, partyType.ToString()).worldUIStatHP.Value); ;
                    battleDeckUnit.AddBattleDeckUnitHP(hp);
                    battleDeckUnit.AddBattleDeckUnitMaxHP(hp);

                    battleDeckUnit.AddBattleDeckTimerOFDReviveCooltime(0);
                }
            });
        }

        float joinCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");
        //BattleDeckUnit 세팅
        Dictionary<GameEnums.TeamType, ObscuredInt> btlMgrUnitEnteredCount = new Dictionary<GameEnums.TeamType, ObscuredInt>();
        // Each team gets one in-field list and one out-field list, created here unless existing
        // ones are found.
        foreach (GameEnums.TeamType team in Enum.GetValues(typeof(GameEnums.TeamType)))
        {
            var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(team);
            var outFieldUnitsEntity = _battleContext.LogicService.GetOutFieldUnitsEntity(team);
            if (inFieldUnitsEntity == null && outFieldUnitsEntity == null)
            {
                // Six slots are filled from the front of the party list. With 8 eids, slots hold
                // the first 6 and GetRange(6, 2) queues the other 2. With 4 eids, the slots are
                // [a,b,c,d,-1,-1] and the queue is empty.
                var filled = Enumerable.Repeat(-1, 6).ToList();
                var insertCount = Math.Min(teamEids[team].Count, 6);
                for (int i = 0; i < insertCount; i++)
                {
                    filled[i] = teamEids[team][i];
                }

                inFieldUnitsEntity = _battleContext.CreateEntity();
                inFieldUnitsEntity.ReplaceBattleDeckInFieldUnits(filled);
                inFieldUnitsEntity.ReplaceBattleTeam(team);

                outFieldUnitsEntity = _battleContext.CreateEntity();
                outFieldUnitsEntity.ReplaceBattleDeckOutFieldUnits(teamEids[team].GetRange(insertCount, teamEids[team].Count - insertCount));
                outFieldUnitsEntity.ReplaceBattleTeam(team);
            }

            // Units in field slots get only the initial join cooldown.
            inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.ForEach((eid) =>
            {
                if (eid > 0) {
                    var deckUnitEntity = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    deckUnitEntity.AddBattleDeckTimerJoinCooltime(joinCooltime);
                    deckUnitEntity.AddBattleDeckMaxJoinCooltime(joinCooltime);
                }
            });
            // Queued units also get the join cooldown and are flagged out-field. They get a skill
            // cooldown too, but only when their unit data has an active skill.
            outFieldUnitsEntity.battleDeckOutFieldUnits.WorldEids.ForEach((eid) =>
            {
                if (eid > 0) {
                    var deckUnitEntity = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    //V2에서는 유닛을 필드에 배치하지 않고, 대기열에 넣어둠. 해당 구조는 유닛 관련 액션 수행 시 필드로 진입하는 처리를 기반으로 되어있음.
                    if (Contexts.World.GetEntityWithId(deckUnitEntity.battleDeckUnit.WorldEid).worldGDUnit.GDUnit.ActiveSkillAvail)
                    {
                        var unitStatEntity = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, partyType.ToString());
                        deckUnitEntity.AddBattleDeckTimerSkillCooltime(unitStatEntity.worldUIStatCooltime.Value);
                        deckUnitEntity.AddBattleDeckMaxSkillCooltime(unitStatEntity.worldUIStatCooltime.Value);
                    }

                    deckUnitEntity.AddBattleDeckTimerJoinCooltime(joinCooltime);
                    deckUnitEntity.AddBattleDeckMaxJoinCooltime(joinCooltime);

                    deckUnitEntity.isBattleDeckOutField = true;
                }
            });

            // Only entries of -1 or more are counted, so the -1 padding is excluded:
            // [a,b,c,d,-1,-1] gives 4.
            btlMgrUnitEnteredCount.Add(team, inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.Count(eid => eid >= 0));
        }
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(btlMgrUnitEnteredCount);
        // The global join cooldown for the user deck starts at the same value as each unit's join
        // cooldown.
        _battleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(joinCooltime);
        _battleContext.ReplaceBattleDeckUserMaxGlobalJoinCooltime(joinCooltime);

        InitializeUnitDeadCount();

        //가상의 웨이브 데이터 등록
        {
            // A single-group wave with one monster id is registered, so wave-based logic has data
            // to read in this test battle.
            var count = 1;
            var mons = new List<string> { "F01_T1" };
            var wave = WaveSpawn.CreateSingleGroupWave(count, mons, 1, -1, 1, 1, 0, 0, 5);
            _battleManagerContext.ReplaceBtlMgrWave(-1, 1, wave);
        }

        //세팅이 끝나면 global 스킬 세팅
        var enteredGlobalSkills = _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst);
        // Global skill instances left from earlier are marked destroyed before a new one is
        // created.
        foreach (var enteredGlobalSkill in enteredGlobalSkills)
        {
            enteredGlobalSkill.isBattleDestroyed = true;
        }

        var globalSkillPsvEffInstEs = new List<WorldEntity>();
        // GLOBAL_SKILL passive effects are collected from user party units, but only those tagged
        // with this PARTY_ID and not destroyed.
        userParty.worldPartyUnitEids.Value.ForEach((eid) =>
        {
            var instEntites = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid);
            globalSkillPsvEffInstEs.AddRange(instEntites.Where(
                (instE) => instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL &&
                            instE.hasWorldPassiveEffectPartyInfo &&
                            instE.worldPassiveEffectPartyInfo.PartyID == PARTY_ID &&
                            !instE.isWorldDestroyed)
                );
        });

        var GLOBAL_GROUP_TEAM = GameEnums.TeamType.User;
        var globalSkills = globalSkillPsvEffInstEs.Select(
            (instE) => (instE.worldPassiveEffectData.Data as PassiveEffect_GLOBAL_SKILL).globalSkillID_s).Distinct()
            .ToList();
        var globalSkillsCount = globalSkills.Count;

        // After de-duplication, only the first global skill id becomes an instance, and it is
        // bound to the User team.
        if (globalSkills.Any())
        {
            var globalSkillJson = Contexts.GameData.Get<GlobalSkill>(globalSkills[0]);

            var globalSkillInstE = _battleContext.CreateEntity();
            globalSkillInstE.AddBattleGlobalSkillInst(globalSkillJson, GLOBAL_GROUP_TEAM);
            // Skills that are not entry-type get a repeating timer from triggerInterval.
            // Entry-type skills get no timer.
            if (!globalSkillInstE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
            {
                globalSkillInstE.AddBattleGlobalSkillTimer(globalSkillJson.triggerInterval);
            }

            globalSkillInstE.isDontDestroyOnReset = true;//reset되지 않고 계속 발동됨.
        }
        ProcessGlobalTypePassiveEffect(userParty, PARTY_ID, GameEnums.TeamType.User);

        IncreaseBattleLogLevel();

        CreateMonsterLog();
    }

    private void PreloadUnits()
    {
        // User units and PVP enemy units are preloaded for the same party id and battle name that
        // PrepareBattle used.
        var battleName = _battleContext.battleName.Value;
        _battleContext.LogicService.PreloadUserUnits(PARTY_ID, battleName, false);
        _battleContext.LogicService.PreloadPVPEnemyUnits(PARTY_ID, battleName, false);
    }
}
