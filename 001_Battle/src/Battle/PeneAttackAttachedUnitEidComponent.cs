/*
 * Battle component that stores one ObscuredInt, the anti-cheat integer type, as Value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PeneAttackAttachedUnitEidComponent: IComponent
	{
		public ObscuredInt Value;
	}

}
