/*
 * On-hit heal passive with a Chance, flat AD and AP values and AD and AP rates, like
 * AtkVampComponent.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class HitHealComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat ADValue;
		public ObscuredFloat APValue;
		public ObscuredFloat ADRate;
		public ObscuredFloat APRate;
	}
}
