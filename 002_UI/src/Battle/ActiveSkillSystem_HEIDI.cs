using System.Linq;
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
using Views.Effect;
using Views;

namespace Battle
{
    /// <summary>
    /// Heidi's skill. It makes hitCount splashes on random enemy candidates, each paired with a
    /// randomly chosen falling-cow effect.
    /// </summary>
    public class ActiveSkillSystem_HEIDI : ActiveSkillSystemBase
    {
        const float ATK_INTERVAL = 0.25f;
        const float ACTUAL_DMG_DELAY = 0.5f;

        public ActiveSkillSystem_HEIDI(BattleContext battleContext)
            : base(battleContext, "HEIDI_SKILL")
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
                    if (IsOwnerValid(skillOwnerE) == true)
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];

                        var mainPowerPert = skillData.valueA_s;
                        // Converts the percentage into a multiplier and keeps it in ObscuredFloat
                        // form.
                        mainPowerPert = (ObscuredFloat)((float)mainPowerPert / 100f);

                        var atkRange = skillData.valueB_s;
                        var hitCount = (int)(float)skillData.valueC_s;

                        var candidateTargets = _battleContext.LogicService.GetTargetCandidateUnitsForOppTeam(skillOwnerE.battleTeam.Value);
                        // This return also skips any later skill entities in this batch, not just
                        // the current one.
                        if (candidateTargets.Any() == false)
                            return;

                        var ownerViewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;

                        var leftCOW_List = new List<string>();
                        var rightCOW_List = new List<string>();

                        // Three variants per side. COW_L_1..3 and COW_R_1..3 are picked at random
                        // for each hit.
                        for (int i = 0; i < 3; i++)
                        {
                            leftCOW_List.Add(Views.ActiveSkill.SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownerViewID, $"COW_L_{i + 1}"));
                            rightCOW_List.Add(Views.ActiveSkill.SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownerViewID, $"COW_R_{i + 1}"));
                        }

                        var meteorStartEvent = skillOwnerE.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.Int, "meteor_start");

                        // The first visual lands at the "meteor_start" Spine event time.
                        float firstAtkTime = meteorStartEvent.EventTime;

                        for(int i=0; i < hitCount; i++)
                        {
                            // Targets are drawn independently, so the same unit may be hit more
                            // than once.
                            var targetE = Contexts.Meta.RandomService.Element(_battleName,candidateTargets);
                            // Visuals are spaced 0.25 s apart, and damage trails each visual by
                            // 0.5 s. For example, hit 2 shows at start + 0.5 and damages at start
                            // + 1.0.
                            float atkTime = i * ATK_INTERVAL + firstAtkTime;
                            // A group ID of -1 leaves these splashes outside any attack group.
                            var splashE = _battleContext.LogicService.CreateSplashAttackEntityByTarget(skillOwnerE, targetE, -1, (float)atkRange, atkTime + ACTUAL_DMG_DELAY, AttackMode.Hard, false, 1, 0f, true);
                            splashE.AddBattleActiveSkillBonus(mainPowerPert);

                            // Only the last hit uses action B, and every earlier hit uses action
                            // A.
                            if (i == hitCount - 1)
                                _battleContext.LogicService.AddAttackAction(splashE, skillData.attackActionB_s);
                            else
                                _battleContext.LogicService.AddAttackAction(splashE, skillData.attackActionA_s);

                            var effE = _battleContext.CreateEntity();
                            var effData = new EffectData
                            {
                                Pos = targetE.position.Value.ToUnityVector(),
                                FaceDir = DirX.Left,
                                PrefabID = (skillOwnerE.battleFaceDir.Value == DirX.Left) ? Contexts.Meta.RandomService.Element(_battleName,leftCOW_List) : Contexts.Meta.RandomService.Element(_battleName,rightCOW_List),
                                LifeTime = 5f
                            };
                            effData.Initialize(_battleName);
                            // The effect is deferred until atkTime, which keeps it in sync with
                            // its splash.
                            effE.AddBattleViewEffectData(effData, atkTime, true);

                        }
                    }
                }
            }
        }
    }
}
