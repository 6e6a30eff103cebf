/*
 * Timer component holding one obscured float Value as the clash boss activation delay.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Timer
{
	[Battle]
	public sealed class ClashBossActivationDelayComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
