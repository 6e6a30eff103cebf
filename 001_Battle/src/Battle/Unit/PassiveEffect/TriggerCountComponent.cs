/*
 * Passive effect trigger count held as one obscured int Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerCountComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
