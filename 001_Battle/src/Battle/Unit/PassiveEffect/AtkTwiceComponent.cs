/*
 * Passive effect holding only an obscured Chance, named for attacking twice.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkTwiceComponent : IComponent
	{
		public ObscuredFloat Chance;
	}
}
