/*
 * NKAHO component keeping one obscured int Value as a fire skill missile index.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Unit.NKAHO
{
	[Battle]
	public class FireSkillMissileIndexComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
