/*
 * For room battles, whenever an enemy-team spawner component is added or replaced, the system
 * turns every non-negative unit id in the current enemy party into a spawn entry. Each entry gets
 * a position from GetGenPos. If the room's battle-spawn data for the current wave reports a valid
 * boss, the first entry is flagged as boss.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Battle;
using World;

/// <summary>
/// Room RoomType_Battle 用的 Spawner
/// </summary>
public class RoomTypeBattleEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    public RoomTypeBattleEnemyUnitSpawnListGenSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitSpawner.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitSpawner && entity.hasBattleTeam && entity.battleTeam.Value == GameEnums.TeamType.Enemy;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        // The party type is read once per batch, so every entity in the batch uses the same party.
        var partyType = _battleManagerContext.btlMgrPartyType.Value.ToString();

        foreach (var e in entities)
        {
            var enemyParty = Contexts.WorldInstService.GetEnemyParty(partyType);

            var unitSpawnList = new List<UnitSpawnData>();
            foreach (int enemyUnitEid in enemyParty.worldPartyUnitEids.Value)
            {
                // Negative ids are skipped: ids 4, -1 and 7 give two entries, for 4 and 7.
                if (enemyUnitEid >= 0)
                {
                    unitSpawnList.Add(new UnitSpawnData(enemyUnitEid, false, _battleContext.LogicService.GetGenPos(_battleContext.battleName.Value, e)));
                }
            }

            var waveCmd = _battleManagerContext.btlMgrWave;

            var waveSpawn = _battleManagerContext.btlMgrRoomInfo.BattleSpawn.GetWaveSpawn(waveCmd.Wave);

            if (waveSpawn.IsBossValid)
            {
                unitSpawnList[0].IsBoss = true;
            }

            e.ReplaceBattleUnitSpawnList(unitSpawnList);
        }
    }
}
