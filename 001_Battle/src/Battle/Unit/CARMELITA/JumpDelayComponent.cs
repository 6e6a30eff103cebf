/*
 * CARMELITA component with one obscured float Value named as a jump delay.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.CARMELITA
{
	[Battle]
	public class JumpDelayComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
