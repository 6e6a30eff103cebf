/*
 * Counts down each time-limit entity in the battle manager context by the frame's delta time, but
 * only while the battle manager state is combat.
 */
using System.Collections.Generic;
using Entitas;

namespace BattleManager {
    public class CombatTimeLimitSystem : IExecuteSystem {
        readonly BattleManagerContext _battleManagerContext;
        IGroup<BattleManagerEntity> _timeLimits;
        readonly List<BattleManagerEntity> _buffer = new List<BattleManagerEntity>();

        public CombatTimeLimitSystem(BattleManagerContext battleManagerContext) {
            _battleManagerContext = battleManagerContext;
            _timeLimits = _battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrTimeLimit);
        }

        public void Execute() {
            if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat) {
                return;
            }
            // GetEntities fills the reused buffer, so no new array is made on each run.
            foreach (BattleManagerEntity e in _timeLimits.GetEntities(_buffer)) {
                // Only positive limits are stepped, so a limit can end below zero: 0.3 minus a 0.5
                // delta leaves -0.2, and it is not stepped again.
                if (e.btlMgrTimeLimit.Value > 0) {
                    e.ReplaceBtlMgrTimeLimit(e.btlMgrTimeLimit.Value - _battleManagerContext.btlMgrDeltaTime.Value);
                }
            }
        }
    }
}
