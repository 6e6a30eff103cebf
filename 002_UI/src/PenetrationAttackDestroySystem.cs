/*
 * Each frame, flags penetrating attacks for destruction once their pre-attack delay has been
 * activated and has run out. An attack with a travel distance ends when its X position has moved
 * farther than that distance from its start X, in either direction. An attack without a distance
 * ends when its timer reaches zero.
 */
using System;
using System.Collections.Generic;
using Entitas;

public class PenetrationAttackDestroySystem : IExecuteSystem
{
	
    readonly BattleContext _battleContext;
    IGroup<BattleEntity>   _peneAtks;
    readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    /// <summary>
    /// Constructor
    /// </summary>
	public PenetrationAttackDestroySystem (BattleContext battleContext)
	{
        _battleContext = battleContext;
        _peneAtks      = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattlePenetrationAttack));
    }

    public void Execute ()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        foreach (var entity in _peneAtks.GetEntities(_buffer))
        {
            // Attacks still waiting on their delay are left alone even if their timer has expired.
            if (entity.battleTimerPreAtkDelay.Value > 0.0f || !entity.battleTimerPreAtkDelay.Activated)
                continue;
            
            if (entity.hasBattlePeneAttackDistance)
            {
                var currX = entity.position.Value.X;
                // Example: a start X of 4 with a distance of 6 ends the attack past X 10 or before
                // X -2.
                if (Math.Abs(entity.battlePeneAttackDistance.StartXPos - currX) > entity.battlePeneAttackDistance.Distance)
                    entity.isBattleDestroyed = true;
            }
            else if (entity.hasTimer && entity.timer.Value <= 0.0f)
            {
                entity.isBattleDestroyed = true;
            }
        }
    }
}
