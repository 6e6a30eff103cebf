/*
 * Battle component that stores one GameEnums.EffectTarget value on an entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class NonTargetAttackEffectTypeComponent: IComponent
	{
		public GameEnums.EffectTarget Value;
	}

}
