namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// Skill cooldowns count down only for deck entries that are out on the field, and only during
    /// the combat state.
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
                    // A deck entry that is not on the field keeps its remaining cooldown unchanged
                    // until it is fielded again.
                    if (sender.isBattleDeckOutField && _battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
                    {
                        sender.ReplaceBattleDeckTimerSkillCooltime(sender.battleDeckTimerSkillCooltime.Value - di);
                    }
                }
            }
        }
    }
}
