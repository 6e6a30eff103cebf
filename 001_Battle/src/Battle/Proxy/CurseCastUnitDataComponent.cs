/*
 * Sealed proxy component holding a single UnitData reference as its Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
namespace Battle.Proxy
{
	[AN.Aqua.Battle]
	public sealed class CurseCastUnitDataComponent : IComponent
	{
		public UnitData Value;
	}
}
