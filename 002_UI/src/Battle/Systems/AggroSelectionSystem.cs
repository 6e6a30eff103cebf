/*
 * Each frame, unless the battle is readying to deactivate, chooses an aggro target for every
 * battle unit in the move combat state.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Systems
{
    public class AggroSelectionSystem : IExecuteSystem
    {
        BattleContext _battleContext;
        
        IGroup<BattleEntity> _moveStateUnits;
        
        /// <summary>
        /// Reused snapshot buffer: units leaving the move state during selection do not break the
        /// iteration.
        /// </summary>
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public AggroSelectionSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // Only entities that are both battle units and in the move combat state belong to this
            // group.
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
            
            foreach (var attackerEntity in _moveStateUnits.GetEntities(_buffer))
            {
                _battleContext.LogicService.SelectAggroUnit(attackerEntity);
            }
        }
    }
}
