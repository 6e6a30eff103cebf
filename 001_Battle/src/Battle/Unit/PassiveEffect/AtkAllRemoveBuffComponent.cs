/*
 * Passive effect holding only an obscured Chance, named for removing all buffs on attack.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkAllRemoveBuffComponent : IComponent
	{
		public ObscuredFloat Chance;
	}
}
