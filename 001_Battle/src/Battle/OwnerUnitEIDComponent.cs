/*
 * Battle component that stores one plain int as OwnerUnitEID's Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class OwnerUnitEIDComponent : IComponent
	{
		public int Value;
	}

}
