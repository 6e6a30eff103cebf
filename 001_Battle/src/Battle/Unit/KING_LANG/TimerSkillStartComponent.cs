/*
 * KING_LANG skill start timer carrying an obscured Time, a Vector2 Pos and an obscured Speed.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Numerics;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class TimerSkillStartComponent : IComponent
	{
		public ObscuredFloat Time;
		public Vector2 Pos;
		public ObscuredFloat Speed;
	}
}
