/*
 * Field-less passive effect flag component, used by its presence on an entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class GlobalApplyTypeComponent : IComponent
	{
	}
}
