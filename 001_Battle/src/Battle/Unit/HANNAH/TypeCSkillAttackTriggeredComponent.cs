/*
 * HANNAH field-less flag marking that a type C skill attack was triggered.
 */
using Entitas;

namespace Battle.Unit.HANNAH
{
	[Battle]
	public class TypeCSkillAttackTriggeredComponent : IComponent
	{
	}
}
