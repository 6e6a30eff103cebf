/*
 * NKAHO token passive storing obscured enlarge and summon percentages.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class NKAHOTokenComponent : IComponent
	{
		public ObscuredFloat EnlargePct;
		public ObscuredFloat SummonPct;
	}
}
