/*
 * Binds the WILL_O_WISP_8_SKILL key to the behavior inherited from
 * ActiveSkillSystem_ERIKA_TYPE_SKILL, adding nothing of its own.
 */
using Entitas;
using GameEnums;
using UnityEngine;
using GameData;
using GameData.JsonObject;

using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
	public class ActiveSkillSystem_WILL_O_WISP_8 : ActiveSkillSystem_ERIKA_TYPE_SKILL
	{
		public ActiveSkillSystem_WILL_O_WISP_8(BattleContext battleContext) : base(battleContext, "WILL_O_WISP_8_SKILL")
		{
		}
	}
}
