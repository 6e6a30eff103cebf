/*
 * Makes the skill owner untargetable to opponents and drops a delayed splash hit with its visual
 * effect. For each destroyed trigger with a valid owner, Execute applies the substatus and builds
 * an attack group and a splash attack scaled by valueA_s as a percentage. It then spawns an effect
 * group positioned and faced like the owner.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Helper;
using Meta;
using UnityEngine;

namespace Battle
{
	public class ActiveSkillSystem_HUMAN_S_013 : ActiveSkillSystemBase
	{
		/// <summary>
		/// Length in seconds of the untargetable substatus; the splash delay is derived from it, so
		/// changing it moves both.
		/// </summary>
		private float NONTARGET_TIME = 2;

		public ActiveSkillSystem_HUMAN_S_013(BattleContext battleContext) : base(battleContext, "HUMAN_S_013_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);
			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					var owner = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);

					if (IsOwnerValid(owner))
					{
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						_battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(owner, NONTARGET_TIME);

						float attackActionCoeff = (float)skillData.valueA_s / 100.0f;

						var effectData =
							Contexts.Meta.ViewConstantService.GenerateEffectGroupData(owner.battleGDUnit.GDUnit);
						// X always matches the owner. Y follows the owner when the effect data is
						// based on object position; otherwise it sits at this battle's spawner Y.
						var effectPos = new System.Numerics.Vector2(owner.position.Value.X,
							effectData.yPosBaseType == Views.Effect.EffectPosBaseType.OBJ_POS
								? owner.position.Value.Y
								: Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));
						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value);
						// Range 100 and a delay of 2 × 0.9 = 1.8 s, so the hit lands 0.2 s before
						// the untargetable state ends.
						var splashAttackEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(owner,
							attackGroupEntity.id.Value, effectPos, 100, NONTARGET_TIME * 0.9f,
							GameEnums.AttackMode.GENERAL, invokedByActiveSkill: true);
						splashAttackEntity.AddBattleActiveSkillBonus(attackActionCoeff);
						splashAttackEntity.ReplaceBattleAttackUnitHitEffect(new List<string>() {"damage_001", "damage_002"}, new List<string>() {"damage_critical"}, UnitHitEffectType.BTL_ENTITY_POS);

						effectData.Pos = effectPos.ToUnityVector();
						effectData.FaceDir = owner.battleFaceDir.Value;
						effectData.behaviorData.Direction = owner.battleFaceDir.Value;
						_battleContext.CreateEntity().AddBattleViewEffectGroup(effectData, false);
					}
				}
			}
		}
	}
}
