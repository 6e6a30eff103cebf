/*
 * Passive effect keeping the current HP-loss step as a plain int Value.
 */
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class LoseHPCurStepComponent : IComponent
	{
		public int Value;
	}
}
