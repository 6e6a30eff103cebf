/*
 * HANNAH component keeping an obscured int CountLeft for type A skill attacks.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.HANNAH
{
	[Battle]
	public class TypeASkillAttackComponent : IComponent
	{
		public ObscuredInt CountLeft;
	}
}
