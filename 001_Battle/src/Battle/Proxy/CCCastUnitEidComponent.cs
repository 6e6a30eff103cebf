/*
 * Proxy component storing one plain int Value under the name CCCastUnitEid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Proxy
{
	[AN.Aqua.Battle]
	public class CCCastUnitEidComponent : IComponent
	{
		public int Value;
	}
}
