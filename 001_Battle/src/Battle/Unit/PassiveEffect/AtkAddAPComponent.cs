/*
 * Passive effect on attack pairing an obscured Chance with an obscured AP Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkAddAPComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
	}
}
