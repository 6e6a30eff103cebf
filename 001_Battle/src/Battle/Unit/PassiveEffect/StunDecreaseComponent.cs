/*
 * Passive effect holding one obscured float Value for stun decrease.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class StunDecreaseComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
