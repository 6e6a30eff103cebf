/*
 * Watches unit trigger counters and runs a unit's passive trigger through the logic service
 * whenever its newly set count is a positive multiple of its configured condition value.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    // "Every Nth" counters.
    // Reactive (not per-frame) so the count fires exactly once per increment.
    // If the unit's count is a multiple of conditionValue_s, fires ProcessPassiveEffect_TRIGGER once.
    public class PassiveEffectTriggerByCountSystem : ReactiveSystem<BattleEntity> {
        readonly BattleContext _battleContext;
        IGroup<BattleEntity> _units;

        public PassiveEffectTriggerByCountSystem(BattleContext battleContext) : base(battleContext) {
            _battleContext = battleContext;
            _units = battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
            return context.CreateCollector(BattleMatcher.BattleUnitPassiveEffectTriggerCount);
        }

        /// <summary>
        /// Zero counts are dropped because zero would pass the modulo test and fire before any
        /// increment.
        /// </summary>
        protected override bool Filter(BattleEntity entity) {
            return entity.hasBattleUnitPassiveEffectTriggerCount
                && (int)entity.battleUnitPassiveEffectTriggerCount.Value > 0;
        }

        protected override void Execute(List<BattleEntity> entities) {
            foreach (var e in entities) {
                // Going through float then int truncates a fractional condition value, so 3.7
                // becomes 3.
                var n = (int)(float)e.battleUnitPassiveEffectTrigger.Data.conditionValue_s;
                // With n of 3, counts 3 and 6 fire, while 4 and 5 do not.
                if ((int)e.battleUnitPassiveEffectTriggerCount.Value % n == 0)
                    _battleContext.LogicService.ProcessPassiveEffect_TRIGGER(e, null);
            }
        }
    }
}
