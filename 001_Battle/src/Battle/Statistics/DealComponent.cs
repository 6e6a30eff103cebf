/*
 * Statistics component holding an obscured long Value, wider than the int HealComponent uses.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Statistics
{
	[Battle]
	public class DealComponent : IComponent
	{
		public ObscuredLong Value;
	}
}
