/*
 * ERIKA component holding a plain int Eid for the normal attack target.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.ERIKA
{
	[Battle]
	public class NormalAttackTargetComponent : IComponent
	{
		public int Eid;
	}
}
