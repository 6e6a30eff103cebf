/*
 * Passive effect on attack naming a CCType with obscured Chance and Duration, shaped like
 * HitCCComponent.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkCCComponent : IComponent
	{
		public CCType CCType;
		public ObscuredFloat Chance;
		public ObscuredFloat Duration;
	}
}
