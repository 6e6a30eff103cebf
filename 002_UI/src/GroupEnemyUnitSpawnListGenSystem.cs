/*
 * Each time the group-spawn-list timer on a spawner entity reaches zero, the system advances that
 * spawner's group index and builds the unit spawn list for that group. The group's world unit ids
 * come from the spawner's per-group id lists, and the spawn gap comes from the wave's spawn
 * generator. Every unit gets a position from GetGenPosForGroupEnemy by slot order. In the wave's
 * last group, when the boss is valid, the last entry is flagged as boss and moved to a fixed slot.
 */
using System.Collections.Generic;
using Entitas;
using FF.Res;
using World;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using GameEnums;
using BtlMgr;
using System.Linq;
using Battle;
using System.Numerics;

public class GroupEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    private const int MAX_UNIT_COUNT_IN_A_GROUP = 9;

    public GroupEnemyUnitSpawnListGenSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleTimerGroupEnemySpawnListGen);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleTimerGroupEnemySpawnListGen &&
               entity.battleTimerGroupEnemySpawnListGen.Value <= 0 &&
               entity.hasTimer;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // The first firing adds index 0 and each later firing adds one, so successive timer
            // expiries walk groups 0, 1, 2 and so on.
            if (e.hasBattleSpawnerSpawnGroupIndex)
            {
                e.ReplaceBattleSpawnerSpawnGroupIndex(e.battleSpawnerSpawnGroupIndex.Value + 1);
            }
            else
            {
                e.AddBattleSpawnerSpawnGroupIndex(0);
            }

            var groupIndex = e.battleSpawnerSpawnGroupIndex.Value;

            var waveSpawnGen = _battleManagerContext.btlMgrWave.WaveSpawnGen;
            var group = waveSpawnGen.GetGroup(groupIndex);

            var partyType = _battleManagerContext.btlMgrPartyType.Value.ToString();

            // This is a deferred LINQ query. Count() and the foreach below each enumerate it, so
            // the world lookups run twice.
            var worldEntitySpawnGrp = e.battleEnemyGroupSpawnerGroupWorldEids.Value[groupIndex]
                .Select(worldEid => Contexts.World.GetEntityWithId(worldEid));

            // 計算 spawnGrp 的 unit 數量
            var groupUnitCnt = worldEntitySpawnGrp.Count();
            var groupGap = group.UnitGap;

            e.ReplaceBattleUnitSpawner(groupGap);

            var enemyParty = Contexts.WorldInstService.GetEnemyParty(partyType);
            Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemyParty);
            
            var battleUnitSpawnList = new List<UnitSpawnData>();
            
            var unitSpawnCnt = 0;
            foreach (var unitWorldEntity in worldEntitySpawnGrp)
            {
                // The post-increment hands out slots 0, 1, 2 and so on, in the order the ids are
                // listed.
                var pos = _battleContext.LogicService.GetGenPosForGroupEnemy(_battleContext.battleName.Value, e, unitSpawnCnt++);
                
                battleUnitSpawnList.Add(new UnitSpawnData(unitWorldEntity.id.Value, false, pos));
            }
            
            // With three groups, this check passes only at groupIndex 2, which equals Groups.Count
            // - 1. The boss entry's position is then recomputed with slot 8.
            if (waveSpawnGen.IsBossValid && groupIndex == waveSpawnGen.Groups.Count - 1)
            {
                battleUnitSpawnList.Last().IsBoss = true;
                
                // Boss Pos
                battleUnitSpawnList.Last().GenPos = _battleContext.LogicService.GetGenPosForGroupEnemy(_battleContext.battleName.Value, e, 8);
            }

            e.ReplaceBattleUnitSpawnList(battleUnitSpawnList);
        }
    }
}
