/*
 * Counts down each out-field unit's revive interval by the battle manager's frame delta, unless
 * the battle is marked ready to deactivate. The replace on each step is what
 * OutFieldDeckPassiveEffectReviveSystem collects. At zero or below, that system either retries or
 * removes the component, which drops the unit from this group.
 */
using Entitas;
using Entitas.Unity;

using CodeStage.AntiCheat.ObscuredTypes;

using Battle.Event;
using Utilities;

namespace Battle
{
    public class TimerOutFieldDeckPassiveEffectReviveSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _delays;

        public TimerOutFieldDeckPassiveEffectReviveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleDeckPassiveEffectOutFieldReviveInterval);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate == true)
            {
                return;
            }

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach(var ent in _delays)
            {
                // Intervals at or below zero are not lowered further while the revive system
                // retries them.
                if (ent.battleDeckPassiveEffectOutFieldReviveInterval.Value <= 0)
                {
                    continue;
                }

                ent.ReplaceBattleDeckPassiveEffectOutFieldReviveInterval(ent.battleDeckPassiveEffectOutFieldReviveInterval.Value - deltaTime);
            }
        }
    }
}
