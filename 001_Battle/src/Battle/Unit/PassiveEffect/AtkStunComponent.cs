/*
 * Passive effect with an obscured Chance and Duration for a stun on attack.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkStunComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Duration;
	}
}
