/*
 * Field-less flag, not Unique, so any number of battle entities may hold it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Test
{
	[Battle]
	public class UnitFreezeSkillCooltimeComponent : IComponent
	{
	}
}
