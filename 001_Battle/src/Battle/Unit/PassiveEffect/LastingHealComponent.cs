/*
 * Lasting heal passive storing obscured Interval, HealPct and remaining TimeLeft fields.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class LastingHealComponent : IComponent
	{
		public ObscuredFloat Interval;
		public ObscuredFloat HealPct;
		public ObscuredFloat TimeLeft;
	}
}
