/*
 * Passive effect with an obscured Chance and Duration for a stun when hit.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class HitStunComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Duration;
	}
}
