/*
 * Each frame, checks every unit in the disabled combat state. Once the logic service no longer
 * reports a unit as disabled, it requests a transition from DISABLED to MOVE, never straight to
 * ATTACK, so the move logic tests range first.
 */
using GameEnums;
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class UnitCombatStateDisabledSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _stunStateUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitCombatStateDisabledSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _stunStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
                    BattleMatcher.BattleUnitCombatStateDisabled));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            // GetEntities fills the reused buffer with a snapshot, so transitions requested inside
            // the loop do not change what is iterated.
            foreach (var stunE in _stunStateUnits.GetEntities(_buffer))
                Process(stunE);
        }

        private void Process(BattleEntity unitE)
        {
            if (!_battleContext.LogicService.IsBtlUnitDisabled(unitE))
                unitE.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.DISABLED, GameEnums.UnitCombatState.MOVE);
        }
    }
}
