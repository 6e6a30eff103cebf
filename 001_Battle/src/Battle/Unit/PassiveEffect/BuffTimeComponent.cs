/*
 * Passive effect holding one obscured float Value for buff time.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class BuffTimeComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
