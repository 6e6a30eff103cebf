/*
 * Each frame, stops short-range, non-enemy units that have reached the battle's melee move limit
 * while moving forward. A unit is stopped only if every check passes. It must not be in breakaway
 * and not on the enemy team, and its attack range must be below SLOT_POINT_RANGE. It must also be
 * at X of at least MeleeUnitMoveLimitX, be in combat, and have positive speed.
 */
using System.Collections.Generic;
using Entitas;
using Views.Config;

namespace Battle.Systems
{
    public class IncidentEssenceBattleMeleeUnitStopSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        
        IGroup<BattleEntity> _moveStateUnits;
        
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public IncidentEssenceBattleMeleeUnitStopSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext
                .GetGroup(BattleMatcher
                    .AllOf(
                        BattleMatcher.BattleUnit,
                        BattleMatcher.Speed,
                        BattleMatcher.BattleUnitCombatStateMove  
                    )
                );
        }

        public void Execute()
        {
            // The battle's position config is fetched once per frame, by battle name.
            var deck = BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
            
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                if (unit.hasBattleUnitStatusBreakaway)
                    continue;

                if (unit.battleTeam.Value == GameEnums.TeamType.Enemy)
                    continue;

                // Units whose range meets or exceeds this constant are treated as ranged and are
                // never limited here.
                if (unit.battleFinalStatAtkRange.Value >= Contexts.GetConstant<float>("SLOT_POINT_RANGE"))
                    continue;

                // Units still short of the limit keep moving.
                if (unit.position.Value.X < deck.MeleeUnitMoveLimitX)
                    continue;
                
                if (!_battleContext.LogicService.IsBtlUnitInCombat(unit))
                    continue;
                
                // Only forward motion is halted. Example: with a limit of 5, a unit at 5.2 with
                // speed 1.5 is stopped, while the same unit at speed -1.5 keeps moving back.
                if (unit.speed.Value <= 0f)
                    continue;
                
                _battleContext.LogicService.StopUnit(unit);
            }
        }
    }
}
