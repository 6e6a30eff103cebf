/*
 * KING_LANG timer with one obscured float Value for skill finish.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class TimerSkillFinishedComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
