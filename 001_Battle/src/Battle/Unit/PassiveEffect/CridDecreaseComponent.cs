/*
 * Passive effect holding one obscured float Value named Crid decrease.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class CridDecreaseComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
