/*
 * Timer component pairing an obscured float Value with an obscured Activated flag.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Timer
{
	[Battle]
	public sealed class PreAtkDelayComponent : IComponent
	{
		public ObscuredFloat Value;
		public ObscuredBool Activated;
	}
}
