/*
 * KING_LANG component pairing a target unit eid with an obscured int hit count.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class NormalAtkAggroComponent : IComponent
	{
		public int TargetUnitEid;
		public ObscuredInt HitCount;
	}
}
