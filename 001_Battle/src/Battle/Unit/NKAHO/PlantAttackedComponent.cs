/*
 * NKAHO field-less flag component named for a plant having been attacked.
 */
using Entitas;

namespace Battle.Unit.NKAHO
{
	[Battle]
	public class PlantAttackedComponent : IComponent
	{
	}
}
