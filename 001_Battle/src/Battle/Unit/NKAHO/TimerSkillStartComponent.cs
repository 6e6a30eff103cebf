/*
 * NKAHO timer with one obscured float Value for skill start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.NKAHO
{
	[Battle]
	public class TimerSkillStartComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
