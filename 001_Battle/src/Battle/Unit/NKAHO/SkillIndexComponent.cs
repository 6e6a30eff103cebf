/*
 * NKAHO component holding one obscured int Value as the skill index.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.NKAHO
{
	[Battle]
	public class SkillIndexComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
