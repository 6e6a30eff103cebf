/*
 * Resolves a finished SHADOW_T_3_NO_2 cast into one penetrating stun slash from the caster's
 * position toward the side it faces. The slash applies the skill's damage percentage, uses the
 * skin-specific hit VFX and pushes units it hits at valueB_s speed. It fires only when the owner
 * exists and the target is still in combat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;
using System.Numerics;
using Views.ActiveSkill;

namespace Battle
{

    public class ActiveSkillSystem_SHADOW_T_3_NO_2 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SHADOW_T_3_NO_2(BattleContext battleContext) : base(battleContext, "SHADOW_T_3_NO_2_SKILL") {}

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
						var damageScaleRatio = gdSkill.valueA_s / 100f;
						var pushSpeed = gdSkill.valueB_s;

						//공격이 베인 캐릭터보다 뒤에있으면 뒤로 밀려나갈 것이다.
						var dirVec = ownerE.battleFaceDir.Value == DirX.RIGHT
							? 20f
							: -20f;

						var skinViewEffectSO = SkinViewEffectSO.GetStatic(ownerE.battleGDUnit.GDUnit.PrefabGroup); 
						var normalHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "NORMAL_HIT_1"), skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "NORMAL_HIT_2") };
						var critHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "CRI_HIT") };
						
						var atkE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
                        // dirVec takes the atkPosX slot, as in the other penetration calls, so the
                        // slash reaches 20 units in the facing direction. A new Vector2 copies the
                        // owner's current position at cast time.
                        var atkE2 = _battleContext.LogicService.CreatePenetrationAttackEntity(
                                ownerE,
                                atkE.id.Value,
                                new Vector2(ownerE.position.Value.X, ownerE.position.Value.Y),
                                dirVec,
                                99f,
                                0,
                                attackMode: AttackMode.AtkStun);
                        atkE2.AddBattleActiveSkillBonus(damageScaleRatio);
                        // Replace is used rather than Add, so any hit effect already set on the
                        // new attack entity is overwritten with these lists.
                        atkE2.ReplaceBattleAttackUnitHitEffect(normalHitEffList, critHitEffList, UnitHitEffectType.VFXAmongTypes);
                        atkE2.AddBattleAttackPushUnit(100f, pushSpeed, UnitPushType.Push);
                    }
				}
		}	
	}
}
