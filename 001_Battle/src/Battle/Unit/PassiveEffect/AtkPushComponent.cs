/*
 * Passive effect holding only an obscured Chance, named for a push on attack.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkPushComponent : IComponent
	{
		public ObscuredFloat Chance;
	}
}
