/*
 * Counts down every Leonidas heal-debuff delay timer by the battle manager's frame delta time. All
 * counting pauses once the battle context is ready to deactivate.
 */
using Entitas;

namespace Battle.Leonidas
{
	public class TimerSkillHealDebuffDelaySystem : IExecuteSystem
	{
		private readonly BattleContext _battleContext;
		private readonly BattleManagerContext _battleManagerContext;
		private readonly IGroup<BattleEntity> _delays;

		public TimerSkillHealDebuffDelaySystem(BattleContext battleContext)
		{
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
			_delays = _battleContext.GetGroup(BattleMatcher.BattleUnitLEONIDASTimerSkillHealDebuffDelay);
		}

		public void Execute()
		{
			if (_battleContext.isReadyToDeactivate) {
				return;
			}
			var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

			foreach (var timer in _delays) {
				// Timers at zero or below are left alone, so the last step can overshoot; e.g.
				// 0.05 minus a 0.1 delta leaves −0.05, which is why readers test for ≤ 0. Each
				// Replace also triggers the reactive systems watching this timer.
				if (timer.battleUnitLEONIDASTimerSkillHealDebuffDelay.Value <= 0) {
					continue;
				}
                timer.ReplaceBattleUnitLEONIDASTimerSkillHealDebuffDelay(timer.battleUnitLEONIDASTimerSkillHealDebuffDelay.Value - deltaTime);
            }
		}
	}
}
