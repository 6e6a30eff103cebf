/*
 * D9 field-less flag component, named as marking an attack processed.
 */
using Entitas;

namespace Battle.Unit.D9
{
	[Battle]
	public class AttackProcessedComponent : IComponent
	{
	}
}
