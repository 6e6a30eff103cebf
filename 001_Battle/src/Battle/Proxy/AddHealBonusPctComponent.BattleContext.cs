/*
 * Battle component pairing a target unit eid with an obscured heal bonus percentage.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Proxy
{
	[Battle]
	public class AddHealBonusPctComponent : IComponent
	{
		public int TargetUnitEid;
		public ObscuredFloat BonusPct;
	}
}
