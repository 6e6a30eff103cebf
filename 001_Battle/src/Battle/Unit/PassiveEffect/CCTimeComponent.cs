/*
 * Passive effect holding one obscured float Value for CC time.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class CCTimeComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
