/*
 * CARMELITA component holding a plain int Eid named as the normal attack target.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.CARMELITA
{
	[Battle]
	public class NormalAttackTargetComponent : IComponent
	{
		public int Eid;
	}
}
