/*
 * When the incident-essence spawn timer on a spawner entity runs out, the system moves to the next
 * step of the room incident's spawn table. It creates that step's enemy units in the world at the
 * step's level, adds the step's bonus data and joins each unit to the enemy party. The units are
 * then preloaded, the spawner gap is set from spawnCool, party passives and UI stats are
 * recomputed, and positions are taken from GetGenPos. The timer is re-armed with the step's
 * interval only while steps remain.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData;
using GameData.JsonObject;
using Battle;
using UnityEngine;
using World;
using System.Numerics;

public class IncidentEssenceBattleEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    public IncidentEssenceBattleEnemyUnitSpawnListGenSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleTimerInciEsncEnemySpawnListGen);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleTimerInciEsncEnemySpawnListGen &&
               entity.battleTimerInciEsncEnemySpawnListGen.Value <= 0 &&
               entity.hasTimer;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            var incidentID = _battleManagerContext.btlMgrRoomInfo.RoomID;
            var spawnTable = Contexts.GameData.Get<RoomIncident>(incidentID).SpawnTable;

            // Once the stored index equals the table's last step index, no further step is
            // generated.
            if (e.hasBattleSpawnerIncidentDefGroupIndex)
            {
                var index = spawnTable.GetLastStep().index;

                if (e.battleSpawnerIncidentDefGroupIndex.Value == index)
                {
                    return;
                }

                e.ReplaceBattleSpawnerIncidentDefGroupIndex(e.battleSpawnerIncidentDefGroupIndex.Value + 1);
            }
            else
            {
                e.AddBattleSpawnerIncidentDefGroupIndex(0);
            }

            var groupIndex = e.battleSpawnerIncidentDefGroupIndex.Value;

            // The current step index is also stored on the battle-manager context.
            _battleManagerContext.ReplaceBtlMgrIncidentDefCurrentGroupIndex(groupIndex);

            // Steps are looked up by groupIndex + 1, so index 0 reads the step for value 1.
            var group = spawnTable.GetStepForValue(groupIndex + 1);

            var partyType = _battleManagerContext.btlMgrPartyType.Value.ToString();

            List<string> unitIdsInGroup5 = group.spawn1UnitIDs;

            int unitLevel = group.unitLevel;

            List<WorldEntity> enemyUnitEntity = new List<WorldEntity>();

            foreach (string enemyID in unitIdsInGroup5)
            {
                WorldEntity enemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(enemyID, unitLevel, partyType);

                Contexts.WorldUnitHelperService.AppendEnemyBonusData(enemyUnit, group.unit_rarity, (float)group.unit_atkFactor,
                    (float)group.unit_hpFactor, group.unit_gearGrade, group.unit_gearUpgrade);

                // Units join the party before the passive and stat refresh below, so those
                // calculations include the new units.
                Contexts.WorldInstService.JoinEnemyParty(enemyUnit, partyType);

                enemyUnitEntity.Add(enemyUnit);
            }

            _battleContext.LogicService.PreloadEnemyUnits(unitIdsInGroup5, _battleContext.battleName.Value, true);

            float groupGap = (float)group.spawnCool;

            e.ReplaceBattleUnitSpawner(groupGap);

            WorldEntity enemyParty = Contexts.WorldInstService.GetEnemyParty(partyType);

            Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyParty);

            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(partyType, GameEnums.TeamType.Enemy);

            List<UnitSpawnData> battleUnitSpawnList = new List<UnitSpawnData>();

            foreach (WorldEntity unitEntity in enemyUnitEntity)
            {
                System.Numerics.Vector2 pos = _battleContext.LogicService.GetGenPos(_battleContext.battleName.Value, e);

                battleUnitSpawnList.Add(new UnitSpawnData(unitEntity.id.Value, false, pos));
            }

            // With a last step index of 2, the timer is re-armed after indices 0 and 1 but not
            // after 2.
            if (e.battleSpawnerIncidentDefGroupIndex.Value < spawnTable.GetLastStep().index)
            {
                e.ReplaceBattleTimerInciEsncEnemySpawnListGen(group.stepInterval);
            }
            e.ReplaceBattleUnitSpawnList(battleUnitSpawnList);
        }
    }
}
