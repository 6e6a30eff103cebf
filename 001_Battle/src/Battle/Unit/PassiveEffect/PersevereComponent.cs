/*
 * Passive effect with one obscured float Duration, named persevere.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class PersevereComponent : IComponent
	{
		public ObscuredFloat Duration;
	}
}
