/*
 * Turns the data attached to an attack entity into effects on the units it reaches: it scales
 * repeated hits down, counts hits on sleeping or puppet units, and applies push, dispel, recovery,
 * protector, heal, buff and crowd-control effects. Most effects are not applied here. They are
 * queued as new entities that carry a proxy component, such as push, dispel, recovery or heal, for
 * other systems to consume. The no-follow path reads the attack action's configured IDs, picks the
 * units in range and passes each one to ProcessAttackActionFeaturesToTarget. That method filters
 * the action's AE, CC, push and protector records and applies them to one unit. Push and protector
 * records there add a component to the attack entity if it lacks one, then reuse
 * ProcessEffectPushUnit and ProcessEffectProtector. Chance rolls go through
 * Contexts.Meta.RandomService with the current battle's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using static FF.EntityView.BattleView;
using GameData.JsonObject;
using GameEnums;
using Utilities;

namespace Battle
{
    public partial class LogicService
    {
        /// <summary>
        /// 致死量衰減
        /// </summary>
        private float GetAttenuation(BattleEntity attackE, BattleEntity targetE)
        {
            // Starts at 1, so an attack without a battleAttackAttenuation component, or the first
            // hit of an attack on a target, keeps its full value.
            float attenuationRaito = 1;

            // The history on the target is keyed by the attacker's Eid, so each attacker keeps its
            // own hit streak on each target, and two attackers hitting the same unit do not weaken
            // each other.
            var attackerInfo = attackE.battleAttackerInfo;
            if (attackE.hasBattleAttackAttenuation)
            {
                // AttackIndex tells which attack a streak belongs to. The count only carries over
                // while consecutive hits on this target share the same index.
                var currentIndex = attackE.battleAttackAttenuation.AttackIndex;
                var attenuationRate = attackE.battleAttackAttenuation.AttenuationRate;

                if (targetE.hasBattleUnitAttenuationAttackHitInfo && targetE.battleUnitAttenuationAttackHitInfo.Infos.ContainsKey(attackerInfo.Eid))
                {
                    //遞減中
                    var totalInfo = targetE.battleUnitAttenuationAttackHitInfo.Infos[attackerInfo.Eid];
                    // A different index means the attacker has switched attacks. The streak
                    // restarts at count 1 and this hit keeps the ratio of 1.
                    if (currentIndex != totalInfo.AttackIndex)
                    {
                        //判斷使用的技能已經換了
                        targetE.battleUnitAttenuationAttackHitInfo.Infos[attackerInfo.Eid] = new Unit.AttenuationAttackHitInfo
                        {
                            
                            AttackIndex = currentIndex,
                            AttackCount = 1
                        };
                    }
                    else
                    {
                        // The ratio is rate raised to the number of hits already recorded. With
                        // rate 0.8, the second hit (count 1) gets 0.8, the third (count 2) gets
                        // 0.64 and the fourth gets 0.512.
                        attenuationRaito = (float)Math.Pow(attenuationRate, totalInfo.AttackCount);
                        // Storing count + 1 makes the next hit of the same attack decay one step
                        // further.
                        targetE.battleUnitAttenuationAttackHitInfo.Infos[attackerInfo.Eid] = new Unit.AttenuationAttackHitInfo
                        {
                            AttackIndex = currentIndex,
                            AttackCount = totalInfo.AttackCount + 1
                        };
                    }
                }
                else
                {
                    // First hit from this attacker on this target: the dictionary component is
                    // created if the target has none yet.
                    if (!targetE.hasBattleUnitAttenuationAttackHitInfo)
                    {
                        targetE.ReplaceBattleUnitAttenuationAttackHitInfo(new Dictionary<int, Unit.AttenuationAttackHitInfo>());
                    }

                    if (!targetE.battleUnitAttenuationAttackHitInfo.Infos.ContainsKey(attackerInfo.Eid))
                    {
                        targetE.battleUnitAttenuationAttackHitInfo.Infos.Add(attackerInfo.Eid, new Unit.AttenuationAttackHitInfo());
                    }

                    // Recording count 1 here means the next hit with the same index gets rate^1,
                    // not rate^0.
                    targetE.battleUnitAttenuationAttackHitInfo.Infos[attackerInfo.Eid] = new Unit.AttenuationAttackHitInfo
                    {
                        AttackIndex = currentIndex,
                        AttackCount = 1
                    };
                }
            }

            // If the rate lies between 0 and 1, the ratio shrinks toward 0 with each further hit
            // but does not reach it.
            return attenuationRaito;
        }

        /// <summary>
        /// 處理特定的計數邏輯
        /// </summary>
        private void ProcessAtkCountLogic(BattleEntity targetE)
        {
            // The accumulated counter is read directly, so battleUnitSleepAccumAtkCount must
            // already exist whenever the sleep status component does. The same holds for the
            // puppet counter below.
            if (targetE.hasBattleUnitStatusSleep)
            {
                targetE.ReplaceBattleUnitSleepAccumAtkCount(targetE.battleUnitSleepAccumAtkCount.Value + 1);
            }

            if (targetE.hasBattleUnitStatusPuppet)
            {
                targetE.ReplaceBattleUnitPuppetAccumAtkCount(targetE.battleUnitPuppetAccumAtkCount.Value + 1);
            }
        }

        /// <summary>
        /// 處理所有AttackEntity裡的區域效果
        /// </summary>
        public void ProcessAllArealEffects(BattleEntity attackE, BattleEntity targetE)
        {
            // Each of the four calls returns early unless the attack carries its matching
            // component, so a single attack can trigger any mix of push, dispel, recovery and
            // protector on the same target.
            ProcessEffectPushUnit(attackE, targetE);
            ProcessEffectDispel(attackE, targetE);
            ProcessEffectRecovery(attackE, targetE);
            ProcessEffectProtector(attackE, targetE);
            
            // Crowd-control from the attack entity is handled after the four component-driven
            // effects.
            ProcessCCByAttackEntity(attackE, targetE);
        }

        /// <summary>
        /// 處理區域效果中的推開單位
        /// </summary>
        private void ProcessEffectPushUnit(BattleEntity attackE, BattleEntity targetE)
        {
            if (!attackE.hasBattleAttackPushUnit)
            {
                return;
            }

            var attackPushUnitPct = attackE.battleAttackPushUnit.Pct;
            // The target's push resistance is subtracted in percentage points and clamped at 0.
            // Pct 60 with a decrease of 25 leaves 35, so the roll uses 0.35. A decrease of 80
            // leaves a chance of 0.
            attackPushUnitPct = Math.Max(0.0f, attackPushUnitPct - GetPushDecreasePct(targetE.id.Value));
            // Pct is stored as a percentage, so it is divided by 100 to make a probability for the
            // roll.
            if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, attackPushUnitPct / 100.0F))
            {
                // Divides by the same 0.1 that is passed as the proxy's second argument, so a
                // Distance of 2 becomes a raw value of 20.
                float moveRawValue = attackE.battleAttackPushUnit.Distance / 0.1F;

                // 如果推動類型為自己向前
                if (attackE.battleAttackPushUnit.PushType == UnitPushType.FORCE_PUSH_TOWARD_ATTACKER)
                {
                    float distance = 0.0f;
                    Vector2 attackerPos;
                    // If the attacker entity is gone, only the X gap to its last known position is
                    // used, and that position serves as the reference point.
                    var attackerE = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);
                    if (attackerE != null)
                    {
                        distance = GetUnitDistance(attackerE, targetE);
                        attackerPos = attackerE.position.Value;
                    }
                    else
                    {
                        distance = Math.Abs(targetE.position.Value.X - attackE.battleAttackerInfo.LastPosition.X);
                        attackerPos = attackE.battleAttackerInfo.LastPosition;
                    }

                    // A zero gap creates no push, so a target that sits exactly on the reference
                    // point is not moved in either direction.
                    if (distance > 0)
                    {
                        // The value is negative when the target is at or right of the attacker's X
                        // and positive otherwise, so the sign points back toward the attacker.
                        // With the attacker at X 5, the target at X 8 and Distance 2, the value is
                        // -20.
                        _currentBattleContext.CreateEntity().AddBattleProxyPush(
                            targetE.id.Value,
                            0.1F,
                            targetE.position.Value.X >= attackerPos.X ? -moveRawValue : moveRawValue
                        );
                    }
                }
                // 如果向後
                else if (attackE.battleAttackPushUnit.PushType == UnitPushType.Outward)
                {
                    float distance = 0.0f;
                    Vector2 targetPos;
                    // Outward pushes measure from the attack's main target, not the attacker. This
                    // reads battleTargetInfo without a check, so the attack must carry it.
                    var targetE2 = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
                    if (targetE2 != null)
                    {
                        distance = GetUnitDistance(targetE2, targetE);
                        targetPos = targetE2.position.Value;
                    }
                    else
                    {
                        distance = Math.Abs(targetE.position.Value.X - attackE.battleTargetInfo.LastPosition.X);
                        targetPos = attackE.battleTargetInfo.LastPosition;
                    }

                    if (distance > 0)
                    {
                        // Same sign rule as above, but relative to the main target's X. A unit at
                        // or right of the main target gets the negative value.
                        _currentBattleContext.CreateEntity().AddBattleProxyPush(
                            targetE.id.Value,
                            0.1F,
                            targetE.position.Value.X >= targetPos.X ? -moveRawValue : moveRawValue
                        );
                    }
                }
                // 普通類型
                else
                {
                    // Every other push type goes to ProcessNormalPush with the raw Distance, not
                    // the value divided by 0.1.
                    ProcessNormalPush(attackE, targetE, 0.1F, attackE.battleAttackPushUnit.Distance);
                }
            }
        }
        
        /// <summary>
        /// 取得普通攻击的受攻击点
        /// </summary>
        /// <param name="splashAttackE"></param>
        public Vector2 GetSplashTargetPos(BattleEntity splashAttackE)
        {
            // Stays the zero vector when the attack has neither target info nor a position of its
            // own.
            var targetPos = new Vector2();
            if (splashAttackE.hasBattleTargetInfo)
            {
                //如果存在TargetInfo表示有攻擊的目標

                var targetE = _currentBattleContext.GetEntityWithId(splashAttackE.battleTargetInfo.Eid);
                if (targetE == null)
                {
                    //目標被消滅了, 使用之前的位置
                    targetPos = splashAttackE.battleTargetInfo.LastPosition;
                }
                else
                {
                    targetPos = targetE.position.Value;
                }
            }
            else if (splashAttackE.hasPosition)
            {
                // An attack without a target falls back to its own position, for example a splash
                // placed on the ground.
                targetPos = splashAttackE.position.Value;
            }

            return targetPos;
        }

        /// <summary>
        /// 取得範圍性攻擊的範圍中心點
        /// </summary>
        /// <param name="attackE"></param>
        /// <param name="rangeType"></param>
        /// <param name="radius"></param>
        public Vector2 GetRangeTargetPosByEffectRangeType(BattleEntity attackE, EffectRangeType rangeType, float radius)
        {
            // 範圍中心點
            Vector2 result = new Vector2();

            //攻擊者
            var attackerE = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);
            // A unit that is no longer in combat still yields its last position and facing, so a
            // range can be placed after the attacker has died or left.
            Vector2 attackerPos = new Vector2();
            DirX attackerDir;
            if (IsBtlUnitInCombat(attackerE))
            {
                attackerPos = attackerE.position.Value;
                attackerDir = attackerE.battleFaceDir.Value;
            }
            else
            {
                attackerPos = attackE.battleAttackerInfo.LastPosition;
                attackerDir = attackE.battleAttackerInfo.LastFaceDir;
            }

            switch (rangeType)
            {
                // The range is centered on the attacker itself.
                case EffectRangeType.Size1Circle:
                    result = attackerPos;
                    break;
                case EffectRangeType.SelfX1:
                    // Shifts the center forward along the facing. Facing right at X 10 with radius
                    // 3 gives X 13, and facing left gives X 7. The Y value is unchanged.
                    result = new Vector2(attackerPos.X + (attackerDir == DirX.Right ? radius : -radius), attackerPos.Y);
                    break;
                case EffectRangeType.SelfX2:
                    // Mirror of SelfX1: the center is placed behind the attacker, so the same
                    // numbers give X 7 when facing right.
                    result = new Vector2(attackerPos.X + (attackerDir == DirX.Right ? -radius : radius), attackerPos.Y);
                    break;
                case EffectRangeType.TARGET_ONLY:
                case EffectRangeType.MaxATKTarget:
                case EffectRangeType.MaxATTarget:
                    {
                        //設定攻擊目標
                        var attackTargetPos = new Vector2();
                        // The target's live position is used while it is in combat. Otherwise its
                        // last position is used, or the attack's own position when there is no
                        // target info.
                        if (attackE.hasBattleTargetInfo)
                        {
                            var targetE = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
                            if (IsBtlUnitInCombat(targetE))
                            {
                                attackTargetPos = targetE.position.Value;
                            }
                            else
                            {
                                attackTargetPos = attackE.battleTargetInfo.LastPosition;
                            }
                        }
                        else if (attackE.hasPosition)
                        {
                            attackTargetPos = attackE.position.Value;
                        }
                        
                        result = attackTargetPos;
                        
                        // MaxATKTarget pushes the center past the target, away from the attacker.
                        // With the attacker at X 0, the target at X 5 and radius 2, the center is
                        // 7 and the range spans 5 to 9, so the target sits on the near edge.
                        if (rangeType == EffectRangeType.MaxATKTarget)
                        {
                            if (attackTargetPos.X >= attackerPos.X)
                            {
                                result = new Vector2(result.X + radius, result.Y);
                            }
                            else
                            {
                                result = new Vector2(result.X - radius, result.Y);
                            }
                        }
                        else if (rangeType == EffectRangeType.MaxATTarget)
                        {
                            // MaxATTarget pulls the center back toward the attacker. The same
                            // numbers give center 3 and a range of 1 to 5, so the target sits on
                            // the far edge.
                            if (attackTargetPos.X >= attackerPos.X)
                            {
                                result = new Vector2(result.X - radius, result.Y);
                            }
                            else
                            {
                                result = new Vector2(result.X + radius, result.Y);
                            }
                        }
                    }
                   
                    
                    break;
                default:
                    // Any other range type throws, including RandomTarget. The no-follow path
                    // handles RandomTarget before it reaches this call.
                    throw new System.ArgumentOutOfRangeException(nameof(rangeType), rangeType, null);
            }

            return result;
        }
        
        ///
        /// SUB ACTION相關
        ///

        /// <summary>
        /// 處理區域效果中的移除
        /// </summary>
        private void ProcessEffectDispel(BattleEntity attackE, BattleEntity targetE)
        {
            if (!attackE.hasBattleAttackDispel)
            {
                return;
            }

            // Unlike push, the dispel chance gets no reduction from the target. A successful roll
            // only queues a proxy entity holding the target id.
            if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, attackE.battleAttackDispel.Pct / 100.0F))
            {
                _currentBattleContext.CreateEntity().AddBattleProxyDispel(targetE.id.Value);
            }
        }

        /// <summary>
        /// 處理區域效果中的回復
        /// </summary>
        private void ProcessEffectRecovery(BattleEntity attackE, BattleEntity targetE)
        {
            if (!attackE.hasBattleAttackRecovery)
            {
                return;
            }

            // Same pattern as dispel: the percentage chance is rolled without reduction, and
            // success queues a recovery proxy for the target.
            if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, attackE.battleAttackRecovery.Pct / 100.0F))
            {
                _currentBattleContext.CreateEntity().AddBattleProxyRecovery(targetE.id.Value);
            }
        }

        /// <summary>
        /// 處理區域效果中的護盾
        /// </summary>
        private void ProcessEffectProtector(BattleEntity attackE, BattleEntity targetE)
        {
            if (!attackE.hasBattleAttackProtector)
            {
                return;
            }

            // No chance roll here: a protector is granted whenever the component exists. The cast
            // to int drops any fraction of MaxProtectCount.
            GenerateProtector(targetE, (int) attackE.battleAttackProtector.MaxProtectCount,
                attackE.battleAttackProtector.Duration);
        }

        /// <summary>
        /// 利用治療單位實體取得治療值。會自動產生 HealModule 實體
        /// </summary>
        /// <returns>true 要觸發要爆擊特效，否則請使用原本的數值表現</returns>
        public bool ProcessHealByHealEntity(
            BattleEntity healE,
            BattleEntity targetE,
            bool hideHealEffect = false,
            string healPrefabID = "heal_1")
        {
            // The critical result is decided once and used for both the AD and the AP part, so
            // they crit together or not at all.
            var isCritical = CalcIsCritical(healE, targetE);
            var attackerInfo = healE.battleAttackerInfo;

            // The divider defaults to 1 and the bonus to 1.0 when their components are missing.
            // The cast to int drops any fraction of the divider.
            int healDivider = healE.hasBattleAttackDamageDivider ? (int)healE.battleAttackDamageDivider.Value : 1;
            float skillBonus = healE.hasBattleActiveSkillBonus ? (float)healE.battleActiveSkillBonus.Value : 1.0F;

            // Each stat is turned into a value by CalcGivenDamage, weighted by its rate, summed,
            // multiplied by the bonus and divided. For example, values of 100 and 50 with ADRate 1
            // and APRate 0.5 give 125; with a bonus of 1.2 and a divider of 2 the result is 75.
            var healValue = (CalcGivenDamage(attackerInfo.FinalAD, attackerInfo.FinalCriDmg, isCritical) *
                             healE.battleAttackerInfo.ADRate +
                             CalcGivenDamage(attackerInfo.FinalAP, attackerInfo.FinalCriDmg, isCritical) *
                             healE.battleAttackerInfo.APRate) *
                            skillBonus / healDivider;

            // The heal is floored to a whole number and queued as a proxy with the target id and
            // the attacker's unit id_s, not applied here.
            _currentBattleContext.CreateEntity().AddBattleProxyHeal(
                healValue.FloorToLong(),
                targetE.id.Value,
                attackerInfo.GDUnit.id_s
            );

            if (!hideHealEffect)
            {
                // The same prefab id fills both name arguments. The effect is given 3.0 and the
                // ByBattleEnd clear type.
                _currentBattleContext.CreateEntity().AddBattleViewUnitBodyEffect(
                    targetE.id.Value, healPrefabID, healPrefabID, BodyEffectClearType.ByBattleEnd,
                    3.0F);
            }

            // Callers use true to pick the critical heal presentation.
            return isCritical;
        }


        /// <summary>
        /// 處理所有無action跟隨進入的攻擊特性
        /// </summary>
        public void ProcessAttackActionFeaturesWithNoAttackFollow(BattleEntity attackE, float skillBonusValue = 0)
        {
            if (!attackE.hasBattleAttackActionID)
            {
                return;
            }

            AttackAction gdAttackAction =
                Contexts.GameData.Get<AttackAction>(attackE.battleAttackActionID.Value);

            //使用action的id整理出不跟隨的攻擊
            var aeIDs = gdAttackAction.aeIDs_s;
            var ccIDs = gdAttackAction.ccIDs_s;
            var pushID = gdAttackAction.pushID_s;
            var protectorID = gdAttackAction.protectorID_s;
            var actionIDs = new List<ObscuredString>();
            if (aeIDs != null)
            {
                actionIDs.AddRange(aeIDs);
            }
            if (ccIDs != null)
            {
                actionIDs.AddRange(ccIDs);
            }
            if (!string.IsNullOrEmpty(pushID))
            {
                actionIDs.Add(pushID);
            }
            if (!string.IsNullOrEmpty(protectorID))
            {
                actionIDs.Add(protectorID);
            }

            // Each call below applies every action of the target type, so a unit gets them once
            // per target type, however many IDs share it.
            var appliedTargets = new HashSet<(AATargetType, BattleEntity)>();
            foreach (var actionID in actionIDs)
            {
                // Each ID is looked up in all four tables. A matching CC record wins, then push,
                // then protector, and only otherwise AE. An ID found in none of them dereferences
                // a null AE record.
                AttackAE gdAttackAE = Contexts.GameData.Get<AttackAE>(actionID);
                AttackCC gdAttackCC = Contexts.GameData.Get<AttackCC>(actionID);
                AttackPush gdAttackPush = Contexts.GameData.Get<AttackPush>(actionID);
                AttackProtector gdAttackProtector = Contexts.GameData.Get<AttackProtector>(actionID);
                bool isAttackCC = gdAttackCC != null;
                bool isAttackPush = gdAttackPush != null;
                bool isAttackProtector = gdAttackProtector != null;
                var aTargetType = AATargetType.FOLLOW_ATK;
                if (isAttackCC)
                {
                    aTargetType = gdAttackCC.AATargetType;
                }
                else if (isAttackPush)
                {
                    aTargetType = gdAttackPush.AATargetType;
                }
                else if (isAttackProtector)
                {
                    aTargetType = gdAttackProtector.AATargetType;
                }
                else
                {
                    aTargetType = gdAttackAE.AATargetType;
                }
                // Range, radius and exclusion come from the AE record first, then the CC record.
                // Push and protector IDs with neither record get Size1Circle, radius 0 and no
                // exclusion.
                var rangeType = gdAttackAE?.EffectRangeType ?? gdAttackCC?.EffectRangeType ?? EffectRangeType.Size1Circle;
                var radius = gdAttackAE?.effectRadius_s ?? gdAttackCC?.effectRadius_s ?? 0.0F;
                var excludeTarget = gdAttackAE?.excludeTarget_s ?? gdAttackCC?.excludeTarget_s ?? false;

                // Follow-attack records are skipped here. They are applied when
                // ProcessAttackActionFeaturesToTarget is called with followAttack true.
                if (aTargetType == AATargetType.FOLLOW_ATK)
                {
                    continue;
                }

                //當沒有跟隨攻擊並且不是從目標身上射出, 無法根據SkillTargetType
                if (aTargetType == AATargetType.SingleTarget)
                {
                    //只會對單體
                    var attacker = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);
                    if (IsBtlUnitInCombat(attacker))
                    {
                        ProcessAttackActionFeaturesToTarget(attackE, attacker, false, skillBonusValue, aTargetType);
                        return;
                    }
                }

                // RandomTarget applies only to the attack's current target, and only if that unit
                // is still in combat.
                if (rangeType == EffectRangeType.RandomTarget)
                {
                    var target = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
                    if (IsBtlUnitInCombat(target) && appliedTargets.Add((aTargetType, target)))
                    {
                        ProcessAttackActionFeaturesToTarget(attackE, target, false, skillBonusValue, aTargetType);
                    }
                    continue;
                }

                // With excludeTarget set, the attack's main target is kept out of the range even
                // when it lies inside it.
                BattleEntity excludeTargetE = null;
                if (excludeTarget)
                {
                    excludeTargetE = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
                }

                //判斷右去的範圍
                var attackGroup = _currentBattleContext.GetGroup(BattleMatcher.BattleUnit);

                //根據範圍決定範圍往左還是往右
                var centerPos = GetRangeTargetPosByEffectRangeType(attackE, rangeType, radius);
                
                // Ranges are tested only along X. A center of 10 with radius 3 gives the span 7 to
                // 13.
                float startPosX = centerPos.X - radius;
                float endPosX = centerPos.X + radius;
                //開始遍歷
                foreach (var target in attackGroup)
                {
                    // CC records follow their EffectTarget. Push records reach only the other
                    // team, and protector records only the attacker's team. AE records get no team
                    // filter here, because each effect is checked later.
                    if (isAttackCC)
                    {
                        if (gdAttackCC.EffectTarget == EffectTarget.ALLY
                            && target.battleTeam.Value != attackE.battleAttackerInfo.Team)
                        {
                            continue;
                        }

                        if (gdAttackCC.EffectTarget == EffectTarget.ENEMY
                            && target.battleTeam.Value == attackE.battleAttackerInfo.Team)
                        {
                            continue;
                        }
                    }

                    if (isAttackPush)
                    {
                        if (target.battleTeam.Value == attackE.battleAttackerInfo.Team)
                        {
                            continue;
                        }
                    }

                    if (isAttackProtector)
                    {
                        if (target.battleTeam.Value != attackE.battleAttackerInfo.Team)
                        {
                            continue;
                        }
                    }

                    // Units that are not in combat are skipped before the range test.
                    if (!IsBtlUnitInCombat(target))
                    {
                        continue;
                    }

                    if (excludeTarget && excludeTargetE == target)
                    {
                        continue;
                    }

                    //在範圍中的單位
                    if (target.position.Value.X + target.battleUnitPropertyRadius.Value >= startPosX &&
                        target.position.Value.X - target.battleUnitPropertyRadius.Value <= endPosX &&
                        appliedTargets.Add((aTargetType, target))
                    )
                    {
                        // Each unit hit gets all the actions of this target type, not just the
                        // current ID, once even when several IDs share the type.
                        ProcessAttackActionFeaturesToTarget(attackE, target, false, skillBonusValue, aTargetType);
                    }
                }
            }
        }

        /// <summary>
        /// 處理進入攻擊單位
        /// </summary>
        public void ProcessAttackActionFeaturesToTarget(
            BattleEntity attackE,
            BattleEntity targetUnitE,
            bool followAttack,
            float skillBonusValue = 0,
            AATargetType noFollowTargetType = AATargetType.RANGE)
        {
            if (!attackE.hasBattleAttackActionID)
            {
                return;
            }

            AttackAction gdAttackAction =
                Contexts.GameData.Get<AttackAction>(attackE.battleAttackActionID.Value);

            // 抽出要跟隨攻擊的攻擊動作ID陣列
            var actionIDs = new List<object>();
            //AE
            var filteredAEList = gdAttackAction.aeIDs_s
                .Select(aeID => Contexts.GameData.Get<AttackAE>(aeID))
                .Where(gdAttackAE => !followAttack ?
                    gdAttackAE.AATargetType == noFollowTargetType : gdAttackAE.IsFollowAttack() == followAttack);
            if (gdAttackAction.aeIDs_s.Any())
            {
                actionIDs.AddRange(filteredAEList);
            }
            //CC
             var filteredCCList = gdAttackAction.ccIDs_s
                .Select(ccID => Contexts.GameData.Get<AttackCC>(ccID))
                .Where(gdAttackCC => !followAttack ?
                    gdAttackCC.AATargetType == noFollowTargetType : gdAttackCC.IsFollowAttack() == followAttack);
            if (gdAttackAction.ccIDs_s.Any())
            {
                actionIDs.AddRange(filteredCCList);
            }

            // Push and protector use the same filter as AE and CC, but each action has at most one
            // of each.
            if (!String.IsNullOrEmpty(gdAttackAction.pushID_s))
            {
                var gdAttackPush = Contexts.GameData.Get<AttackPush>(gdAttackAction.pushID_s);
                if (followAttack)
                {
                    if (gdAttackPush.IsFollowAttack() == followAttack)
                    {
                        actionIDs.Add(gdAttackPush);
                    }
                }
                else
                {
                    if (gdAttackPush.AATargetType == noFollowTargetType)
                    {
                        actionIDs.Add(gdAttackPush);
                    }
                }
            }

            if (!String.IsNullOrEmpty(gdAttackAction.protectorID_s))
            {
                var gdAttackProtector = Contexts.GameData.Get<AttackProtector>(gdAttackAction.protectorID_s);
                if (followAttack)
                {
                    if (gdAttackProtector.IsFollowAttack() == followAttack)
                    {
                        actionIDs.Add(gdAttackProtector);
                    }
                }
                else
                {
                    if (gdAttackProtector.AATargetType == noFollowTargetType)
                    {
                        actionIDs.Add(gdAttackProtector);
                    }
                }
            }

            //===========================================================
            // 隨機抽取屬性
            ObscuredInt selectCount = gdAttackAction.randomSelect_s;

            var shuffledList = new List<object>();
            if (followAttack && selectCount > 0)
            {
                if (selectCount > actionIDs.Count)
                {
                    selectCount = actionIDs.Count;
                }

                // The list is shuffled in place, so the test-build branch below rotates the
                // already shuffled list.
                Contexts.Meta.RandomService.Shuffle(_currentBattleContext.battleName.Value, actionIDs);
                shuffledList = actionIDs.GetRange(0, selectCount);

                if (Build.IsTestBuild)
                {
                    var attackerE = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);
                    if (IsBtlUnitInCombat(attackerE) && attackerE.hasBattleTestRandomValue)
                    {
                        var actionQueue = new Queue<object>(actionIDs);
                        // In test builds, an attacker with battleTestRandomValue gets the whole
                        // list rotated left by that value, and the list is not cut to selectCount.
                        // Rotating [A,B,C] by 1 gives [B,C,A].
                        for (int i = attackerE.battleTestRandomValue.Value, j = 0; j < i; j++)
                        {
                            var obj = actionQueue.Dequeue();
                            actionQueue.Enqueue(obj);
                        }
                        shuffledList = actionQueue.ToList();
                    }
                }
            }
            else
            {
                // Without random selection, every record that passed the filter is applied, in
                // list order.
                shuffledList = actionIDs;
            }

            foreach (var shuffledAction in shuffledList)
            {
                if (shuffledAction is AttackAE gdAttackAE)
                {
                    // One AE record can expand into several effects. Each effect is checked
                    // against the target's team on its own.
                    var aes = Contexts.Meta.GD.GetList<UnitActiveSkillEffect>(gdAttackAE.activeEffectSetID_s);
                    foreach (var gdUnitActiveSkillEffect in aes)
                    {
                        GetActiveSkillData(
                            gdUnitActiveSkillEffect,
                            out var buffName,
                            out var buffType,
                            out var target,
                            out var statTypeEnum,
                            out var statApplyTypeEnum,
                            out var duration,
                            out var value,
                            out var durationIncPerLv,
                            out var valueIncPerLv,
                            out var effPrefab,
                            out var psvEffId,
                            out var isGoodEffect,
                            out var isPermanent);
                        
                        if (
                            gdUnitActiveSkillEffect.Target == EffectTarget.ALLY &&
                            attackE.battleAttackerInfo.Team != targetUnitE.battleTeam.Value)
                        {
                            continue;
                        }

                        if (
                            gdUnitActiveSkillEffect.Target == EffectTarget.ENEMY &&
                            attackE.battleAttackerInfo.Team == targetUnitE.battleTeam.Value)
                        {
                            continue;
                        }

                        // skillBonusValue is added to the effect value, not multiplied, and it
                        // defaults to 0.
                        value += skillBonusValue;

                        // The buff takes the attacker's final stats from attackerInfo at the time
                        // this call runs.
                        CreateBuffInst(buffName,
                            buffType,
                            statTypeEnum,
                            statApplyTypeEnum,
                            duration,
                            value,
                            effPrefab,
                            psvEffId,
                            attackE.battleAttackerInfo.FinalAD,
                            attackE.battleAttackerInfo.FinalAP,
                            attackE.battleAttackerInfo.FinalHP,
                            attackE.battleAttackerInfo.FinalADIgnoreDef,
                            attackE.battleAttackerInfo.FinalAPIgnoreDef,
                            attackE.battleAttackerInfo.FinalADPene,
                            attackE.battleAttackerInfo.FinalAPPene,
                            attackE.battleAttackerInfo.FinalADAmp,
                            attackE.battleAttackerInfo.FinalAPAmp,
                            durationIncPerLv,
                            valueIncPerLv,
                            isGoodEffect,
                            isPermanent,
                            attackE.battleAttackerInfo.GDUnit.id_s,
                            attackE.battleAttackerInfo.Team,
                            targetUnitE,
                            -1);
                    }
                }
                else if (shuffledAction is AttackCC gdAttackCC)
                {
                    var ccType = gdAttackCC.CCType;
                    var chance = gdAttackCC.chance_s;
                    // Only STUN chance is reduced by the target's stun resistance, subtracted and
                    // clamped at 0. Other CC types keep their configured chance.
                    if (ccType == GameEnums.CCType.STUN)
                    {
                        chance = Math.Max(0.0f, chance - GetStunDecreasePct(targetUnitE.id.Value));
                    }
                    
                    var duration = gdAttackCC.duration_s;
                    // The attacker's AD, AP and their rates are passed as a tuple for the CC proxy
                    // to use.
                    GenerateCCProxy(ccType, chance, duration, targetUnitE,
                        attackE.battleAttackerInfo.Eid,
                        new Tuple<float, float, float, float>(attackE.battleAttackerInfo.FinalAD, attackE.battleAttackerInfo.FinalAP, 
                            attackE.battleAttackerInfo.ADRate, attackE.battleAttackerInfo.APRate)
                    );
                }
                else if (shuffledAction is AttackPush gdAttackPush)
                {
                    // The component is added only if missing. If the attack already carries one,
                    // its existing chance, distance and type are used instead of this record's,
                    // and the added component stays on attackE for later targets.
                    if (!attackE.hasBattleAttackPushUnit)
                    {
                        attackE.AddBattleAttackPushUnit(gdAttackPush.chance_s, gdAttackPush.distance_s, gdAttackPush.PushType);
                    }
                    
                    // The push still goes through the resistance-adjusted chance roll in
                    // ProcessEffectPushUnit.
                    ProcessEffectPushUnit(attackE, targetUnitE);
                }
                else if (shuffledAction is AttackProtector gdAttackProtector)
                {
                    if (!attackE.hasBattleAttackProtector)
                    {
                        // Same pattern as push: the first protector record sets the component and
                        // later records reuse it. The grant itself is not rolled.
                        attackE.AddBattleAttackProtector(gdAttackProtector.count_s, gdAttackProtector.duration_s);
                    }
                    
                    ProcessEffectProtector(attackE, targetUnitE);
                }
            }
        }

        /// <summary>
        /// 劊砂技能效果
        /// </summary>
        public void ProcessKateSkillAttackEntity(BattleEntity attackE, BattleEntity targetUnitE)
        {
            // All three checks must pass: KATE attack mode, a battleAttackMode component, and an
            // attacker whose logic group is KateBloodThirsty.
            if (attackE.hasBattleAttackMode &&
                attackE.battleAttackMode.Value == AttackMode.KATE &&
                attackE.battleAttackerInfo.GDUnit.LogicGroup == UnitLogicGroup.KateBloodThirsty)
            {
                // The stack count is read directly, so attacks that pass the check must carry
                // battleUnitKATEStackCount.
                var stackCount = attackE.battleUnitKATEStackCount.Value;
                var gdAttacker = attackE.battleAttackerInfo.GDUnit;
                //因為不可能會連agro技能都一起跑, 所以直接取第0個放大倍數是B, 減少吸收率是C
                UnitActiveSkill activeSkill =
                    Contexts.GameData.Get<UnitActiveSkill>(attackE.battleAttackerInfo.currentActiveSkillIDs[0]);

                var valueB = (float) activeSkill.valueB_s;
                var valueC = (float) activeSkill.valueC_s;

                // valueC fills the duration slot and valueB × stacks the value slot. With valueB 2
                // and 3 stacks, the TOTAL_DMG_REDUCE value is 6. The buff name is built from the
                // attacker's id_s, and all stat snapshot arguments are zero.
                CreateBuffInst(
                    string.Format("{0}_TDR_DEBUFF", gdAttacker.id_s),
                    ActiveSkillEffectType.StatValue,
                    StatTypeEnum.TOTAL_DMG_REDUCE,
                    StatApplyTypeEnum.ABS,
                    valueC, valueB * stackCount, "", "",
                    0.0F,
                    0.0F,
                    0,
                    0.0F,
                    0.0F,
                    0.0F,
                    0.0F,
                    0.0F,
                    0.0F,
                    0.0F,
                    0.0F,
                    false,
                    false,
                    gdAttacker.id_s,
                    attackE.battleAttackerInfo.Team,
                    targetUnitE,
                    -1
                    );
            }
        }

        /// <summary>
        /// 取得攻擊裡附帶的技能buff
        /// </summary>
        public void ProcessActiveSkillBuffByAttackEntity(BattleEntity attackE, BattleEntity targetUnitE)
        {
            if (!attackE.hasBattleAttackBuffDataLink)
            {
                return;
            }

            // Each linked id must still resolve to an entity, because the result is dereferenced
            // without a null check.
            foreach (var eid in attackE.battleAttackBuffDataLink.DataEids)
            {
                var buffData = _currentBattleContext.GetEntityWithId(eid).battleAttackBuffData;
                
                //檢查目標
                if (buffData.TargetType == EffectTarget.ALLY && attackE.battleAttackerInfo.Team != targetUnitE.battleTeam.Value)
                {
                    continue;
                }
                if (buffData.TargetType == EffectTarget.ENEMY && attackE.battleAttackerInfo.Team == targetUnitE.battleTeam.Value)
                {
                    continue;
                }
                
                //添加BuffInst
                CreateBuffInst(
                    buffData.EffectID,
                    buffData.BuffType,
                    buffData.statTypeEnum,
                    buffData.statApplyTypeEnum,
                    buffData.Duration,
                    buffData.Value,
                    buffData.EffPrefab,
                    buffData.PsvEffID,
                    
                    buffData.AttackerFinalAD,
                    buffData.AttackerFinalAP,
                    buffData.AttackerFinalHP,
                    buffData.AttackerFinalADIgnoreDef,
                    buffData.AttackerFinalAPIgnoreDef,
                    buffData.AttackerFinalADPene,
                    buffData.AttackerFinalAPPene,
                    buffData.AttackerFinalADAmp,
                    buffData.AttackerFinalAPAmp,
                    buffData.ADRate,
                    buffData.APRate,
                    
                    buffData.IsGoodEffect,
                    buffData.Permanent,
                    
                    attackE.battleAttackerInfo.GDUnit.id_s,
                    attackE.battleAttackerInfo.Team,
                    targetUnitE,
                    -1
                );
                
            }
            
        }
    }
}
