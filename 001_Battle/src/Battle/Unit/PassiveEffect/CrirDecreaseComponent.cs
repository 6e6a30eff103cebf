/*
 * Passive effect holding one obscured float Value named Crir decrease.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class CrirDecreaseComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
