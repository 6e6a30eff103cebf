/*
 * Passive effect holding a PsvEffTargetType Value that names its target type.
 */
using Entitas;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TargetTypeComponent : IComponent
	{
		public PsvEffTargetType Value;
	}
}
