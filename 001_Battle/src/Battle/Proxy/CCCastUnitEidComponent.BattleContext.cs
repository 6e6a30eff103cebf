/*
 * Battle-context component whose only field is a plain int eid in Value.
 */
using Entitas;

namespace Battle.Proxy
{
	[Battle]
	public class CCCastUnitEidComponent : IComponent
	{
		public int Value;
	}
}
