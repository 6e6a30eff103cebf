/*
 * MORIHWA timer with one obscured float Value for ward bounce.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.MORIHWA
{
	[Battle]
	public class TimerWardBounceComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
