/*
 * CARMELITA component keeping a plain float Value as a return distance.
 */
using Entitas;

namespace Battle.Unit.CARMELITA
{
	[Battle]
	public class ReturnDistComponent : IComponent
	{
		public float Value;
	}
}
