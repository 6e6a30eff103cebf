/*
 * A dash skill with the GOLEM_9_SKILL category; the rest comes unchanged from the dash base.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Views.Effect;

namespace Battle
{
	public class ActiveSkillSystem_GOLEM_9 : ActiveSkillSystem_DASH_TYPE
	{
		public ActiveSkillSystem_GOLEM_9 (BattleContext battleContext) : base (battleContext, "GOLEM_9_SKILL") {
			
		}
	}
}
