/*
 * Each frame copies a unit's position into its camera position component, but only for entities
 * that have a position and the camera sync flag. Entities without the flag keep their last camera
 * position, and nothing updates while the battle is deactivating.
 */
using Entitas;
using System.Collections.Generic;

namespace Battle
{
    public class UnitCameraPositionSystem : IExecuteSystem
    {
        private BattleContext _battleContext;
        private IGroup<BattleEntity> _positions;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();
        
        public UnitCameraPositionSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _positions = _battleContext.GetGroup(BattleMatcher.BattleUnitCameraPosition);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            foreach (var e in _positions.GetEntities(_buffer))
            {
                if(e.hasPosition && e.isBattleUnitSyncCameraPosition)
                    e.ReplaceBattleUnitCameraPosition(e.position.Value);
            }
        }
    }
}
