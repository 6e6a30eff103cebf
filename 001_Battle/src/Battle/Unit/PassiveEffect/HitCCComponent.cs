/*
 * Passive effect on hit naming a CCType with obscured Chance and Duration, mirroring
 * AtkCCComponent.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class HitCCComponent : IComponent
	{
		public CCType CCType;
		public ObscuredFloat Chance;
		public ObscuredFloat Duration;
	}
}
