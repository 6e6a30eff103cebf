/*
 * Passive effect on attack pairing an obscured Chance with an obscured AD Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkAddADComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
	}
}
