/*
 * Passive effect holding one obscured float Value for push decrease.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class PushDecreaseComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
