/*
 * Passive effect trigger timer held as one obscured float Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerTimerComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
