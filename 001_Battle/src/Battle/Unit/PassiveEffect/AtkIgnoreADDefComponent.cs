/*
 * Passive effect pairing an obscured Chance and Value for ignoring AD defence.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkIgnoreADDefComponent : IComponent
	{
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
	}
}
