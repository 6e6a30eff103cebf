/*
 * Trigger data with an EntityIndex on ConditionType, so triggers can be fetched for each condition
 * type.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerComponent : IComponent
	{
		[EntityIndex]
		public PsvEff_TRIGGER_ConditionType ConditionType;
		public PassiveEffect_TRIGGER Data;
	}
}
