/*
 * Field-less Unique flag; at most one battle entity holds it at a time.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Test
{
	[Battle]
	[Unique]
	public class FreezeDodgeComponent : IComponent
	{
	}
}
