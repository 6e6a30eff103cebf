/*
 * LEONIDAS timer with one obscured float Value for statue duration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.LEONIDAS
{
	[Battle]
	public class TimerStatueDurationComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
