/*
 * Resolves a finished SHADOW_T_3_NO_1 cast into ten splash hits in front of the caster, timed to
 * fixed animation frames. The hit centre is offset from the owner by valueA_s in the facing
 * direction, and the same value sets the splash radius. Every hit after the first also knocks
 * units back at valueC_s speed.
 */
using Views.ActiveSkill;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;
using System.Numerics;
using static Views.SpineInfo;

namespace Battle
{
    
    public class ActiveSkillSystem_SHADOW_T_3_NO_1 : ActiveSkillSystemBase
	{
		/// <summary>
		/// This must equal the length of SKILL_ATK_FRAMES; a larger count would index past the end
		/// of that array.
		/// </summary>
		private const int TOTAL_ATK_CNT = 10;

		//shadow_T_3.json atk_frame
		private readonly int[] SKILL_ATK_FRAMES = new int[] {27,31,35,41,45,49,55,59,63,69};

		public ActiveSkillSystem_SHADOW_T_3_NO_1(BattleContext battleContext) : base(battleContext, "SHADOW_T_3_NO_1_SKILL") {}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed)
				{
					// This skill never checks whether the target is in combat, so it always fires
					// once the skill entity is destroyed and its owner still exists.
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
					if (ownerE == null) continue;

					var skillID = battleE.battleActiveSkillTriggered.SkillID;

					var gdSkill = _gdSkillDic[skillID];
					var rangeAtkXPos = gdSkill.valueA_s;
					var damageScaleRatio = gdSkill.valueB_s / 100f;
					var pushSpeed = gdSkill.valueC_s;

					var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value, AttackSuspendFlag.DisableMove);
					// For example, an owner at X = 100 with valueA_s = 30 attacks around X = 70
					// when facing left and X = 130 otherwise.
					var atkPosX = ownerE.battleFaceDir.Value == DirX.LEFT
						? ownerE.position.Value.X - rangeAtkXPos
						: ownerE.position.Value.X + rangeAtkXPos;
					var skillEventFrame = ownerE.battleUnitPropertySpineInfo.Value.Skill1EventFrame;

					var skinViewEffectSO = SkinViewEffectSO.GetStatic(ownerE.battleGDUnit.GDUnit.PrefabGroup); 
					var normalHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "NORMAL_HIT_1"), skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "NORMAL_HIT_2") };
					var critHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "CRI_HIT") };
					for (int i = 0; i < TOTAL_ATK_CNT; i++)
					{
						// Each delay is (frame − Skill1EventFrame) / 30. With an event frame of
						// 20, the first hit lands at 7/30 ≈ 0.23 s and the last at 49/30 ≈ 1.63 s.
						// An event frame above 27 would give the first hit a negative delay.
						var atkE = _battleContext.LogicService.CreateSplashAttackEntityByPos(
								ownerE, 
								attackGroupE.id.Value,
								new Vector2(atkPosX, ownerE.position.Value.Y),
								rangeAtkXPos,
								(SKILL_ATK_FRAMES[i]-skillEventFrame)/30f,
								AttackMode.AtkOnly,
								atkMaxCnt: 1);
						atkE.AddBattleActiveSkillBonus(damageScaleRatio);
						atkE.AddBattleAttackUnitHitEffect(normalHitEffList,critHitEffList,UnitHitEffectType.VFXOnlyOne);
						// The first hit only deals damage; hits 2 through 10 each add a knockback.
						if (i!=0)
							atkE.AddBattleAttackPushUnit(100f, pushSpeed, UnitPushType.Knockback); 
					}
				}
		}
	}
}
