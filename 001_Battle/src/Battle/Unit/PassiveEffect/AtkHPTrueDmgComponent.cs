/*
 * Passive effect pairing an obscured Chance and Value for HP-based true damage.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkHPTrueDmgComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
	}
}
