/*
 * CARTER timer component with one obscured float Value for heal effect duration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.CARTER
{
	[Battle]
	public class TimerSkillHealEffectDurationComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
