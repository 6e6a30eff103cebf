/*
 * Each frame, refreshes every target-info entity with its target's current position, so attacks
 * follow moving units. The target is looked up by the stored eid. Targets that are missing, out of
 * combat or nontargetable to the attacker's side are skipped, and the entity keeps its last
 * recorded position.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;

public class TargetPositionTrackingSystem : IExecuteSystem
{
    readonly BattleContext _battleContext;
    IGroup<BattleEntity>   _targetInfos;

    readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    /// <summary>
    /// Constructor
    /// </summary>
    public TargetPositionTrackingSystem(BattleContext battleContext)
	{
        _battleContext = battleContext;
        _targetInfos   = _battleContext.GetGroup(BattleMatcher.BattleTargetInfo);
    }

    public void Execute()
	{
        if (_battleContext.isReadyToDeactivate)
            return;
		
		foreach (var attackInfo in _targetInfos.GetEntities(_buffer))
		{

            if (attackInfo == null)
                continue;
            
            var target = _battleContext.GetEntityWithId(attackInfo.battleTargetInfo.Eid);

            if (target == null)
                continue;
            
            if (!_battleContext.LogicService.IsBtlUnitInCombat(target))
                continue;
            
            /////////////////////////////////////////////////////////
            // 비표적(Nontargetable) 여부 확인
            if (attackInfo.hasBattleAttackerInfo) {

                var attackTeam = attackInfo.battleAttackerInfo.Team;

                // Nontargetability is checked by side: a target on the attacker's team uses the
                // ally check, and a target on another team uses the opponent check; without
                // attacker info neither check applies.
                if (attackTeam == target.battleTeam.Value &&
                    _battleContext.LogicService.IsBtlUnitNontargetableToAlly(target))
                    continue;
                if (attackTeam != target.battleTeam.Value &&
                    _battleContext.LogicService.IsBtlUnitNontargetableToOpponent(target))
                    continue;
            }
            
            
            // The eid stays the same, and only the position is refreshed.
            attackInfo.ReplaceBattleTargetInfo(target.id.Value, target.position.Value);
            
        }
	}
}
