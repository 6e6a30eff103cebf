/*
 * Each frame, unless the battle is readying to deactivate, asks the logic service to update the
 * aggro lock of every battle unit.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Systems
{
    public class AggroLockSystem : IExecuteSystem
    {
        BattleContext _battleContext;
        
        IGroup<BattleEntity> _units;
        
        /// <summary>
        /// GetEntities fills this reused list with a snapshot, so the loop is not disturbed by
        /// group changes and allocates nothing per frame.
        /// </summary>
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public AggroLockSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;
            
            foreach (var unit in _units.GetEntities(_buffer))
            {
                _battleContext.LogicService.UpdateAggroLock(unit);
            }
        }
    }
}
