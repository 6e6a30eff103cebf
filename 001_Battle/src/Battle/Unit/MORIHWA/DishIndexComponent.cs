/*
 * MORIHWA component holding one obscured int Value as a dish index.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.MORIHWA
{
	[Battle]
	public class DishIndexComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
