/*
 * Resolves a finished SHADOW_T_2_NO_1 cast into three splash hits, each on a randomly chosen enemy
 * candidate. Each hit combines a flat damage value from valueA_s with a percentage bonus from
 * valueB_s, and carries the skill's attack action. Its fire VFX plays one ACTUAL_DMG_DELAY before
 * the damage lands. The VFX prefab is mirrored to the owner's facing.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
    using System.Linq;

    public class ActiveSkillSystem_SHADOW_T_2_NO_1 : ActiveSkillSystemBase
	{
        private const float ATK_INTERVAL = 0.27f; 
		private const float ACTUAL_DMG_DELAY = 0.54f;

		public ActiveSkillSystem_SHADOW_T_2_NO_1(BattleContext battleContext) : base(battleContext, "SHADOW_T_2_NO_1_SKILL") {}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed)
				{
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
					var targetE = _battleContext.GetEntityWithId(battleE.battleTargetInfo.Eid);
					if (ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat(targetE))
					{
                        var skillID = battleE.battleActiveSkillTriggered.SkillID;

						var gdSkill = _gdSkillDic[skillID];
						var actualDmg = gdSkill.valueA_s;
						var damageScaleRatio = gdSkill.valueB_s / 100f;

						var candidates = _battleContext.LogicService.GetTargetCandidateUnitsForOppTeam(ownerE.battleTeam.Value);
						// This is a return and not a continue, so an empty candidate set also ends
						// processing for any remaining skill entities in this batch.
						if (!candidates.Any())
							return;

						for (int i = 0; i < 3; i++)
						{
							// Each of the three picks is drawn separately from the same candidate
							// set, so nothing here keeps one unit from being chosen more than
							// once.
							var atkTargetE = Contexts.Meta.RandomService.Element(_battleName, candidates);
							// The VFX play at 0, 0.27 and 0.54 s, and the damage lands 0.54 s
							// after each: at 0.54, 0.81 and 1.08 s.
							var atkDelay = i * ATK_INTERVAL;
							var atkE = _battleContext.LogicService.CreateSplashAttackEntityByTarget(
								ownerE,
								atkTargetE,
								-1,
								actualDmg,
								atkDelay + ACTUAL_DMG_DELAY,
								GameEnums.AttackMode.AtkOnly,
								isTargetCandidatesRefreshedOnEachUpdate: false,
								atkMaxCnt: 1);
							atkE.AddBattleActiveSkillBonus(damageScaleRatio);
							_battleContext.LogicService.AddAttackAction(atkE, gdSkill.attackActionA_s);

							var skinViewEffectSO = SkinViewEffectSO.GetStatic( ownerE.battleGDUnit.GDUnit.PrefabGroup ); 
							var effectIDRight = skinViewEffectSO.GetEffectIDForSkin( ownerE.battleGDUnit.GDUnit.ViewID, "SE_SkillFire_R" );
                            var effectIDLeft = skinViewEffectSO.GetEffectIDForSkin( ownerE.battleGDUnit.GDUnit.ViewID, "SE_SkillFire_L" );
                            var vfxE = _battleContext.CreateEntity();
							// The prefab is chosen by the owner's facing, while FaceDir stays
							// LEFT. The effect sits at the randomly picked target's position.
							var effectData = new EffectData
							{
								Pos = atkTargetE.position.Value.ToUnityVector(),
								FaceDir = GameEnums.DirX.LEFT,
								PrefabID = (ownerE.battleFaceDir.Value == GameEnums.DirX.LEFT) ? effectIDLeft : effectIDRight,
								LifeTime = 5f
							};
							effectData.Initialize(_battleName);
							vfxE.AddBattleViewEffectData(effectData, atkDelay, false);
						}
					}
				}
		}	
	}
}
