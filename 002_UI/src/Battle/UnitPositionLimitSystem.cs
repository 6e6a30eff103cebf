/*
 * Keeps units in combat within horizontal limits by clamping their X position and leaving Y
 * untouched. UnitPositionLimitSystem bounds every unit between the leftmost and rightmost spawner
 * positions. The incident essence variant pushes back only non-enemy short-range units that pass
 * the melee X limit configured for this battle name. Both skip units with the breakaway status and
 * units not in combat according to LogicService.
 */
using Entitas;
using System.Collections.Generic;
using System.Numerics;
using Views;
using Views.Config;

namespace Battle
{
    public class UnitPositionLimitSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _units;
        private IGroup<BattleEntity> _spawners;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitPositionLimitSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }
            
            // start, end 슬롯을 못뽑았으면 pass 
            if (_spawners.count == 0)
                return;
            
            BattleEntity start = null;
            BattleEntity end = null;
            // Finds the spawners with the smallest and largest X; on ties the first one found is
            // kept. With a single spawner start and end are the same, so every unit in combat is
            // pinned to that X.
            foreach (var e in _spawners)
            {
                if(start == null || start.position.Value.X > e.position.Value.X)
                    start = e;

                if(end == null || end.position.Value.X < e.position.Value.X)
                    end = e;
            }

            foreach (var e in _units.GetEntities(_buffer))
            {
                if(!e.hasBattleUnitStatusBreakaway)
                {
                    // Each bound is checked on its own, and combat is tested again for each, so
                    // units outside combat may stand beyond the spawners.
                    if (e.position.Value.X < start.position.Value.X && _battleContext.LogicService.IsBtlUnitInCombat(e))
                    {
                        e.ReplacePosition(new Vector2(start.position.Value.X, e.position.Value.Y));
                    }

                    if (e.position.Value.X > end.position.Value.X && _battleContext.LogicService.IsBtlUnitInCombat(e))
                    {
                        e.ReplacePosition(new Vector2(end.position.Value.X, e.position.Value.Y));
                    }
                }
            }
        }
    }

    public class IncidentEssenceBattleMeleeUnitPositionLimitSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _units;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();
        
        public IncidentEssenceBattleMeleeUnitPositionLimitSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            // The melee limit is read per frame from the position config for this battle's name.
            BattleDefensePositionSO config = BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
            
            foreach (var e in _units.GetEntities(_buffer))
            {
                if(!e.hasBattleUnitStatusBreakaway)
                {                    
                    // A unit counts as melee when its final attack range is below the
                    // SLOT_POINT_RANGE constant; enemies are exempt and only the right-hand limit
                    // is enforced.
                    if( e.battleTeam.Value != GameEnums.TeamType.Enemy  &&
                        e.battleFinalStatAtkRange.Value < Contexts.GetConstant<float>("SLOT_POINT_RANGE") &&
                        e.position.Value.X > config.MeleeUnitMoveLimitX && 
                        _battleContext.LogicService.IsBtlUnitInCombat(e))
                    {
                        e.ReplacePosition(new Vector2(config.MeleeUnitMoveLimitX, e.position.Value.Y));
                    }
                }
            }
        }
    }
}
