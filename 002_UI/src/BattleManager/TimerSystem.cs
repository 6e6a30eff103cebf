/*
 * Counts down each timer entity in the battle manager context by its delta time on every run, with
 * no check of the battle state.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
namespace BattleManager {
    public class TimerSystem : IExecuteSystem
    {
        readonly BattleManagerContext _battleManagerContext;
        IGroup<BattleManagerEntity> _timers;
        readonly List<BattleManagerEntity> _buffer = new List<BattleManagerEntity>();

        public TimerSystem(BattleManagerContext battleManagerContext) {
            _battleManagerContext = battleManagerContext;
            _timers = _battleManagerContext.GetGroup(BattleManagerMatcher.Timer);
        }

        public void Execute() {
            foreach (BattleManagerEntity e in _timers.GetEntities(_buffer)) {
                // Only positive timers are stepped, so a value can end below zero: 0.1 with a 0.25
                // delta becomes -0.15 and stays there.
                if (e.timer.Value > 0) {
                    e.ReplaceTimer(e.timer.Value - _battleManagerContext.btlMgrDeltaTime.Value);
                }
            }
        }
    }
}
