/*
 * Passive effect with an obscured Chance and a PsvEffRecoveryDispelType naming its kind.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class AtkRcvyDspComponent : IComponent
	{
		public ObscuredFloat Chance;
		public PsvEffRecoveryDispelType Type;
	}
}
