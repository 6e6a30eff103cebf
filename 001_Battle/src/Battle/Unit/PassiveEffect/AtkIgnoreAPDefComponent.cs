/*
 * Passive effect pairing an obscured Chance and Value for ignoring AP defence.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkIgnoreAPDefComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
	}
}
