/*
 * KING_LANG timer holding an obscured float Time and a System.Numerics Vector2 ReturnPos.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Numerics;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class TimerSkillReturnComponent : IComponent
	{
		public ObscuredFloat Time;
		public Vector2 ReturnPos;
	}
}
