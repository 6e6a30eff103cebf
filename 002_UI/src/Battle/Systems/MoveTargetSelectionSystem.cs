/*
 * Each frame, unless the battle is readying to deactivate, refreshes the move target of every
 * moving battle unit that already holds a move target eid.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Systems
{
    public class MoveTargetSelectionSystem : IExecuteSystem
    {
        BattleContext _battleContext;
        
        IGroup<BattleEntity> _units;
        IGroup<BattleEntity> _moveStateUnits;
        
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public MoveTargetSelectionSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
                    BattleMatcher.BattleUnitCombatStateMove  
                ));
        }
        
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;
            
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                // Units without a move target eid are skipped, so only units that already have one
                // are passed to SelectMoveTargetUnit.
                if (!unit.hasBattleUnitMoveTargetEid)
                    continue;
                
                _battleContext.LogicService.SelectMoveTargetUnit(unit);
            }
        }
    }
}
