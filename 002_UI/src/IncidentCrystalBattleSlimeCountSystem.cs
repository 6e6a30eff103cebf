/*
 * Counts incident slime kills: whenever a slime unit's current HP is set to zero or below, the
 * battle manager's slime count goes up by one. The count is clamped to the minVal of the last step
 * of the room incident's spawn table, which is looked up by the current room id.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// 결정 처치 수(기록 수) ++
/// </summary>
public class IncidentCrystalBattleSlimeCountSystem : ReactiveSystem<BattleEntity>
{
    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;
	
    /// <summary>
    /// Constructor
    /// </summary>
	public IncidentCrystalBattleSlimeCountSystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
	}
	
	protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
        return context.CreateCollector(BattleMatcher.BattleCurHP);
	}
	
	protected override bool Filter (BattleEntity entity)
	{
        return entity.hasBattleCurHP && entity.battleCurHP.Value <= 0 && entity.isBattleUnitIncidentSlime;
	}
	
	protected override void Execute (List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
            // The spawn table is read on every kill, so it must exist for the current room id.
            var rangedn = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>(roomID).SpawnTable;

            // +1
            int cnt = _battleManagerContext.btlMgrIncidentSlimeCount.Value + 1;

            // 방 정보에 설정된 max 수를 넘지 않도록 clamp
            long roomMax = rangedn.GetLastStep().minVal;
            // Example: if the last step's minVal is 30, a count of 29 plus one becomes 30, and it
            // stays at 30 on later kills.
            if (cnt >= roomMax)
                cnt = (int)roomMax;
            
            _battleManagerContext.ReplaceBtlMgrIncidentSlimeCount(cnt);
        }
	}
}
