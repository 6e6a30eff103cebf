/*
 * KATE stack count as an obscured int; the Self event notifies listeners on that entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.KATE
{
	[Battle]
	[Event(EventTarget.Self)]
	public class StackCountComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
