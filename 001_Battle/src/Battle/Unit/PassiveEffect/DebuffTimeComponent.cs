/*
 * Passive effect holding one obscured float Value for debuff time.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class DebuffTimeComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
