/*
 * Resolves a finished SHADOW_R_3_NO_2 cast into a stealth burst around the caster. First it makes
 * the owner untargetable by opponents for a window derived from two effect lengths. It then
 * schedules five splash stun hits between two Spine event times at one fixed point, and spawns the
 * skill's effect group at that same point. The hit VFX IDs are looked up per skin, so reskinned
 * units show their own effects.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
    using System.Numerics;

    public class ActiveSkillSystem_SHADOW_R_3_NO_2 : ActiveSkillSystemBase
	{
        protected float DUST_EFF_TIME = 56f / 60f; //SE_act_stealth.json에 정의된 DUST_EFF 시간
        protected float CLEAN_EFF_TIME = 160f / 60f; //SE_shadow_SkillAtkEff5.json에 정의된 CLEAN_EFF_TIME

		public ActiveSkillSystem_SHADOW_R_3_NO_2(BattleContext battleContext) : base(battleContext, "SHADOW_R_3_NO_2_SKILL") {}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed)
				{
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
                    var targetE = _battleContext.GetEntityWithId( battleE.battleTargetInfo.Eid );
                    if ( ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat( targetE ) )
                    {

                        var skillID = battleE.battleActiveSkillTriggered.SkillID;

                        var gdSkill = _gdSkillDic[skillID];
                        var initialRange = 100f; //*관계튜닝시 더 넓혀도 됨
                        var damageScaleRatio = gdSkill.valueA_s / 100f;
                        var stunTime = gdSkill.valueB_s;

                        // CLEAN_EFF_TIME minus DUST_EFF_TIME is 160/60 − 56/60 = 104/60, about
                        // 1.73 s of being untargetable.
                        _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(ownerE, CLEAN_EFF_TIME - DUST_EFF_TIME); //투명상태가 풀리는 것이 아니라, 시야에 보이지 않는 것이다.

                        var effectGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(ownerE.battleGDUnit.GDUnit, 0);
                        // The X coordinate always follows the owner. The Y coordinate comes from
                        // the unit when the effect group is anchored to the unit, and from the
                        // spawner line otherwise. The splash hits and the effect group both use
                        // this point.
                        var skillEffectPos = new Vector2(ownerE.position.Value.X, effectGroupData.yPosBaseType == EffectPosBaseType.UnitPos ? ownerE.position.Value.Y : Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));
                        var atkE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
                        
                        var skinViewEffectSO = SkinViewEffectSO.GetStatic(ownerE.battleGDUnit.GDUnit.PrefabGroup); 
                        var normalHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "SE_shadow_SkillAtkEff5_hit_1"), skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "SE_shadow_SkillAtkEff5_hit_2") };
                        var critHitEffList = new List<string> { skinViewEffectSO.GetEffectIDForSkin(ownerE.battleGDUnit.GDUnit.ViewID, "SE_shadow_SkillAtkEff5_hit_crit") };
						var hitCnt = 5;
						var firstHitTime = ownerE.battleUnitPropertySpineInfo.Value.TryGet( Views.SpineInfo.EventT.ActiveSkill, "EC_GHANC_SE_shadow_SkillAtkEff5_3" ).EventTime; //SE_shadow_SkillAtkEff5 "SKILL" TIME
                        var lastHitTime = ownerE.battleUnitPropertySpineInfo.Value.TryGet( Views.SpineInfo.EventT.ActiveSkill, "EC_GHANC_SE_shadow_SkillAtkEff5_4" ).EventTime; //SE_shadow_SkillAtkEff5 "SKILL" TIME
                        // The span is divided by hitCnt, not by hitCnt − 1, so the last hit lands
                        // one interval before lastHitTime. For example, with first = 0.5 and last
                        // = 1.5, the interval is 0.2 and the hits land at 0.5, 0.7, 0.9, 1.1 and
                        // 1.3.
                        var hitInterval = (lastHitTime - firstHitTime) / hitCnt;
						for (int i = 0; i < hitCnt; ++i) //센터에 소환
						{
						    var atkE1 = _battleContext.LogicService.CreateSplashAttackEntityByPos(
						        ownerE,
						        atkE.id.Value,
						        skillEffectPos,
						        initialRange,
						        firstHitTime + hitInterval * i,
						        attackMode: GameEnums.AttackMode.AtkStun,
						        atkMaxCnt: 1);
						    atkE1.AddBattleActiveSkillBonus(damageScaleRatio);
						    atkE1.ReplaceBattleAttackUnitHitEffect(normalHitEffList, critHitEffList, UnitHitEffectType.VFXOnlyOne);
						    // Each of the five hits stuns for stunTime seconds, which is read from
						    // valueB_s. The first argument is fixed at 100.
						    atkE1.AddBattleAttackStun(100f, stunTime);
                        }

                        // The effect group data was created before the loop and is filled in only
                        // now. Its position and facing must be set before the view entity is
                        // created from it on the next lines.
                        effectGroupData.Pos = skillEffectPos.ToUnityVector();
                        effectGroupData.FaceDir = ownerE.battleFaceDir.Value;
                        effectGroupData.behaviorData.Direction = ownerE.battleFaceDir.Value;
						var effGroupE = _battleContext.CreateEntity();
						effGroupE.AddBattleViewEffectGroup(effectGroupData, false);
					}
				}
		}	
	}
}
