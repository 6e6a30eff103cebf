/*
 * Counts down the global skill timer on each entity in the group by the battle manager's frame
 * delta. It does this only while the battle manager is in its combat state and the battle is not
 * marked ready to deactivate.
 */
using Entitas;
using Entitas.Unity;

namespace Battle
{
    public class GlobalSkillTimerSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _timers;

        public GlobalSkillTimerSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _timers = battleContext.GetGroup(BattleMatcher.BattleGlobalSkillTimer);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate == true)
            {
                return;
            }

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach(var ent in _timers)
            {
                // Timers already at or below zero are left alone. The last step can therefore
                // leave a small negative value rather than exactly zero.
                if (ent.battleGlobalSkillTimer.Value <= 0)
                {
                    continue;
                }

                // Outside combat, positive timers pause and keep their current value.
                if (_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat == false)
                {
                    continue;
                }

                ent.ReplaceBattleGlobalSkillTimer(ent.battleGlobalSkillTimer.Value - deltaTime);
            }
        }
    }
}
