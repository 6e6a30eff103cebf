/*
 * Timer component keeping one obscured float Value as a unit skill delay.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Timer
{
	[Battle]
	public sealed class UnitSkillDelayComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
