/*
 * Owner world eid, with an EntityIndex lookup of entities by that int.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class OwnerWorldEidComponent : IComponent
	{
		[EntityIndex]
		public int Value;
	}
}
