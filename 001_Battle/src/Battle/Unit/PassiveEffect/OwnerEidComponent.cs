/*
 * Passive effect owner eid; EntityIndex lets every effect with one owner be fetched together.
 */
using Battle.Unit;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class OwnerEidComponent : IComponent
	{
		[EntityIndex]
		public int Value;
	}
}
