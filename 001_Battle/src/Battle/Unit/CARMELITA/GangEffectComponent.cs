/*
 * CARMELITA component whose PrimaryEntityIndex on HealEid allows at most one entity per HealEid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.CARMELITA
{
	[Battle]
	public class GangEffectComponent : IComponent
	{
		[PrimaryEntityIndex]
		public int HealEid;
	}
}
