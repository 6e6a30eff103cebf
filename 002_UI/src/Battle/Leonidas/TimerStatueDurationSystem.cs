/*
 * Counts down each Leonidas statue duration timer by the battle manager's delta time every frame.
 * Timers already at zero or below are skipped, and nothing runs while the battle context is ready
 * to deactivate.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Leonidas
{
	public class TimerStatueDurationSystem : IExecuteSystem
	{
		private readonly BattleContext _battleContext;
		private readonly BattleManagerContext _battleManagerContext;
		private readonly IGroup<BattleEntity> _durations;
		private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

		public TimerStatueDurationSystem(BattleContext battleContext)
		{
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
			_durations = _battleContext.GetGroup(BattleMatcher.BattleUnitLEONIDASTimerStatueDuration);
		}

		public void Execute()
		{
			if (_battleContext.isReadyToDeactivate) {
				return;
			}
			var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

			// Iterates a copy of the group held in the reused _buffer list, so entity changes made
			// while timers are replaced cannot alter the collection being looped over. As with the
			// other timers, the final step can leave a value below zero.
			foreach (var timer in _durations.GetEntities(_buffer)) {
				if (timer.battleUnitLEONIDASTimerStatueDuration.Value <= 0) {
					continue;
				}
				timer.ReplaceBattleUnitLEONIDASTimerStatueDuration(timer.battleUnitLEONIDASTimerStatueDuration.Value - deltaTime);
			}
		}
	}
}
