/*
 * D9 field-less flag component named for digging in, used by presence.
 */
using Entitas;

namespace Battle.Unit.D9
{
	[Battle]
	public class DiggingInComponent : IComponent
	{
	}
}
