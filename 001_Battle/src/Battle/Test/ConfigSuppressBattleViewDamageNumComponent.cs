/*
 * Field-less Unique flag, so at most one battle entity can carry it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Test
{
	[Battle]
	[Unique]
	public class ConfigSuppressBattleViewDamageNumComponent : IComponent
	{
	}
}
