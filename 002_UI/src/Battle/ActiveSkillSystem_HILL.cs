using System.Collections.Generic;
using Debug = FENVOLIA.Debug;
using Entitas;

using GameEnums;
using GameData.JsonObject;
using static GameDefineConstants;
using FENVOLIA.Extensions;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using static FENVOLIA.Helper.Extensions;
using TimeEvent = Views.SpineInfo.EventT;
using Views.Effect;
using Views;

namespace Battle
{
    /// <summary>
    /// Hill's skill. A stun splash and a damage splash, both centred on Hill, fire at Spine-derived
    /// times relative to the skill event.
    /// </summary>
    public class ActiveSkillSystem_HILL : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_HILL(BattleContext battleContext)
            : base(battleContext, "HILL_SKILL")
		{
		}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var skillE in entities)
            {
                if(skillE.isBattleDestroyed)
                {
                    var skillOwnerE = _battleContext.GetEntityWithId(skillE.battleActiveSkillTriggered.OwnerEID);
                    if (IsOwnerValid(skillOwnerE))
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];
                        var propertySpineInfo = skillOwnerE.battleUnitPropertySpineInfo.Value;
                        // Both times are measured from Skill1EventTime. For example, skill_fire at
                        // 1.8 s with the skill event at 0.6 s gives atkTime 1.2.
                        var stunTime = propertySpineInfo.TryGet(TimeEvent.Int, "skill_stun").EventTime - propertySpineInfo.Skill1EventTime;
                        var atkTime = propertySpineInfo.TryGet(TimeEvent.Int, "skill_fire").EventTime - propertySpineInfo.Skill1EventTime;
                        var atkRange = skillData.valueA_s;
                        var mainPowerPert = (float)skillData.valueB_s / 100f;

                        var prefab = skillOwnerE.battleGDUnit.GDUnit.PrefabGroup;
                        var viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
                        var EffID_hit = new List<string>
                        {
                            Views.ActiveSkill.SkinViewEffectSO.GetStatic(prefab).GetEffectIDForSkin(viewID, "HIT_EFF"),
                        };
                        var EffID_crit = new List<string>
                        {
                            Views.ActiveSkill.SkinViewEffectSO.GetStatic(prefab).GetEffectIDForSkin(viewID, "CRI_EFF"),
                        };

                        // The stun and the damage use separate groups, so each resolves
                        // independently.
                        var attackGroupE1 = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.AfterSuspended);
                        // stunTime is passed as the stun argument. The stun splash itself fires
                        // one second after the damage splash.
                        _battleContext.LogicService.CreateHILLStunSplashAttack(skillOwnerE, attackGroupE1.id.Value, skillOwnerE.position.Value, (float)atkRange, stunTime, AttackMode.Hard, atkTime + 1f)
                            .ReplaceBattleAttackUnitHitEffect(EffID_hit, EffID_crit, UnitHitEffectType.FrontFacingDir);

                        var attackGroupE2 = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.AfterSuspended);
                        var splashE = _battleContext.LogicService.CreateSplashAttackEntityByPos(skillOwnerE, attackGroupE2.id.Value, skillOwnerE.position.Value, (float)atkRange, atkTime, AttackMode.Hard, 1, 0f, true);
                        splashE.AddBattleActiveSkillBonus(mainPowerPert);
                        splashE.ReplaceBattleAttackUnitHitEffect(EffID_hit, EffID_crit, UnitHitEffectType.FrontFacingDir);
                        splashE.isBattleHILLAttack = true;

                        // A limit of zero or less adds no limit info.
                        int limit = (int)(float)skillData.valueC_s;
                        if (limit > 0)
                            splashE.AddBattleSplashAttackActionLimitInfo(limit, skillData.strValueB_s, skillData.strValueC_s);
                        _battleContext.LogicService.AddAttackAction(splashE, skillData.attackActionA_s);

                        var strEffUpgID = skillData.strValueA_s;
                        // Extra active effects are attached only when an upgrade ID is configured.
                        if (string.IsNullOrEmpty(strEffUpgID) == false)
                            _battleContext.LogicService.AppendActiveEffects(splashE, skillOwnerE, strEffUpgID);



                        // Same Y rule as elsewhere. The effect group is mirrored to Hill's facing
                        // direction.
                        var effGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(skillOwnerE.battleGDUnit.GDUnit, 0);
                        var effectPos = new System.Numerics.Vector2(skillOwnerE.position.Value.X,effGroupData.yPosBaseType == EffectPosBaseType.NPC ? skillOwnerE.position.Value.Y : Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));
                        effGroupData.Pos = effectPos.ToUnityVector();
                        effGroupData.FaceDir = skillOwnerE.battleFaceDir.Value;
                        effGroupData.behaviorData.Direction = skillOwnerE.battleFaceDir.Value;
                        var effE = _battleContext.CreateEntity();
                        effE.AddBattleViewEffectGroup(effGroupData, true);
                    }
                }
            }
        }
    }
}
