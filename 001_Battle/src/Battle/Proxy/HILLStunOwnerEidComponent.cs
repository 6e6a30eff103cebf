/*
 * Battle component whose Value holds one plain int eid for the HILL stun owner.
 */
using Entitas;

namespace Battle.Proxy
{
	[Battle]
	public class HILLStunOwnerEidComponent : IComponent
	{
		public int Value;
	}
}
