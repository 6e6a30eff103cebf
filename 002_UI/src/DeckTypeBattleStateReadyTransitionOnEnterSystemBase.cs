/*
 * Sets up each wave of a deck-style battle when the battle manager enters the Ready state. A
 * reactive collector watches state-transition entities, Filter keeps those headed to Ready with no
 * delay left, and Execute picks the wave from the state being left, then hands its spawn data to
 * PrepareWave and to the unit preloader. PrepareWave builds the enemy party, creates deck-unit
 * entities for both teams, splits each team into in-field and out-field lists, and on wave 1 alone
 * clears leftover deck units and global skills. Deck units and the AI team list are flagged to
 * survive resets, so later waves find and keep them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public abstract class DeckTypeBattleStateReadyTransitionOnEnterSystemBase : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public DeckTypeBattleStateReadyTransitionOnEnterSystemBase(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    /// <summary>
    /// The collector fires when a BtlMgrStateTransition component is added to a battle-manager
    /// entity; Filter then narrows those entities to the ones this system acts on.
    /// </summary>
    protected override Entitas.ICollector<BattleManagerEntity> GetTrigger(Entitas.IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // Passes only transitions whose target is Ready and whose TransitDelay is zero or below,
        // so a transition set with a positive delay is not handled until that delay has run down.
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Ready && entity.btlMgrStateTransition.TransitDelay <= 0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects exactly one collected battle-manager entity.
        var battleManagerEntity = entities.SingleEntity();

        battleManagerEntity.isBtlMgrStateReady = true;

        // The state being left picks the wave: a fresh start (None) or a cleared wave loads wave
        // 1, and leaving DropReward loads the wave after the one stored in btlMgrWave. From any
        // other state only the Ready flag is set.
        if (
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.None 
            ||
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.WaveCleared
        )
        {
            var waveSpawn = BattleSpawn.GetWaveSpawn(1);

            PrepareWave(waveSpawn);

            _battleContext.LogicService.PreloadAllUnits(waveSpawn, PARTY_ID, BATTLE_NAME);
        }
        else if (battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.DropReward)
        {
            // Example: with wave 2 recorded by the last PrepareWave call, leaving DropReward loads
            // wave 3.
            var waveSpawn = BattleSpawn.GetWaveSpawn(_battleManagerContext.btlMgrWave.Wave + 1);

            PrepareWave(waveSpawn);

            _battleContext.LogicService.PreloadAllUnits(waveSpawn, PARTY_ID, BATTLE_NAME);
        }
    }

    /// <summary>
    /// Only the spawn's first group, index 0, is used. A group of more than 8 units returns before
    /// anything changes, leaving wave record, timer, spawners and parties as they were; 8 is the
    /// number of usable unit slots in the layout below.
    /// </summary>
    protected override void PrepareWave(FF.Res.WaveSpawn waveSpawnGen)
    {
        int currentGroup = 0;

        var group = waveSpawnGen.GetGroup(currentGroup);

        if (group.UnitCount > 8)
        {
            return;
        }

        // Stores the wave number that Execute reads back to choose the next wave after DropReward.
        _battleManagerContext.ReplaceBtlMgrWave(-1, waveSpawnGen.Wave, waveSpawnGen);

        // The room time limit constant sets both the running limit and its initial value, so each
        // wave starts with a full clock.
        float battleTimeLimit = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        _battleManagerContext.ReplaceBtlMgrTimeLimit(battleTimeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(battleTimeLimit);

        var battlePositionSO = Views.Config.BattlePositionSO.GetStaticForBattleName(
            _battleContext.battleName.Value
        );

        float userSpwanCoolTime = battlePositionSO.UserSpawnCooltime;

        // The arguments run user cooldown, enemy cooldown, user boost, enemy boost: enemies here
        // spawn at the group's UnitGap and neither side gets a move-speed boost.
        CreateUnitSpawners(userSpwanCoolTime, group.UnitGap, 0f, 0f);

        //오른쪽 유닛 파티 처리
        //--기존에 존재하는 UnitParty 파기
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType(PARTY_ID);

        // The new enemy party is made after the old one is destroyed, so units of the previous
        // wave never carry over into it.
        WorldEntity enemyPartyEntity = Contexts.WorldInstService.CreateWorldInstEnemyParty(PARTY_ID);

        // Ten slots, all null to start. Units go in slots 0 to 4 and 6 to 8; slots 5 and 9 stay
        // null. Example: with 7 units, units 0 to 4 fill slots 0 to 4, and units 5 and 6 go in
        // slots 6 and 7.
        List<FF.Res.GroupSpawnBase.UnitInfo> awakenInfos = Enumerable.Repeat((FF.Res.GroupSpawnBase.UnitInfo)null, 10).ToList();
        int unitCount = group.UnitCount;
        int i = 0;
        for (int j = 0; j < 10; j++)
        {
            if (i == unitCount)
            {
                break;
            }

            // A slot past the end of UnitInfos gets null even while i is still below UnitCount,
            // and so stays empty.
            FF.Res.GroupSpawnBase.UnitInfo unitInfo = i < group.UnitInfos.Count ? group.UnitInfos[i]: null;

            if (j < 5)
            {
                awakenInfos[j] = unitInfo;
            }
            else if (j > 5 && j < 9)
            {
                awakenInfos[j] = unitInfo;
            }

            // i advances only on usable slots, so slots 5 and 9 take no unit; since UnitCount is
            // at most 8 here, the 8 usable slots always hold every unit before the loop ends.
            if (j < 5 || (j > 5 && j < 9))
            {
                i++;
            }
        }

#region AddUnitEnemy
        // Each of the ten slots makes exactly one JoinEnemyParty call in slot order, with null
        // passed for empty slots.
        foreach(var unitInfo in awakenInfos)
        {
            if (unitInfo == null)
            {
                Contexts.WorldInstService.JoinEnemyParty(null, PARTY_ID);
                continue;
            }

            var unitEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                unitInfo.UnitID,
                unitInfo.Level,
                PARTY_ID
            );

            // Rarity, attack and HP factors and gear values from the spawn data are applied on top
            // of the unit created at its level.
            Contexts.WorldUnitHelperService.AppendEnemyBonusData(
                unitE: unitEntity,
                rarity: unitInfo.Rarity,
                atkFactor: unitInfo.ATKFactor,
                hpFactor: unitInfo.HPFactor,
                gearGrade: unitInfo.GearGrade,
                gearUpgrade: unitInfo.GearUpgrade
            );

            Contexts.WorldInstService.JoinEnemyParty(unitEntity, PARTY_ID);
        }

        // Passive effects are recomputed once, after the whole party has joined, rather than per
        // unit.
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyPartyEntity);
#endregion

        var battleDeckUnitGoup = _battleContext.GetGroup(BattleMatcher.BattleDeckUnit);

        if (waveSpawnGen.Wave == 1)
        {
            // Wave 1 starts a new run: the stat stash is emptied and every deck unit left from an
            // earlier stage is destroyed. On later waves existing deck units, with their current
            // HP, are kept.
            _battleContext.ReplaceBattleUnitStatStash(new(), new(), new()); //초기화 작업

            // The entities are copied into a new list first, because each Destroy takes an entity
            // out of the group while the loop runs.
            var allBattleDeckUnitEntities = battleDeckUnitGoup.GetEntities(new());

            //이전 스테이지에서 남아있는 유닛이 있다면 파괴
            foreach (var battleUnitEntity in allBattleDeckUnitEntities)
            {
                battleUnitEntity.Destroy();
            }
        }

        var userParty = Contexts.WorldInstService.GetUserParty(PARTY_ID);

        // Both teams' unit eid lists, in party order, drive deck-unit creation and the
        // in-field/out-field split below.
        Dictionary<GameEnums.TeamType, List<int>> eidsContainer = new()
        {
            { GameEnums.TeamType.User, userParty.worldPartyUnitEids.Value },
            { GameEnums.TeamType.Enemy, enemyPartyEntity.worldPartyUnitEids.Value }
        };

        foreach (var eids in eidsContainer.Values)
        {
            eids.ForEach(eid => {

                // Eids of zero or below mark empty slots and get no deck unit; eids that already
                // have a kept deck unit get no second one.
                if (eid > 0 && _battleContext.GetEntityWithBattleDeckUnit(eid) == null)
                {
                    // A new deck unit starts at full HP, read from the unit's HP stat for this
                    // party, with no revive cooldown, and is kept across resets.
                    BattleEntity battleDeckUnitEntityWillBeAdd = _battleContext.CreateEntity();

                    battleDeckUnitEntityWillBeAdd.AddBattleDeckUnit(eid);

                    battleDeckUnitEntityWillBeAdd.isDontDestroyOnReset = true;

                    // Example: an HP stat of 250.5 becomes 250 and 251.5 becomes 252, as
                    // Math.Round rounds halves to the even integer.
                    int maxHP = (int)Math.Round(Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, PARTY_ID).worldUIStatHP.Value);
                    battleDeckUnitEntityWillBeAdd.AddBattleDeckUnitHP(maxHP);
                    battleDeckUnitEntityWillBeAdd.AddBattleDeckUnitMaxHP(maxHP);
                    
                    battleDeckUnitEntityWillBeAdd.AddBattleDeckTimerOFDReviveCooltime(0f);
                }
            });
        }

        Dictionary<GameEnums.TeamType, ObscuredInt> unitCountContainer = new();

        var allTeamType = Enum.GetValues(typeof(GameEnums.TeamType));

        foreach(GameEnums.TeamType teamType in allTeamType)
        {
            var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(teamType);
            var outFieldUnitsEntity = _battleContext.LogicService.GetOutFieldUnitsEntity(teamType);

            // The split is built only when a team has neither list yet, so later waves keep the
            // in-field and out-field lists they already have.
            if (inFieldUnitsEntity == null && outFieldUnitsEntity == null)
            {
                // Six in-field slots start at -1 and the first six eids fill them in order; eids
                // beyond six go out-field. Example: 10 eids put the first 6 in-field and the last
                // 4 out-field; 4 eids fill slots 0 to 3, leave two -1 slots and give an empty
                // out-field list.
                var inFieldWorldEids = Enumerable.Repeat(-1, 6).ToList();

                int in_iterCount = Math.Min(eidsContainer[teamType].Count, 6);

                for (int ii = 0; ii < in_iterCount; ii++)
                {
                    inFieldWorldEids[ii] = eidsContainer[teamType][ii];
                }

                inFieldUnitsEntity = _battleContext.CreateEntity();

                inFieldUnitsEntity.ReplaceBattleDeckInFieldUnits(inFieldWorldEids);
                inFieldUnitsEntity.ReplaceBattleTeam(teamType);

                outFieldUnitsEntity = _battleContext.CreateEntity();

                int startIndexForOutField = in_iterCount;
                int countForOutField = eidsContainer[teamType].Count - startIndexForOutField;

                outFieldUnitsEntity.ReplaceBattleDeckOutFieldUnits(eidsContainer[teamType].GetRange(startIndexForOutField, countForOutField));
                outFieldUnitsEntity.ReplaceBattleTeam(teamType);
            }

            // Every in-field unit with a positive eid waits the initial join cooldown; its timer
            // and maximum start equal.
            inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.ForEach(eid => 
            {
                if (eid > 0)
                {
                    var battleDeckUnitEntity = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    float joinCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");

                    battleDeckUnitEntity.AddBattleDeckTimerJoinCooltime(joinCooltime);
                    battleDeckUnitEntity.AddBattleDeckMaxJoinCooltime(joinCooltime);
                }
            });

            // Out-field units get the same join cooldown and, when their unit data allows an
            // active skill, a skill cooldown timer and maximum both set to the unit's cooldown
            // stat; they are also flagged as out-field.
            outFieldUnitsEntity.battleDeckOutFieldUnits.WorldEids.ForEach(eid => 
            {
                if (eid > 0)
                {
                    var battleDeckUnitEntity = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    var wd_de = Contexts.World.GetEntityWithId(battleDeckUnitEntity.battleDeckUnit.WorldEid);

                    //스킬이 유효하면 : 스킬 쿨 설정
                    if (wd_de.worldGDUnit.GDUnit.ActiveSkillAvail == true)
                    {
                        var worldUnitStatEntity = Contexts.WorldUnitHelperService.GetUnitStatEntity(
                            eid: eid,
                            partyID: PARTY_ID
                        );
                        
                        battleDeckUnitEntity.AddBattleDeckTimerSkillCooltime(worldUnitStatEntity.worldUIStatCooltime.Value);
                        battleDeckUnitEntity.AddBattleDeckMaxSkillCooltime(worldUnitStatEntity.worldUIStatCooltime.Value);
                    }

                    float joinCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");

                    battleDeckUnitEntity.AddBattleDeckTimerJoinCooltime(joinCooltime);
                    battleDeckUnitEntity.AddBattleDeckMaxJoinCooltime(joinCooltime);

                    battleDeckUnitEntity.isBattleDeckOutField = true;
                }
            });

            // Counts in-field slots not holding -1; example: [12, 15, -1, -1, -1, -1] counts 2.
            unitCountContainer.Add(teamType, inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.Count(eid => eid >= 0));
        }

        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(unitCountContainer);

        // Only the enemy team is AI-controlled, and the list entity is kept across resets.
        _battleManagerContext.ReplaceBtlMgrAITeamList(new()
        {
            GameEnums.TeamType.Enemy
        });

        _battleManagerContext.btlMgrAITeamListEntity.isDontDestroyOnReset = true;

        //1 wave global skill set
        if (waveSpawnGen.Wave == 1)
        {
            //남아있는 global skill destroy처리
            foreach (BattleEntity globalSkillEntity in _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst))
            {
                // Global skill instances from an earlier run are flagged destroyed before a new
                // one is chosen.
                globalSkillEntity.isBattleDestroyed = true;
            }

            //방 시작시 1stage에서만 global skill이 보유 중인 것을 찾아 자동으로 사용한다.
            
            List<WorldEntity> globalSkillPsvEffInstEs = new();
            
            userParty.worldPartyUnitEids.Value.ForEach(eid => {
                
                // Collects live GLOBAL_SKILL passive-effect instances owned by each user-party
                // unit and tagged with this party ID.
                var worldPsvEffInstEs = from instE in Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid)
                    where
                        instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL &&
                        instE.hasWorldPassiveEffectPartyInfo == true && instE.worldPassiveEffectPartyInfo.PartyID == PARTY_ID &&
                        instE.isWorldDestroyed == false
                    select instE;

                globalSkillPsvEffInstEs.AddRange(worldPsvEffInstEs);
            });

            // Duplicate skill IDs are dropped, keeping first-seen order, and only the first ID
            // becomes an instance. Example: if the first unit carries skill X and a later unit
            // carries X and Y, the list is X, Y and only X is created.
            List<ObscuredString> firstSetGlobalSkillIDs = globalSkillPsvEffInstEs
                .Select(instE =>
                    (instE.worldPassiveEffectData.Data as GameData.JsonObject.PassiveEffect_GLOBAL_SKILL).globalSkillID_s
                ).Distinct()
                .ToList();

            if (firstSetGlobalSkillIDs.Any())
            {
                var gameDataGlobalSkill = Contexts.GameData.Get<GameData.JsonObject.GlobalSkill>(firstSetGlobalSkillIDs[0]);

                BattleEntity battleGlobalSkillEntity = _battleContext.CreateEntity();
                
                battleGlobalSkillEntity.AddBattleGlobalSkillInst(
                    gameDataGlobalSkill,
                    GameEnums.TeamType.User
                );

                //주의 : 시전 시간제 global skill은 타이머를 사용하지 않음.
                if (!battleGlobalSkillEntity.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
                {
                    // Other skills fire on a timer that starts at the skill's trigger interval.
                    battleGlobalSkillEntity.AddBattleGlobalSkillTimer(gameDataGlobalSkill.triggerInterval);
                }

                battleGlobalSkillEntity.isDontDestroyOnReset = true;
            }
        }

        // User global-type passive effects are processed on every wave, not only on wave 1.
        ProcessGlobalTypePassiveEffect(
            party_e: userParty,
            instPartyID: PARTY_ID,
            team_type: GameEnums.TeamType.User
        );

        // The wave finishes by raising the battle log level and recording the monster log.
        IncreaseBattleLogLevel();
        
        CreateMonsterLog();
    }
}
