/*
 * Passive effect with a Chance plus flat AD and AP values and AD and AP rates, the same shape as
 * HitHealComponent.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkVampComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat ADValue;
		public ObscuredFloat APValue;
		public ObscuredFloat ADRate;
		public ObscuredFloat APRate;
	}
}
