/*
 * Passive effect holding one obscured float Value for deck cooltime.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class DeckCooltimeComponent : IComponent
	{
		public ObscuredFloat Value;
	}
}
