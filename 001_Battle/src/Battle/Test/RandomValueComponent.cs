/*
 * Test component holding one plain, unobscured int Value.
 */
using Entitas;

namespace Battle.Test
{
	[Battle]
	public class RandomValueComponent : IComponent
	{
		public int Value;
	}
}
