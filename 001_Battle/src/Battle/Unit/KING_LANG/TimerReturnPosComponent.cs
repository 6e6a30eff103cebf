/*
 * KING_LANG timer holding an obscured float Time and a Vector2 return position.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Numerics;

namespace Battle.Unit.KING_LANG
{
	[Battle]
	public class TimerReturnPosComponent : IComponent
	{
		public ObscuredFloat Time;
		public Vector2 Pos;
	}
}
