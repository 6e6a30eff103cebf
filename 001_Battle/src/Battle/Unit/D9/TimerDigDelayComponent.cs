/*
 * D9 timer component with one obscured float Value as the dig delay.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.D9
{
	[Battle]
	public class TimerDigDelayComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
