/*
 * Battle component whose Value holds one plain int eid for a grabber missile.
 */
using Entitas;

namespace Battle.Proxy
{
	[Battle]
	public class GrabberMissileEidComponent : IComponent
	{
		public int Value;
	}
}
