/*
 * Battle component that stores one plain int as ParentUnitDOPEEid's Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class ParentUnitDOPEEidComponent: IComponent
	{
		public int Value;
	}

}
