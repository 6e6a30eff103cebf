namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// Skill cooldowns count down only for deck entries that are out of the field (on the bench),
    /// and only during the combat state.
    /// </summary>
    public class TimerDeckSkillCooltimeSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        
        public TimerDeckSkillCooltimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleDeckTimerSkillCooltime);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            var delays = _delays;
            foreach (var sender in delays)
            {
                if (sender.battleDeckTimerSkillCooltime.Value > 0)
                {
                    // A fielded unit counts its own cooldown (the drop moves this timer onto the
                    // unit), so only a benched deck entry counts down here.
                    if (sender.isBattleDeckOutField && _battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
                    {
                        sender.ReplaceBattleDeckTimerSkillCooltime(sender.battleDeckTimerSkillCooltime.Value - di);
                    }
                }
            }
        }
    }
}
