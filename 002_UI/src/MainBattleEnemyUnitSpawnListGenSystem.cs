/*
 * For Stage Mode, whenever an enemy-team spawner component is added or replaced, the system builds
 * a spawn list from every unit id in the MainBattle enemy party. Each unit gets its own position
 * from GetGenPos. If the wave info for the current zone and wave has a stage equal to the wave
 * number and is marked as boss, the first entry is flagged as boss.
 */
using System.Collections.Generic;
using Entitas;
using World;
using Battle;

/// <summary>
/// Stage Mode 的 Spawner 用
/// </summary>
public class MainBattleEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    public MainBattleEnemyUnitSpawnListGenSystem(BattleContext battleContext)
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
        foreach (var e in entities)
        {
            var worldInstSvc = Contexts.WorldInstService;
            // The party is always MainBattle here, whereas the room and group systems read the
            // party type from the battle-manager context.
            var partyType = GameEnums.PartyType.MainBattle;
            var enemyParty = worldInstSvc.GetEnemyParty(partyType.ToString());

            var unitSpawnList = new List<UnitSpawnData>();
            foreach (var enemyUnitEid in enemyParty.worldPartyUnitEids.Value)
            {
                Contexts.World.GetEntityWithId(enemyUnitEid);

                // GetGenPos is called once per unit, always with the same spawner entity.
                unitSpawnList.Add(new UnitSpawnData(enemyUnitEid, false, _battleContext.LogicService.GetGenPos(_battleContext.battleName.Value, e)));
            }
            var waveCmd = _battleManagerContext.btlMgrWave;
            var gd = Contexts.Meta.GD;
            var waveInfo = gd.GetFieldWaveInfoByZoneAndWave(waveCmd.Zone, waveCmd.Wave);
            if (waveInfo.stage == waveCmd.Wave && waveInfo.IsBoss)
            {
                unitSpawnList[0].IsBoss = true;
            }

            e.ReplaceBattleUnitSpawnList(unitSpawnList);
        }
    }
}
