/*
 * ERIKA component storing a System.Numerics Vector2 Value as a return position.
 */
using Entitas;
using System.Numerics;

namespace Battle.Unit.ERIKA
{
	[Battle]
	public class ReturnPositionComponent : IComponent
	{
		public Vector2 Value;
	}
}
