/*
 * Handles entry to Ready for the Eclipse battle, tagging its parties and preloads with its own
 * party ID and battle name. Outside auto-clear mode it defers to the base room handling. In
 * auto-clear mode a battle start builds one combined enemy party from the first unit of every wave
 * but the last, and leaving that fight loads the last wave through PrepareWave. The auto-clear
 * setup runs timer, spawners, wave record, enemy party, user global skills and passives, deck
 * units, then entered counts, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

public class EclipseBattleStateReadyTransitionOnEnterSystem :
RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public EclipseBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        PARTY_ID = "Eclipse";
        BATTLE_NAME = "EclipseBattle";
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // The auto-clear flag is read from the battle manager context on each entry to Ready, so
        // the path is chosen per transition.
        if (_battleManagerContext.isBtlMgrEclipseAutoClear)
        {
            ProcessAutoClearReady(entities);
            return;
        }

        base.Execute(entities);
    }

    private void ProcessAutoClearReady(List<BattleManagerEntity> entities)
    {
        var battleManagerEntity = entities.SingleEntity();

        battleManagerEntity.isBtlMgrStateReady = true;

        // Five origin states count as a start here; a state named in neither branch only sets the
        // Ready flag.
        if (
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.None ||
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.WaveCleared ||
            // the battle's start (or its restart), as the base reads it
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.INITIAL ||
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.BATTLE_METHODS_INITIALIZED ||
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart
        )
        {
            var enemyUnitInfos = GetAutoClearEnemyUnitInfos();
            PrepareAutoClearWave(enemyUnitInfos);

            // Preloading goes by unit ID from the combined list rather than from a wave spawn.
            _battleContext.LogicService.PreloadAllUnits(
                enemyUnitInfos.Select(unitInfo => unitInfo.UnitID),
                PARTY_ID,
                BATTLE_NAME
            );

            Controllers.AudioController.PlaySFX("UI_BEGIN_BATTLE");
        }
        else if (
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.DropReward ||
            battleManagerEntity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.BATTLE_ROUND_CLEAN_UP
        )
        {
            // After the combined wave is won (the Victory exit hands on to the round's clean-up), the battle goes straight
            // to the last wave.
            var waveCount = BattleSpawn.GetTotalWaveCount();
            // Example: with 4 waves, waves 1 to 3 supply the combined fight and wave 4 is loaded
            // here.
            var waveSpawn = BattleSpawn.GetWaveSpawn(waveCount);

            PrepareWave(waveSpawn);

            _battleContext.LogicService.PreloadAllUnits(waveSpawn, PARTY_ID, BATTLE_NAME);
        }
    }

    private void PrepareAutoClearWave(List<FF.Res.GroupSpawnBase.UnitInfo> enemyUnitInfos)
    {
        float battleTimeLimit = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        _battleManagerContext.ReplaceBtlMgrTimeLimit(battleTimeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(battleTimeLimit);

        var battlePositionSO = Views.Config.BattlePositionSO.GetStaticForBattleName(
            _battleContext.battleName.Value
        );

        float userSpawnCooltime = battlePositionSO.UserSpawnCooltime;
        float userSpawnBoost = battlePositionSO.InitialMoveSpeedBoost;
        // Enemy spawners copy the user cooldown and move-speed boost only when
        // USE_ENEMY_SPAWNER_BOOST is set; otherwise both are 0.
        float enemySpawnCooltime = USE_ENEMY_SPAWNER_BOOST ? userSpawnCooltime : 0f;
        float enemySpawnBoost = USE_ENEMY_SPAWNER_BOOST ? userSpawnBoost : 0f;

        CreateUnitSpawners(userSpawnCooltime, enemySpawnCooltime, userSpawnBoost, enemySpawnBoost);

        // The combined fight is recorded as wave 1 with no spawn data behind it.
        _battleManagerContext.ReplaceBtlMgrWave(
            -1,
            1,
            null
        );

        CreateAutoClearEnemyParty(enemyUnitInfos);

        var userParty = Contexts.WorldInstService.GetUserParty(PARTY_ID);

        ProcessUserGlobalSkill(1, userParty);

        ProcessGlobalTypePassiveEffect(
            party_e: userParty,
            instPartyID: PARTY_ID,
            team_type: GameEnums.TeamType.User
        );

        ProcessDeckUnit(1, userParty);

        var inFieldEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);

        // The user count takes positive in-field eids whose deck unit still has HP above 0;
        // example: [3, 8, -1, -1, -1, -1] with unit 8 at 0 HP gives 1. The enemy count is the
        // number of combined units.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(new()
        {
            {
                GameEnums.TeamType.User,
                inFieldEntity.battleDeckInFieldUnits.WorldEids.Count(eid => eid > 0 && _battleContext.GetEntityWithBattleDeckUnit(eid).battleDeckUnitHP.Value > 0)
            },
            {
                GameEnums.TeamType.Enemy,
                enemyUnitInfos.Count
            }
        });

        InitializeUnitDeadCount();

        IncreaseBattleLogLevel();

        CreateMonsterLog();
    }

    private void CreateAutoClearEnemyParty(List<FF.Res.GroupSpawnBase.UnitInfo> enemyUnitInfos)
    {
        // Unlike the deck-type PrepareWave, units join in list order with no empty slots and no
        // cap on their number, and UI stats for the whole enemy party are recalculated after the
        // passives.
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType(PARTY_ID);

        var worldPartyEntity = Contexts.WorldInstService.CreateWorldInstEnemyParty(PARTY_ID);

        foreach (var unitInfo in enemyUnitInfos)
        {
            var unitEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                unitInfo.UnitID,
                unitInfo.Level,
                PARTY_ID
            );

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

        Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(worldPartyEntity);
        Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(PARTY_ID, GameEnums.TeamType.Enemy);
    }

    private List<FF.Res.GroupSpawnBase.UnitInfo> GetAutoClearEnemyUnitInfos()
    {
        var waveCount = BattleSpawn.GetTotalWaveCount();

        // Take(waveCount - 1) leaves out the last wave, so a single-wave battle yields an empty
        // list; each kept wave contributes only the first entry of GetAllUnitInfos(true).
        return BattleSpawn.GetAllWaveSpawns()
            .Take(waveCount - 1) //마지막 웨이브는 어차피 원정 UI에서 조합 뽑기를 진행하기 때문에 자동으로 처치할 필요가 없다.
            .Select(spawn => spawn.GetAllUnitInfos(true).First())
            .ToList();
    }
}
