/*
 * Proxy component pairing a target unit Eid with an obscured BonusPct float.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
namespace Battle.Proxy
{
	[AN.Aqua.Battle]
	public class AddHealBonusPctComponent : IComponent
	{
		public int TargetUnitEid;
		public ObscuredFloat BonusPct;
	}
}
