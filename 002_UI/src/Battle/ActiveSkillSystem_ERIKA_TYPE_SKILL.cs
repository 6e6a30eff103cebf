/*
 * Shared flow for area skills centred on the owner. When a trigger ends, it makes the owner
 * non-targetable and queues one no-damage splash attack after CLEAN_EFF_TIME. It then submits
 * three view entities at the same position: an effect group, a start effect and a finished effect.
 * Unlike most skill systems here, it needs no target, only a valid owner. The constructor takes
 * the category so subclasses can reuse the flow.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using FENVOLIA.Helper;
using Views.Effect;
using Views.ActiveSkill;

namespace Battle
{
	public class ActiveSkillSystem_ERIKA_TYPE_SKILL: ActiveSkillSystemBase
	{
		/// <summary>
		/// When true, the splash also gets a dispel component of 100. It is false here, so only a
		/// subclass assignment turns it on.
		/// </summary>
		protected bool DISPEL_ATK = false;
		protected float DUST_EFF_TIME = 0.5f;
		/// <summary>
		/// This equals 35/15, about 2.333. It is used both as the splash attack's delay and as the
		/// finished effect's delay.
		/// </summary>
		protected float CLEAN_EFF_TIME = 35f / 15f;

		public ActiveSkillSystem_ERIKA_TYPE_SKILL (BattleContext battleContext, string categoryID) : base (battleContext, categoryID) {
			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					if (IsOwnerValid (battleEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];

						// The non-targetable time is CLEAN_EFF_TIME minus DUST_EFF_TIME, about
						// 2.333 - 0.5 = 1.833.
						_battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent (battleEntity, (CLEAN_EFF_TIME - DUST_EFF_TIME));

						var dashSpeed = gdActiveSkill.valueA_s / 100f;

						var effectGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData (battleEntity.battleGDUnit.GDUnit, 
							(int) EffectVar.ID.ACTIVE_SKILL_NO_STATE);
						// If the effect group is based on the parent object root, the owner's
						// position is used. Otherwise X stays the owner's and Y comes from the
						// spawner, so the splash and every effect sit at that height.
						var pos = effectGroupData.yPosBaseType == EffectPosBaseType.ParentObjectRoot ? 
							battleEntity.position.Value : new System.Numerics.Vector2 (battleEntity.position.Value.X, Contexts.Meta.ViewConstantService.GetSpawnerYPos (_battleContext));
						var physicalAtkGroupEnt = _battleContext.LogicService.CreateAttackGroupEntity(battleEntity.id.Value, AttackSuspendFlag.None);

						// The radius is fixed at 100 and the delay is CLEAN_EFF_TIME. The bonus is
						// valueA_s / 100, and the hit effects use the Center type.
						var focusedEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(battleEntity, physicalAtkGroupEnt.id.Value, pos,
							100f, CLEAN_EFF_TIME, GameEnums.AttackMode.OneTimeAtk);
						focusedEntity.AddBattleActiveSkillBonus (dashSpeed);
						focusedEntity.ReplaceBattleAttackUnitHitEffect(new List<String>() { "damage_001" , "damage_002"}, 
							new List<String>() { "damage_critical" }, 
							UnitHitEffectType.Center);
						focusedEntity.AddBattleNoDamageAttack (true);

						_battleContext.LogicService.AddAttackAction (focusedEntity, gdActiveSkill.attackActionA_s);

						if (DISPEL_ATK) {
							focusedEntity.AddBattleAttackDispel(100f);
						}

						//=====Add View=====
						effectGroupData.Pos = pos.ToUnityVector();
						effectGroupData.FaceDir = battleEntity.battleFaceDir.Value;
						effectGroupData.behaviorData.Direction = battleEntity.battleFaceDir.Value;
						var actSkillEffEnt = _battleContext.CreateEntity ();
						actSkillEffEnt.AddBattleViewEffectGroup (effectGroupData, true);

						var originUnitData = battleEntity.battleGDUnit.GDUnit;
						var actSkillEffSO = Contexts.Meta.ViewConstantService.GetActiveSkillEffectSO<ActiveSkillEffectSO>(originUnitData);

						//====submit started effect view===
						var startEffectData = actSkillEffSO.effectDatas[(int) ActiveSkillEffectT.StartingEffectIndex];
						var startFxEntity = _battleContext.CreateEntity ();
						var startEffectPrefabId = SkinViewEffectSO.GetStatic (originUnitData.PrefabGroup).GetEffectIDForSkin (originUnitData.ViewID, startEffectData.prefabSkinViewID);

						var startEffData = new EffectData () { Pos = pos.ToUnityVector(),
							RevisedPos = startEffectData.revisedPos, 
							FaceDir = battleEntity.battleFaceDir.Value,
							FaceDirType = startEffectData.faceDirType,
							PrefabID = startEffectPrefabId,
							Scale = startEffectData.scale,
							LifeTime = 5f
						};
						// Initialize runs with the battle name before the data is attached. The
						// start effect is submitted with DUST_EFF_TIME, and the finished effect
						// later with CLEAN_EFF_TIME.
						startEffData.Initialize (_battleName);
						startFxEntity.AddBattleViewEffectData (startEffData, DUST_EFF_TIME, true);

						//====submit finished effect view===
						var finishedEffectData = actSkillEffSO.effectDatas[(int)ActiveSkillEffectT.FinishedEffectIndex];
						var finishedEntity = _battleContext.CreateEntity ();
						var finishedEffectPrefabId = SkinViewEffectSO.GetStatic (originUnitData.PrefabGroup).GetEffectIDForSkin (originUnitData.ViewID, finishedEffectData.prefabSkinViewID);

						var fiTimedEffData = new EffectData () { Pos = pos.ToUnityVector(),
							RevisedPos = finishedEffectData.revisedPos, 
							FaceDir = battleEntity.battleFaceDir.Value,
							FaceDirType = finishedEffectData.faceDirType,
							PrefabID = finishedEffectPrefabId,
							Scale = finishedEffectData.scale,
							LifeTime = 5f
						};
						fiTimedEffData.Initialize(_battleName);
						finishedEntity.AddBattleViewEffectData (fiTimedEffData, CLEAN_EFF_TIME, true);
					}
				}
			}
		}
	}
}
