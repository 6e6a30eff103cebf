using Entitas;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Clash Battle Enemy Spawner List 생성 System
///
/// ENEMY_GROUP이 실행될 때 Enemy Group에서 소환하는 그룹이 Boss 여부를 확인하여 Boss Flag 설정.
/// </summary>
public class ClashBattleEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{

    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;

    const int MAX_UNIT_COUNT_IN_A_GROUP = 9;

    public ClashBattleEnemyUnitSpawnListGenSystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleTimerGroupEnemySpawnListGen);
	}
	
	protected override bool Filter (BattleEntity entity)
    {
        return entity.hasBattleTimerGroupEnemySpawnListGen
            && entity.battleTimerGroupEnemySpawnListGen.Value <= 0.0f
            && entity.hasTimer;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {

            // The first run starts at group 0. Each later timer expiry moves to the next group.
            if (entity.hasBattleSpawnerSpawnGroupIndex) {
                entity.ReplaceBattleSpawnerSpawnGroupIndex(entity.battleSpawnerSpawnGroupIndex.Value + 1);
            }
            else {
                entity.AddBattleSpawnerSpawnGroupIndex(0);
            }
            
            ObscuredInt index = entity.battleSpawnerSpawnGroupIndex.Value;
            var waveSpawnGen = _battleManagerContext.btlMgrWave.WaveSpawnGen;
            var spawnGroup = waveSpawnGen.GetGroup(index);
            var result = _battleManagerContext.btlMgrPartyType.Value.ToString();
            // The index is used both in the wave generator and in this world-eid list, so the two
            // must stay aligned, or indexing fails.
            var world_eids = entity.battleEnemyGroupSpawnerGroupWorldEids.Value[index].Select(worldEid => Contexts.World.GetEntityWithId(worldEid));
            float spawner_y_gap = spawnGroup.UnitGap;
            entity.ReplaceBattleUnitSpawner(spawner_y_gap);
            
            // parties 에서 엔티티 복사해 온 것. 이제 부터 정말로 enemyentity를 battle에 생성!
            var enemy_party = Contexts.WorldInstService.GetEnemyParty(result);
        
            // 0큐브 선봉의 장소작전(GP-12) 패시브 관련 처리. 이 처리를 유닛 생성 코드 이전에 해야 스탯 반영이 된다.
            Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(enemy_party);
            
            var unitSpawnList = new List<UnitSpawnData>();

            // 그룹 유닛 배치 간격은 이미 DoSpawnOnTime 함수에서 실행해서 결과 gen_pos를 사용했었다. 여기서는 그럴 필요없이 배치 순번만 알면됨.
            int y_index = 0;
            
            foreach (var worldUnit in world_eids)
            {
                // Each unit gets the next Y slot, counted in order from 0.
                Vector2 gen_pos = _battleContext.LogicService.GetGenPosForGroupEnemy(_battleContext.battleName.Value, entity, y_index++);
                unitSpawnList.Add(new UnitSpawnData(worldUnit.id.Value, false, gen_pos, -1 ));
            }
            
            // Only the first unit of group 0 becomes the boss, and only when the wave has a valid
            // boss.
            if (waveSpawnGen.IsBossValid && index == 0)
            {
                // The element is read, changed and then written back, which only works if
                // UnitSpawnData is a reference type. If it is a struct, the changes here are lost.
                var data = unitSpawnList[0];
                data.IsBoss = true;
                Views.Config.BattlePositionSO pos = Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
                
                // 보스 등장 위치 하드코딩으로 박아넣기
                data.GenPos = new Vector2(pos.SpawnLocXEnemyMore[0], data.GenPos.Y);
            }
            
            // Replacing the list retriggers the spawner system, which then spawns from the front
            // of this list.
            entity.ReplaceBattleUnitSpawnList(unitSpawnList);
        }
    }
}
