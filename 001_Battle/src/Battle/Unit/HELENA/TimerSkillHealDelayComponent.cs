/*
 * HELENA timer component with one obscured float Value for the heal delay.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.HELENA
{
	[Battle]
	public class TimerSkillHealDelayComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
