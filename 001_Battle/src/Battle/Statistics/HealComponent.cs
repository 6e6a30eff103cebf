/*
 * Statistics component holding one obscured int Value as a heal total.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Statistics
{
	[Battle]
	public class HealComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
