/*
 * Prepares an Arena deck battle when the battle manager's Ready flag is set, but builds anything
 * only when the previous state was Initial or Finished. PrepareBattle sets the time limit and
 * creates spawners plus an enemy dropper. It then rebuilds one deck entity per party member and
 * splits each team into six in-field slots and a bench, each with cooltimes. It also stores
 * entered counts and a wave, replaces the global skill entity and runs the party's global passive
 * effects. PreloadUnits counts unit data ids across both parties for the view service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using Views.Config;

// ArenaRoom uses DeckTypeBattle.
public class ArenaBattleStateReadyTransitionOnEnterSystem : DeckTypeBattleStateReadyTransitionOnEnterSystemBase
{
    /// <summary>
    /// PARTY_ID is what PrepareBattle passes to the stat and HP calculations and matches against
    /// each passive effect's party info.
    /// </summary>
    public ArenaBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        PARTY_ID = "Arena";
        BATTLE_NAME = "ArenaBattle";
        USE_ENEMY_SPAWNER_BOOST = true;
    }
        
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        BattleManagerEntity btlMgrEntity = entities.SingleEntity();
        btlMgrEntity.isBtlMgrStateReady = true;

        // Trigger PrepareBattle only when first going combat.
        switch (btlMgrEntity.btlMgrStateTransition.TransitFrom)
        {
            // Only Initial or Finished as the previous state leads to preparation; any other
            // previous state just sets the flag, so existing deck entities and timers are kept.
            case GameEnums.BattleState.Initial:
            case GameEnums.BattleState.Finished:
                PrepareBattle();
                PreloadUnits();
                break;
        }
    }

    /// <summary>
    /// PrepareBattle passes the user cooltime and speed boost for both teams, so both sides spawn
    /// with the same values; an enemy-side unit dropper is added after the base spawners.
    /// </summary>
    protected override void CreateUnitSpawners(float userSpawnCooltime, float enemySpawnCooltime, float userSpawnSpeedBoost = 0, float enemySpawnSpeedBoost = 0)
    {
        base.CreateUnitSpawners(userSpawnCooltime, enemySpawnCooltime, userSpawnSpeedBoost, enemySpawnSpeedBoost);

        Contexts.Meta.EntityService.CreateUnitDropper(_battleContext, GameEnums.TeamType.Enemy);
    }
    
    /// <summary>
    /// The order of steps matters: deck unit entities must exist before the cooltime loops fetch
    /// them by world id, and each team's in-field entity must exist before the entered counts read
    /// it.
    /// </summary>
    void PrepareBattle()
    {
        GameEnums.PartyType partyType = _battleManagerContext.btlMgrPartyType.Value;
        float battleTimeLimit = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        // The same limit is stored as both the running and the initial value, so the countdown
        // starts full.
        _battleManagerContext.ReplaceBtlMgrTimeLimit(battleTimeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(battleTimeLimit);

        var bPSO = BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
        float userSpawnCooltime = bPSO.UserSpawnCooltime;
        float userSpawnSpeedBoost = bPSO.InitialMoveSpeedBoost;

        CreateUnitSpawners(userSpawnCooltime, userSpawnCooltime, userSpawnSpeedBoost, userSpawnSpeedBoost);

        // LogicalUnitEntities need to be cleaned first
        IGroup<BattleEntity> exLUEs = _battleContext.GetGroup(BattleMatcher.BattleDeckUnit);
        // Entities are copied into a buffer first because destroying them while enumerating the
        // live group would change it mid-loop.
        List<BattleEntity> exLUBuffer = new List<BattleEntity>();
        foreach (BattleEntity ex_be in exLUEs.GetEntities(exLUBuffer))
        {
            ex_be.Destroy();
        }

        WorldEntity userPartyEnt = Contexts.WorldInstService.GetUserParty(partyType.ToString());
        WorldEntity enemyPartyEnt = Contexts.WorldInstService.GetEnemyParty(partyType.ToString());

        // Passive effects are refreshed for the current members before each team's UI stats are
        // recomputed under PARTY_ID; the per-unit HP and cooltime reads below use the same party.
        Contexts.WorldUnitHelperService.UpdatePassiveEffectByUserPartyMemberChange(userPartyEnt);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(PARTY_ID, GameEnums.TeamType.User);

        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyPartyEnt);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(PARTY_ID, GameEnums.TeamType.Enemy);

        var partyMemberLists = new Dictionary<GameEnums.TeamType, List<int>>()
        {
            { GameEnums.TeamType.User, userPartyEnt.worldPartyUnitEids.Value },
            { GameEnums.TeamType.Enemy, enemyPartyEnt.worldPartyUnitEids.Value }
        };

        // Create deck unit entities and assign the unit information to them.
        partyMemberLists.Values.ToList().ForEach(list =>
            list.ForEach(eid =>
            {
                // Ids of zero or less are empty slots and get no deck entity, which is why every
                // later lookup by world id is guarded the same way.
                if (eid > 0)
                {
                    // Create Entity
                    BattleEntity be = _battleContext.CreateEntity();
                    // Deck Unit
                    be.AddBattleDeckUnit(eid);
                    be.isDontDestroyOnReset = true;
                    // HP
                    long hp = Utilities.FFInteger.FloorToLong(Contexts.WorldUnitHelperService.CalcUnitUIHP(eid, PARTY_ID));
                    // HP is floored to a whole number and used for both current and max, e.g. a UI
                    // HP of 1234.7 stores 1234 in each.
                    be.AddBattleDeckUnitHP(hp);
                    be.AddBattleDeckUnitMaxHP(hp);
                    // OFD Timer
                    be.AddBattleDeckTimerOFDReviveCooltime(0);
                }
            })
        );

        // One constant feeds every unit's join cooltime timer and max as well as the user's global
        // join cooltime.
        float unitSpawnCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");

        #region BATTLE parameters

        foreach (GameEnums.TeamType teamType in Enum.GetValues(typeof(GameEnums.TeamType)))
        {
            BattleEntity battleInFieldUnitsEnt = _battleContext.LogicService.GetInFieldUnitsEntity(teamType);
            BattleEntity battleOutFieldUnitsEnt = _battleContext.LogicService.GetOutFieldUnitsEntity(teamType);
            // Slot entities are created only when neither exists yet; if they survive from an
            // earlier preparation they are reused as they are, and only the cooltimes below are
            // added.
            if (battleInFieldUnitsEnt == null && battleOutFieldUnitsEnt == null)
            {
                List<int> fieldUnitsEids = Enumerable.Repeat(-1, 6).ToList();
                // Up to six members fill the in-field slots from the front and the rest are
                // benched, e.g. 8 members fill all six slots and GetRange(6, 2) benches two, while
                // 4 members leave slots 4 and 5 at -1.
                int inFieldDeckSize = Math.Min(partyMemberLists[teamType].Count, 6);
                for (int i = 0; i < inFieldDeckSize; i++)
                {
                    fieldUnitsEids[i] = partyMemberLists[teamType][i];
                }

                battleInFieldUnitsEnt = _battleContext.CreateEntity();
                battleInFieldUnitsEnt.ReplaceBattleDeckInFieldUnits(fieldUnitsEids);
                battleInFieldUnitsEnt.ReplaceBattleTeam(teamType);

                battleOutFieldUnitsEnt = _battleContext.CreateEntity();
                battleOutFieldUnitsEnt.ReplaceBattleDeckOutFieldUnits(partyMemberLists[teamType].GetRange(inFieldDeckSize, partyMemberLists[teamType].Count - inFieldDeckSize));
                battleOutFieldUnitsEnt.ReplaceBattleTeam(teamType);
            }

            // In-field units get only a join cooltime; the skill cooltime and the out-field flag
            // are set for benched units alone.
            battleInFieldUnitsEnt.battleDeckInFieldUnits.WorldEids
            .ForEach(eid =>
            {
                if (eid > 0)
                {
                    // Entity
                    var be = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    // Join cooltime
                    be.AddBattleDeckTimerJoinCooltime(unitSpawnCooltime);
                    be.AddBattleDeckMaxJoinCooltime(unitSpawnCooltime);
                }
            });

            battleOutFieldUnitsEnt.battleDeckOutFieldUnits.WorldEids
            .ForEach(eid =>
            {
                if (eid > 0)
                {
                    // Entity
                    var be = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    // Skill cooltime
                    if (Contexts.World.GetEntityWithId(be.battleDeckUnit.WorldEid).worldGDUnit.GDUnit.ActiveSkillAvail)
                    {
                        // Only units whose data allows an active skill get a skill timer, starting
                        // equal to its max at the unit's UI stat cooltime for this party type.
                        var unitEnt = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, partyType.ToString());
                        be.AddBattleDeckTimerSkillCooltime(unitEnt.worldUIStatCooltime.Value);
                        be.AddBattleDeckMaxSkillCooltime(unitEnt.worldUIStatCooltime.Value);
                    }

                    // Join cooltime
                    be.AddBattleDeckTimerJoinCooltime(unitSpawnCooltime);
                    be.AddBattleDeckMaxJoinCooltime(unitSpawnCooltime);

                    be.isBattleDeckOutField = true;
                }
            });
        }

        var btlMgrUnitLevels = new Dictionary<GameEnums.TeamType, ObscuredInt>();
        foreach (GameEnums.TeamType teamType in Enum.GetValues(typeof(GameEnums.TeamType)))
        {
            // Counts occupied in-field slots, skipping the -1 fillers, e.g. a 4-member party gives
            // 4 for its team; the int converts implicitly to ObscuredInt.
            int count = _battleContext.LogicService.GetInFieldUnitsEntity(teamType).battleDeckInFieldUnits.WorldEids.Count(eid => eid >= 0);
            btlMgrUnitLevels.Add(teamType, count);
        }
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(btlMgrUnitLevels);

        _battleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(unitSpawnCooltime);
        _battleContext.ReplaceBattleDeckUserMaxGlobalJoinCooltime(unitSpawnCooltime);

        InitializeUnitDeadCount();

        // Create wave according to waves param.
        var wave = FF.Res.WaveSpawn.CreateSingleGroupWave(1, new List<string>() { "F01_T1" }, unitLevel: 1, unitGap: 5f);
        _battleManagerContext.ReplaceBtlMgrWave(-1, 1, wave);

        #endregion

        #region BattleGlobalSkill

        // Remove existing BattleGlobalSkills.
        var skillEnts = _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst);
        // Old global skill entities are only flagged destroyed, which adds a component without
        // taking them out of this group, so the live group is iterated directly.
        foreach (var ent in skillEnts)
        {
            ent.isBattleDestroyed = true;
        }

        // Get all GS passive effects from this party.
        var globalSkillPsvEffInstEs = new List<WorldEntity>();
        // Collects live GLOBAL_SKILL passive effects owned by user party members whose party info
        // names this party; effects without party info or already destroyed are left out.
        userPartyEnt.worldPartyUnitEids.Value
        .ForEach(eid =>
        {
            var psvInstEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid);
            var gsPsvInstEs = psvInstEs.Where(instE => instE.worldPassiveEffectData.Type == GameEnums.PassiveEffectType.GLOBAL_SKILL &&
                                                       instE.hasWorldPassiveEffectPartyInfo &&
                                                       instE.worldPassiveEffectPartyInfo.PartyID == PARTY_ID &&
                                                       !instE.isWorldDestroyed);
            globalSkillPsvEffInstEs.AddRange(gsPsvInstEs);
        });

        // Global Skill
        var globalSkillIds = globalSkillPsvEffInstEs
        .Select(instE => (instE.worldPassiveEffectData.Data as PassiveEffect_GLOBAL_SKILL).globalSkillID_s)
        .Distinct()
        .ToList();
        // Ids are de-duplicated, and only the first becomes a user-team global skill entity, so
        // any further distinct ids are ignored.
        if (globalSkillIds.Any())
        {
            var gsData = Contexts.GameData.Get<GlobalSkill>(globalSkillIds[0]);
            var gsEnt = _battleContext.CreateEntity();
            gsEnt.AddBattleGlobalSkillInst(gsData, GameEnums.TeamType.User);
            // Entry-type skills get no timer; others get one starting at the data's trigger
            // interval.
            if (!gsEnt.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
            {
                gsEnt.AddBattleGlobalSkillTimer(gsData.triggerInterval);
            }
            gsEnt.isDontDestroyOnReset = true;

        }

        #endregion

        // Effect party proc.
        ProcessGlobalTypePassiveEffect(userPartyEnt, PARTY_ID, GameEnums.TeamType.User);

        IncreaseBattleLogLevel();
        CreateMonsterLog();
    }

    void PreloadUnits()
    {
        var unitIdCountDict = new Dictionary<string, int>();

        GameEnums.PartyType partyType = _battleManagerContext.btlMgrPartyType.Value;
        WorldEntity userPartyEnt = Contexts.WorldInstService.GetUserParty(partyType.ToString());
        WorldEntity enemyPartyEnt = Contexts.WorldInstService.GetEnemyParty(partyType.ToString());
        
        var partyMemberLists = new List<int>();
        partyMemberLists.AddRange(userPartyEnt.worldPartyUnitEids.Value);
        partyMemberLists.AddRange(enemyPartyEnt.worldPartyUnitEids.Value);

        foreach (int eid in partyMemberLists)
        {
            // As in PrepareBattle, eids of zero or less are empty slots and are skipped.
            if (eid > 0)
            {
                string id_s = Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s;
                if (!unitIdCountDict.ContainsKey(id_s))
                {
                    unitIdCountDict.Add(id_s, 0);
                }

                // Counts members per unit data id, e.g. three members sharing one id give that id
                // a count of 3.
                unitIdCountDict[id_s] += 1;
            }
        }

        // The battle name is a literal here, the same value the constructor gives BATTLE_NAME.
        Contexts.Meta.ViewService.PreloadUnits(unitIdCountDict, "ArenaBattle");
    }
}
