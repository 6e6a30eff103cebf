/*
 * Passive effect with an HP percent threshold, obscured Chance and Value, and a StatTypeEnum stat
 * type.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkHPBelowComponent : IComponent
	{
		public ObscuredFloat HPPct;
		public ObscuredFloat Chance;
		public ObscuredFloat Value;
		public StatTypeEnum StatType;
	}
}
