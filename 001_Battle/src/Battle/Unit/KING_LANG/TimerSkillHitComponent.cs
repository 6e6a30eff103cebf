/*
 * KING_LANG timer pairing an obscured float Time with a plain int target eid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class TimerSkillHitComponent : IComponent
	{
		public ObscuredFloat Time;
		public int TargetEid;
	}
}
