/*
 * Resolves one hit of an attack entity on a target unit by computing its AD and AP damage through
 * crit, skill bonus, attenuation, defense-ignore and passive stat modifiers, then turning the
 * results into proxy damage, proxy heal and effect entities. Attacker passive effects come from
 * the attacker's passive-effect instances and are rolled on the battle's named random stream. Most
 * of them are summed per affected unit and capped by a constant, and then one proxy is created per
 * unit. Defender passives run inside the same normal-attack branch, with their target filter
 * centred on the defender and the attacker as the focus. The main hit's proxy damage is created
 * only after every passive proxy, followed by push, dispel, recovery, protector and attack-count
 * processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData;
using UnityEngine;
using Utilities;

namespace Battle
{
    public partial class LogicService
    {
        /// <summary>
        /// Computes finalAD and finalAP once and reuses them for the main hit, the repeat hit and
        /// every damage-scaled passive (vamp, extra AD/AP, thorn, hit heal), so any change to how
        /// they are derived also moves all of those. Returns whether the hit was critical; that
        /// same roll is reused for every damage calculation in the call.
        /// </summary>
        public bool ProcessDamageByAttackEntity(BattleEntity attackE, BattleEntity targetE)
        {
            // Scales a passive's percentage chance by the unit's attack delay relative to
            // ATK_DELAY_BASE, so slower attackers get proportionally higher per-hit chances. For
            // example, a 20% chance with a delay of twice the base becomes 40%; nothing caps the
            // result here.
            float GetAtkTypePassivePct(float originalPct, float gdAtkDelay)
            {
                return originalPct * (gdAtkDelay / Contexts.GetConstant<float>("ATK_DELAY_BASE"));
            }

            // The crit roll happens once, before any other random draw in this method, and its
            // result feeds CalcGivenDamage for the main, debuff, poison and repeat damage alike.
            var isCritical = CalcIsCritical(attackE, targetE);

            var attackerInfo = attackE.battleAttackerInfo;
            // The attacker entity is looked up only for the effects at the end, which check it for
            // null; everything else reads the attacker's stats, team, id and position from
            // attackerInfo.
            var attackerE = _currentBattleContext.GetEntityWithId(attackerInfo.Eid);
            var gdUnit = attackerInfo.GDUnit;
            // With no active-skill bonus the multiplier starts at 1, so the normal-attack scaling
            // and attenuation below apply to a neutral base.
            var atkDmgBonusPct = attackE.hasBattleActiveSkillBonus ? attackE.battleActiveSkillBonus.Value: 1;
            if (attackE.battleAttackMode.Value == GameEnums.AttackMode.Normal)
            {
                // Normal attacks scale damage by the attack delay ratio and the unit's normal
                // attack rate. For example, a delay of twice the base and a rate of 0.5 give 1 × 2
                // × 0.5 = 1, leaving the bonus unchanged.
                atkDmgBonusPct *= gdUnit.atkDelay_s / Contexts.GetConstant<float>("ATK_DELAY_BASE") * gdUnit.normal_atkRate_s;
            }

            // Attenuation multiplies into the same factor, so it affects only the main AD/AP given
            // damage and not the debuff or poison bonus damage, which do not use atkDmgBonusPct.
            atkDmgBonusPct *= GetAttenuation(attackE, targetE);

            // The divider is truncated to int and only the main hit uses it; the bonus-damage
            // proxies below pass 1 instead.
            var divider = attackE.hasBattleAttackDamageDivider ? (int)attackE.battleAttackDamageDivider.Value: 1;
            // Crit resistance counts only against a unit of the other team; on a same-team target
            // it is 0. With crit damage 150 and resistance 30 the crit value is 120, and a
            // resistance of 200 floors it at 0 instead of going negative.
            var targetCriResPct = attackerInfo.Team != targetE.battleTeam.Value ? GetCridResPct(targetE.id.Value) : 0;
            var finalCritResistDmg = Math.Max(0, attackerInfo.FinalCriDmg - targetCriResPct);
            var isIgnoreDef = attackE.isBattleAttackIgnoreDef;
            // Max-HP damage needs a monster type other than NONE or M_BOSS and a won roll. Because
            // && short-circuits, the random draw is made only when the type checks pass, so bosses
            // and NONE-type units consume no draw here.
            var atkMaxHPPct = 0f;
            // boss defense doesn't ignore max hp skill
            if (attackE.hasBattleAttackMaxHPProportionDmg && targetE.battleGDUnit.GDUnit.MonType != GameEnums.MonType.NONE && targetE.battleGDUnit.GDUnit.MonType != GameEnums.MonType.M_BOSS &&
                Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, attackE.battleAttackMaxHPProportionDmg.ChancePct / 100f))
            {
                // ProportionPct is a percentage of the target's final max HP, applied further down
                // to both the AD and AP given damage.
                atkMaxHPPct = attackE.battleAttackMaxHPProportionDmg.ProportionPct;
            }

            
            // Ignore-defense values arrive as percentages and are kept as fractions from here on,
            // so 25 becomes 0.25.
            var atkIgnoreADDefPct = attackerInfo.FinalADIgnoreDef / 100f;
            var atkIgnoreAPDefPct = attackerInfo.FinalAPIgnoreDef / 100f;

            // attacker's passive
            if (attackE.battleAttackMode.Value == GameEnums.AttackMode.Normal)
            {
                // The three loops below each roll separately for every matching passive, so a unit
                // with several such passives makes several draws per normal hit, in list order.
                var psvEffs = GetPsvEffInstEsForUnit(attackerInfo.Eid, attackerInfo.Team);

                foreach (var atkE in psvEffs)
                {
                    // An AD-ignore passive only counts when its target-type rule accepts the
                    // target's unit data, and its value is added to the fraction only if its own
                    // chance roll succeeds.
                    if (atkE.hasBattleUnitPassiveEffectAtkIgnoreADDef && atkE.hasBattleUnitPassiveEffectTargetType &&
                        IsPsvEffTargetUnitValid(atkE.battleUnitPassiveEffectTargetType.Value,
                            targetE.battleGDUnit.GDUnit))
                    {
                        var triggerChance = atkE.battleUnitPassiveEffectAtkIgnoreADDef.Chance;
                        if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, triggerChance / 100f))
                        {
                            atkIgnoreADDefPct += atkE.battleUnitPassiveEffectAtkIgnoreADDef.Value / 100f;
                        }
                    }
                }

                // Same pattern as the AD loop, but it adds to the AP ignore fraction.
                foreach (var atkE in psvEffs)
                {
                    if (atkE.hasBattleUnitPassiveEffectAtkIgnoreAPDef && atkE.hasBattleUnitPassiveEffectTargetType &&
                        IsPsvEffTargetUnitValid(atkE.battleUnitPassiveEffectTargetType.Value,
                            targetE.battleGDUnit.GDUnit))
                    {
                        var triggerChance = atkE.battleUnitPassiveEffectAtkIgnoreAPDef.Chance;
                        if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, triggerChance / 100f))
                        {
                            atkIgnoreAPDefPct += atkE.battleUnitPassiveEffectAtkIgnoreAPDef.Value / 100f;
                        }
                    }
                }

                // A total-defense ignore passive adds its value to both the AD and AP fractions on
                // a single roll.
                foreach (var atkE in psvEffs)
                {
                    if (atkE.hasBattleUnitPassiveEffectAtkIgnoreTotalDef && atkE.hasBattleUnitPassiveEffectTargetType &&
                        IsPsvEffTargetUnitValid(atkE.battleUnitPassiveEffectTargetType.Value,
                            targetE.battleGDUnit.GDUnit))
                    {
                        var triggerChance = atkE.battleUnitPassiveEffectAtkIgnoreTotalDef.Chance;
                        if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value, triggerChance / 100f))
                        {
                            atkIgnoreADDefPct += atkE.battleUnitPassiveEffectAtkIgnoreTotalDef.Value / 100f;
                            atkIgnoreAPDefPct += atkE.battleUnitPassiveEffectAtkIgnoreTotalDef.Value / 100f;
                        }
                    }
                }
            }

            // Each ignore fraction is capped at 1 (fully ignored) with no lower bound. The cap
            // comes before the HP-below AD_IG_DEF and AP_IG_DEF factors are multiplied in further
            // down, so the value handed to the defense calculation is the capped fraction times
            // that factor.
            atkIgnoreADDefPct = Math.Min(1f, atkIgnoreADDefPct);
            atkIgnoreAPDefPct = Math.Min(1f, atkIgnoreAPDefPct);

            // enemy's hp rate
            var targetHPRate = GetBattleUnitHPRate(targetE);
            // Sums HP-below passive values by stat type. Only eight keys are read afterwards:
            // AD_PENE and AP_PENE scale the attack stat, CRIR adds to the crit value, AD_RES and
            // AP_RES add to the penetration argument, AD_AMP and AP_AMP scale the amp, and
            // AD_IG_DEF and AP_IG_DEF scale the ignore fraction. Any other stat type collected
            // here has no effect.
            var fxValByType = new Dictionary<GameEnums.StatTypeEnum, float>();
            // attacker's passive
            if (attackE.battleAttackMode.Value == GameEnums.AttackMode.Normal)
            {
                var psvEffs = GetPsvEffInstEsForUnit(attackerInfo.Eid, attackerInfo.Team);
                foreach (var atkE in psvEffs)
                {
                    if (atkE.hasBattleUnitPassiveEffectAtkHPBelow && atkE.hasBattleUnitPassiveEffectTargetType &&
                        IsPsvEffTargetUnitValid(atkE.battleUnitPassiveEffectTargetType.Value,
                            targetE.battleGDUnit.GDUnit))
                    {
                        var triggerHPRate = atkE.battleUnitPassiveEffectAtkHPBelow.HPPct;
                        // HPPct is a percentage and is compared against the target's HP rate as a
                        // fraction, so an HPPct of 30 triggers only when the rate is at or below
                        // 0.3.
                        if (targetHPRate <= triggerHPRate / 100f)
                        {
                            var triggerChance = atkE.battleUnitPassiveEffectAtkHPBelow.Chance;
                            if (Contexts.Meta.RandomService.Bool(_currentBattleContext.battleName.Value,
                                triggerChance / 100f))
                            {
                                var statType = atkE.battleUnitPassiveEffectAtkHPBelow.StatType;
                                // Several passives of the same stat type stack additively, because
                                // the key is created at 0 on first use.
                                if (!fxValByType.ContainsKey(statType))
                                {
                                    fxValByType.Add(statType, 0);
                                }

                                fxValByType[statType] += atkE.battleUnitPassiveEffectAtkHPBelow.Value;
                            }
                        }
                    }
                }
            }

            // attacker's attribute
            var fxADPenePct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AD_PENE)
                ? fxValByType[GameEnums.StatTypeEnum.AD_PENE]
: 0;
            // Each value defaults to 0 when no passive of that type fired, which makes every (1 +
            // x / 100) factor below equal to 1.
            var fxAPPenePct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AP_PENE)
                ? fxValByType[GameEnums.StatTypeEnum.AP_PENE]
: 0;
            var fxCriPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.CRIR)
                ? fxValByType[GameEnums.StatTypeEnum.CRIR]
: 0;

            // target's resistance
            var fxADRsPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AD_RES)
                ? fxValByType[GameEnums.StatTypeEnum.AD_RES]
: 0;
            // Despite the variable name, this value is added to the AP penetration argument of
            // CalcFinalAbilityPower, just as fxADRsPct is added to the AD one.
            var fxAPRsPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AP_RES)
                ? fxValByType[GameEnums.StatTypeEnum.AP_RES]
: 0;
            var fxADAmpPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AD_AMP)
                ? fxValByType[GameEnums.StatTypeEnum.AD_AMP]
: 0;
            var fxAPAmpPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AP_AMP)
                ? fxValByType[GameEnums.StatTypeEnum.AP_AMP]
: 0;
            var fxADIgnoreDefPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AD_IG_DEF)
                ? fxValByType[GameEnums.StatTypeEnum.AD_IG_DEF]
: 0;
            var fxAPIgnoreDefPct = fxValByType.ContainsKey(GameEnums.StatTypeEnum.AP_IG_DEF)
                ? fxValByType[GameEnums.StatTypeEnum.AP_IG_DEF]
: 0;

            // damage converted from AD
            var givenAD = CalcGivenDamage((float)attackerInfo.FinalAD * (1 + fxADPenePct / 100f),
                finalCritResistDmg + fxCriPct, isCritical) * attackerInfo.ADRate * atkDmgBonusPct;
            // The max-HP part is added after CalcGivenDamage, so it is not affected by crit or
            // atkDmgBonusPct and is scaled only by ADRate. For example, 10000 HP at 5% with an
            // ADRate of 0.6 adds 300.
            if (atkMaxHPPct > 0)
            {
                givenAD += targetE.battleFinalStatHP.Value * atkMaxHPPct / 100f * attackerInfo.ADRate;
            }

            // final value after defense calculation
            var finalAD = CalcFinalAttackDamage(targetE, givenAD, divider, isIgnoreDef,
                atkIgnoreADDefPct * (1 + fxADIgnoreDefPct / 100f), attackerInfo.FinalADPene + fxADRsPct,
                attackerInfo.FinalADAmp * (1 + fxADAmpPct / 100f));

            // damage converted from AP
            var givenAP = CalcGivenDamage((float)attackerInfo.FinalAP * (1 + fxAPPenePct / 100f),
                finalCritResistDmg + fxCriPct, isCritical) * attackerInfo.APRate * atkDmgBonusPct;
            // The same max-HP amount is added again on the AP side, scaled by APRate, so a unit
            // with both rates receives both portions.
            if (atkMaxHPPct > 0)
            {
                givenAP += targetE.battleFinalStatHP.Value * atkMaxHPPct / 100f * attackerInfo.APRate;
            }

            // final value after defense calculation
            var finalAP = CalcFinalAbilityPower(targetE, givenAP, divider, isIgnoreDef,
                atkIgnoreAPDefPct * (1 + fxAPIgnoreDefPct / 100f), attackerInfo.FinalAPPene + fxAPRsPct,
                attackerInfo.FinalAPAmp * (1 + fxAPAmpPct / 100f));

            // Debuff bonus damage scales with how many bad effects the target carries: non-good
            // active-skill effect instances it owns plus its total CC count. For example, 3
            // debuffs plus 1 CC with Pct 10 gives a base of FinalAD × 4 × 0.1 before crit and
            // penetration.
            if (attackE.hasBattleAttackDebuffBonusDamage)
            {
                var dmgPct = attackE.battleAttackDebuffBonusDamage.Pct / 100f;
                var buffCount = _currentBattleContext
                    .GetGroup(BattleMatcher.BattleActiveSkillEffectInst).AsEnumerable()
                    .Count(instE => instE.battleOwnerUnitEID.Value == targetE.id.Value &&
                                    !instE.isBattleActiveSkillIsGoodEffect);
                buffCount += _currentBattleContext.LogicService.GetUnitTotalCCCount(targetE);

                // When the target carries no debuffs and no CC, no proxy is created at all.
                if (buffCount > 0)
                {
                    // The bonus proxy uses the main hit's crit roll and modifiers but skips
                    // atkDmgBonusPct and uses a divider of 1.
                    var proxyADGivenDmg =
                        CalcGivenDamage((float)attackerInfo.FinalAD * buffCount * dmgPct *
                                        (1 + fxADPenePct / 100f), finalCritResistDmg + fxCriPct, isCritical) *
                        attackerInfo.ADRate;
                    var proxyADDamage = CalcFinalAttackDamage(targetE, proxyADGivenDmg, 1, isIgnoreDef, atkIgnoreADDefPct * (1 + fxADIgnoreDefPct / 100f),
                        attackerInfo.FinalADPene + fxADRsPct, attackerInfo.FinalADAmp * (1 + fxADAmpPct / 100f));

                    var proxyAPGivenDmg =
                        CalcGivenDamage((float)attackerInfo.FinalAP * buffCount * dmgPct *
                                        (1 + fxAPPenePct / 100f), finalCritResistDmg + fxCriPct, isCritical) *
                        attackerInfo.APRate;
                    var proxyAPDamage = CalcFinalAbilityPower(targetE, proxyAPGivenDmg, 1, isIgnoreDef, atkIgnoreAPDefPct * (1 + fxAPIgnoreDefPct / 100f),
                        attackerInfo.FinalAPPene + fxAPRsPct, attackerInfo.FinalAPAmp * (1 + fxAPAmpPct / 100f));

                    // The proxy is created with its crit flag set to false, even though isCritical
                    // was used to compute the amount.
                    CreateBattleProxyDamage(proxyADDamage, proxyAPDamage, attackerInfo.GDUnit.id_s, attackerInfo.Team,
                        targetE.id.Value, false, (int)attackerInfo.IncidentGroupIndex);
                }
            }

            // Poison bonus damage applies once if the target owns at least one DOT_DMG
            // active-skill effect, no matter how many it has, unlike the debuff bonus, which
            // scales with a count.
            if (attackE.hasBattleAttackDotPoisonBonusDamage)
            {
                var dmgPct = attackE.battleAttackDotPoisonBonusDamage.Pct / 100f;
                if (_currentBattleContext.GetGroup(BattleMatcher.BattleActiveSkillEffectInst).AsEnumerable()
                    .Any(instE => instE.battleOwnerUnitEID.Value == targetE.id.Value &&
                                  instE.hasBattleActiveSkillDotDamage &&
                                  instE.battleActiveSkillDotDamage.EffectType ==
                                  GameEnums.ActiveSkillEffectType.DOT_DMG))
                {
                    var proxyADGivenDmg = CalcGivenDamage((float)attackerInfo.FinalAD * dmgPct *
                                                          (1 + fxADPenePct / 100f), finalCritResistDmg + fxCriPct,
                        isCritical) * attackerInfo.ADRate;
                    var proxyADDamage = CalcFinalAttackDamage(targetE, proxyADGivenDmg, 1, isIgnoreDef,atkIgnoreADDefPct * (1 + fxADIgnoreDefPct / 100f),
                        attackerInfo.FinalADPene + fxADRsPct, attackerInfo.FinalADAmp * (1 + fxADAmpPct / 100f));

                    var proxyAPGivenDmg = CalcGivenDamage((float)attackerInfo.FinalAP * dmgPct *
                                                          (1 + fxAPPenePct / 100f), finalCritResistDmg + fxCriPct,
                        isCritical) * attackerInfo.APRate;
                    var proxyAPDamage = CalcFinalAbilityPower(targetE, proxyAPGivenDmg, 1, isIgnoreDef, atkIgnoreAPDefPct * (1 + fxAPIgnoreDefPct / 100f),
                        attackerInfo.FinalAPPene + fxAPRsPct, attackerInfo.FinalAPAmp * (1 + fxAPAmpPct / 100f));

                    CreateBattleProxyDamage(proxyADDamage, proxyAPDamage, attackerInfo.GDUnit.id_s, attackerInfo.Team,
                        targetE.id.Value, false, (int)attackerInfo.IncidentGroupIndex);
                }
            }

            // Vamp from the attack entity itself is based on the post-defense values, before any
            // passive proxy is created.
            ProcessVampByAttackEntity(attackE, finalAD, finalAP);

            // passive effect
            var rngName = _currentBattleContext.battleName.Value;

            // attacker's
            if (attackE.battleAttackMode.Value == GameEnums.AttackMode.Normal)
            {
                // All passive effects from here on run only for normal attacks, and that includes
                // the defender's passives further down.
                var psvEffs = GetPsvEffInstEsForUnit(attackerInfo.Eid, attackerInfo.Team);

                // Crowd control, active effects, push, cooltime reset and recovery/dispel fire
                // only on the main attack. Vamp, extra AD/AP, true damage, repeat and buff removal
                // also fire on non-main normal attacks.
                if (attackE.isBattleMainAttack)
                {
                    foreach (var effE in psvEffs)
                    {
                        if (effE.hasBattleUnitPassiveEffectAtkCC)
                        {
                            var targetType = effE.battleUnitPassiveEffectTargetType.Value;
                            if (!IsPsvEffTargetUnitValid(targetType, targetE.battleGDUnit.GDUnit)) continue;

                            var totalChance = effE.battleUnitPassiveEffectAtkCC.Chance;
                            var ccType = effE.battleUnitPassiveEffectAtkCC.CCType;
                            var duration = effE.battleUnitPassiveEffectAtkCC.Duration;


                            // The passive's own area filter picks the affected units from the
                            // attacker's side, position and facing, with the struck target as the
                            // focus, so one passive can reach more than one unit.
                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                effE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                            {
                                // Each target's stun resistance and the delay scaling apply to
                                // the passive's own chance, not to the previous target's result.
                                var chance = totalChance;
                                if (ccType == GameEnums.CCType.STUN)
                                {
                                    chance = Math.Max(0, chance - GetStunDecreasePct(eff2Target.id.Value));
                                }
                                // Stun resistance is subtracted before the delay scaling. For
                                // example, a chance of 30 minus 10 resistance gives 20, and a
                                // delay of twice the base makes it 40.
                                chance = GetAtkTypePassivePct(chance, attackerInfo.GDUnit.atkDelay_s);

                                // No roll happens here; the chance goes to GenerateCCProxy
                                // together with the attacker's AD, AP and rate values.
                                GenerateCCProxy(ccType, chance, duration, eff2Target, attackerInfo.Eid,
                                    new Tuple<float, float, float, float>(attackerInfo.FinalAD, attackerInfo.FinalAP,
                                        attackerInfo.ADRate, attackerInfo.APRate));
                            }
                        }
                    }

                    foreach (var actEffE in psvEffs)
                    {
                        if (actEffE.hasBattleUnitPassiveEffectAtkActiveEffect)
                        {
                            var targetType = actEffE.battleUnitPassiveEffectTargetType.Value;
                            if (!IsPsvEffTargetUnitValid(targetType, targetE.battleGDUnit.GDUnit)) continue;

                            var effectSetID = actEffE.battleUnitPassiveEffectAtkActiveEffect.EffectSetID;
                            var totalChance = actEffE.battleUnitPassiveEffectAtkActiveEffect.Chance;
                            // The chance is scaled once per passive and then rolled separately for
                            // each filtered unit.
                            totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                actEffE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                            {
                                if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                {
                                    // The attacker info is the source of the activated effect set,
                                    // and each unit that wins its roll receives it.
                                    ActivateActiveSkillBuffs(effectSetID, attackerInfo, eff2Target, null);
                                }
                            }
                        }
                    }

                    foreach (var atkE in psvEffs)
                    {
                        if (atkE.hasBattleUnitPassiveEffectAtkPush)
                        {
                            var targetType = atkE.battleUnitPassiveEffectTargetType.Value;
                            if (!IsPsvEffTargetUnitValid(targetType, targetE.battleGDUnit.GDUnit)) continue;

                            var totalChance = atkE.battleUnitPassiveEffectAtkPush.Chance;
                            // Push resistance comes only from the primary target, and the push is
                            // applied only to that target, with no area filter.
                            totalChance = Math.Max(0, totalChance - GetPushDecreasePct(targetE.id.Value));
                            totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                            if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                            {
                                ProcessNormalPush(attackE, targetE, 0.1f, 1);
                            }
                        }
                    }

                    // The guard is read from the primary target, while the flag set below goes on
                    // whichever filtered unit won the roll.
                    if (!targetE.isBattleUnitAtkCooltimeResetOn)
                    {
                        foreach (var atkE in psvEffs)
                        {
                            if (atkE.hasBattleUnitPassiveEffectAtkCooltimeReset)
                            {
                                var targetType = atkE.battleUnitPassiveEffectTargetType.Value;
                                if (!IsPsvEffTargetUnitValid(targetType, targetE.battleGDUnit.GDUnit)) continue;

                                var totalChance = atkE.battleUnitPassiveEffectAtkCooltimeReset.Chance;
                                totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);

                                var ratio = atkE.battleUnitPassiveEffectAtkCooltimeReset.Value;
                                foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                    atkE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                    attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                                {
                                    if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                    {
                                        var entity = _currentBattleContext.CreateEntity();
                                        entity.AddBattleUnitCooltimeReset(eff2Target.id.Value, ratio, true,
                                            false);
                                        // The reset is created as its own entity with a timer of
                                        // 0, and the unit is flagged so later hits skip this block
                                        // for it.
                                        entity.AddTimer(0);
                                        eff2Target.isBattleUnitAtkCooltimeResetOn = true;

                                        // The break stops at the first unit that wins its roll, so
                                        // each cooltime-reset passive resets at most one unit per
                                        // hit; the next passive in the list still runs.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    foreach (var psvEffE in psvEffs)
                    {
                        if (psvEffE.hasBattleUnitPassiveEffectAtkRcvyDsp)
                        {
                            var targetType = psvEffE.battleUnitPassiveEffectTargetType.Value;
                            if (!IsPsvEffTargetUnitValid(targetType, targetE.battleGDUnit.GDUnit)) continue;

                            var totalChance = psvEffE.battleUnitPassiveEffectAtkRcvyDsp.Chance;
                            totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);

                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                psvEffE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                            {
                                if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                {
                                    // The view component is replaced only when the dispel or
                                    // recovery call returns true, so the view is not told about an
                                    // operation that returned false. An unknown type throws.
                                    switch(psvEffE.battleUnitPassiveEffectAtkRcvyDsp.Type)
                                    {
                                        case GameEnums.PsvEffRecoveryDispelType.DispelBuff:
                                            // Passing true here is paired with the Dispel view
                                            // type, and passing false in the next case is paired
                                            // with Cleanse.
                                            if (DispelUnit(eff2Target, true))
                                            {
                                                eff2Target.ReplaceBattleViewDispelHappened(GameEnums.DispelType.Dispel);
                                            }
                                            break;
                                        case GameEnums.PsvEffRecoveryDispelType.DispelDebuff:
                                            if (DispelUnit(eff2Target, false))
                                            {
                                                eff2Target.ReplaceBattleViewDispelHappened(GameEnums.DispelType.Cleanse);
                                            }
                                            break;
                                        case GameEnums.PsvEffRecoveryDispelType.RECOVERY_1:
                                            if (RecoveryUnitFor1Effect(eff2Target))
                                            {
                                                eff2Target.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.Recovery);
                                            }
                                            break;
                                        case GameEnums.PsvEffRecoveryDispelType.RECOVERY_ALL:
                                            if (RecoveryUnit(eff2Target))
                                            {
                                                eff2Target.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.Cure);
                                            }
                                            break;
                                        default:
                                            throw new ArgumentOutOfRangeException();
                                    }
                                }
                            }
                        }
                    }
                }

                // vamp
                {
                    // Vamp fractions are summed per receiving unit across all passives, and each
                    // of AD and AP is capped separately afterwards.
                    var vampItems = new Dictionary<int, Tuple<float, float>>();
                    foreach (var effE in psvEffs)
                    {
                        if (effE.hasBattleUnitPassiveEffectAtkVamp && effE.hasBattleUnitPassiveEffectTargetType &&
                            IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                targetE.battleGDUnit.GDUnit))
                        {
                            var totalChance = effE.battleUnitPassiveEffectAtkVamp.Chance;
                            totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                effE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                            {
                                if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                {
                                    if (!vampItems.ContainsKey(eff2Target.id.Value))
                                    {
                                        vampItems.Add(eff2Target.id.Value, new Tuple<float, float>(0, 0));
                                    }

                                    (var ADPct, var APPct) = vampItems[eff2Target.id.Value];
                                    vampItems[eff2Target.id.Value] = new Tuple<float, float>(
                                        ADPct + effE.battleUnitPassiveEffectAtkVamp.ADValue / 100f,
                                        APPct + effE.battleUnitPassiveEffectAtkVamp.APValue / 100f);
                                }
                            }
                        }
                    }

                    foreach (var pair in vampItems)
                    {
                        var id = pair.Key;
                        (var ADPct, var APPct) = pair.Value;
                        if (ADPct > 0 || APPct > 0)
                        {
                            // The cap applies to the per-unit sum, not to each passive. For
                            // example, finalAD 1000, finalAP 200, AD 0.15 capped to 0.1 and AP 0.1
                            // give floor(100 + 20) = 120 heal.
                            var maxRate = Contexts.GetConstant<float>("PSV_EFF_ATK_VAMP_MAX_VAL") / 100;
                            ADPct = Math.Min(maxRate, ADPct);
                            APPct = Math.Min(maxRate, APPct);
                            var heal = (long)(finalAD * ADPct + finalAP * APPct).FloorToLong();

                            var healE = _currentBattleContext.CreateEntity();
                            var healTargetE = _currentBattleContext.GetEntityWithId(id);
                            // The heal is recorded as a proxy entity carrying the receiving unit's
                            // data id.
                            healE.AddBattleProxyHeal(heal, id, healTargetE.battleGDUnit.GDUnit.id_s);
                        }
                    }
                }
                {
                    // AD & AP passive
                    {
                        // Extra AD damage is summed per unit as a fraction of finalAD, then capped
                        // by PSV_EFF_ATK_ADD_AD_MAX_VAL. For example, 10% and 15% on the same unit
                        // give 0.25 before the cap.
                        var fxValPerUnit = new Dictionary<int, float>();
                        foreach (var effE in psvEffs)
                        {
                            if (effE.hasBattleUnitPassiveEffectAtkAddAD && effE.hasBattleUnitPassiveEffectTargetType &&
                                IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                    targetE.battleGDUnit.GDUnit))
                            {
                                var totalChance = effE.battleUnitPassiveEffectAtkAddAD.Chance;
                                totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                                foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                    effE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                    attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                                {
                                    if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                    {
                                        if (!fxValPerUnit.ContainsKey(eff2Target.id.Value))
                                        {
                                            fxValPerUnit.Add(eff2Target.id.Value, 0);
                                        }

                                        fxValPerUnit[eff2Target.id.Value] +=
                                            effE.battleUnitPassiveEffectAtkAddAD.Value / 100f;
                                    }
                                }
                            }
                        }

                        foreach (var pair in fxValPerUnit)
                        {
                            var id = pair.Key;
                            var dmgPct = pair.Value;
                            if (dmgPct > 0)
                            {
                                dmgPct = Math.Min(Contexts.GetConstant<float>("PSV_EFF_ATK_ADD_AD_MAX_VAL") / 100f,
                                    dmgPct);
                                // The amount is floored to a whole number and sent as AD-only
                                // proxy damage with no crit flag.
                                var proxyADDamage = (long) (finalAD * dmgPct).FloorToLong();

                                CreateBattleProxyDamage(proxyADDamage, 0, attackerInfo.GDUnit.id_s, attackerInfo.Team,
                                    id,
                                    false, (int)attackerInfo.IncidentGroupIndex);
                            }
                        }

                        // AP
                        var apValPerUnit = new Dictionary<int, float>();
                        // Same accumulation as the AD block, but based on finalAP, capped by its
                        // own constant and sent as AP-only proxy damage.
                        foreach (var effE in psvEffs)
                        {
                            if (effE.hasBattleUnitPassiveEffectAtkAddAP && effE.hasBattleUnitPassiveEffectTargetType &&
                                IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                    targetE.battleGDUnit.GDUnit))
                            {
                                var totalChance = effE.battleUnitPassiveEffectAtkAddAP.Chance;
                                totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                                foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                    effE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                    attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                                {
                                    if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                    {
                                        if (!apValPerUnit.ContainsKey(eff2Target.id.Value))
                                        {
                                            apValPerUnit.Add(eff2Target.id.Value, 0);
                                        }

                                        apValPerUnit[eff2Target.id.Value] +=
                                            effE.battleUnitPassiveEffectAtkAddAP.Value / 100f;
                                    }
                                }
                            }
                        }

                        foreach (var pair in apValPerUnit)
                        {
                            var id = pair.Key;
                            var dmgPct = pair.Value;
                            if (dmgPct > 0)
                            {
                                dmgPct = Math.Min(Contexts.GetConstant<float>("PSV_EFF_ATK_ADD_AP_MAX_VAL") / 100f,
                                    dmgPct);
                                var proxyAPDamage = (long) (finalAP * dmgPct).FloorToLong();

                                CreateBattleProxyDamage(0, proxyAPDamage, attackerInfo.GDUnit.id_s, attackerInfo.Team,
                                    id,
                                    false, (int)attackerInfo.IncidentGroupIndex);
                            }
                        }
                    }

                    // TrueDmg
                    {
                        // True damage sums the raw passive values, which are not divided by 100
                        // and not scaled by finalAD or finalAP, and passes the total per unit to
                        // ProcessTrueDmg.
                        var trueDmgPerUnit = new Dictionary<int, float>();
                        foreach (var effE in psvEffs)
                        {
                            if (effE.hasBattleUnitPassiveEffectAtkHPTrueDmg && effE.hasBattleUnitPassiveEffectTargetType &&
                                IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                    targetE.battleGDUnit.GDUnit))
                            {
                                var totalChance = effE.battleUnitPassiveEffectAtkHPTrueDmg.Chance;
                                totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                                foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                    effE.battleUnitPassiveEffectData.GDPsvEff, attackerInfo.Team, attackerInfo.Eid,
                                    attackerInfo.LastPosition.X, attackerInfo.LastFaceDir, targetE.id.Value, targetE.position.Value.X))
                                {
                                    if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                    {
                                        if (!trueDmgPerUnit.ContainsKey(eff2Target.id.Value))
                                        {
                                            trueDmgPerUnit.Add(eff2Target.id.Value, 0);
                                        }

                                        trueDmgPerUnit[eff2Target.id.Value] +=
                                            effE.battleUnitPassiveEffectAtkHPTrueDmg.Value;
                                    }
                                }
                            }
                        }

                        foreach (var pair in trueDmgPerUnit)
                        {
                            var id = pair.Key;
                            var dmgVal = pair.Value;
                            if (dmgVal > 0)
                            {
                                var trueDmgTargetE = _currentBattleContext.GetEntityWithId(id);
                                ProcessTrueDmg(trueDmgTargetE, dmgVal, attackerInfo.GDUnit.id_s,
                                    attackerInfo.Team, (int)attackerInfo.IncidentGroupIndex);
                            }
                        }
                    }

                    // repeat
                    {
                        // Repeat chances from all matching passives are summed first and then
                        // scaled and rolled only once. For example, 10 and 15 give 25, and a delay
                        // of twice the base gives a single 50% roll.
                        var totalChance = 0f;
                        foreach (var effE in psvEffs)
                        {
                            if (effE.hasBattleUnitPassiveEffectAtkTwice && effE.hasBattleUnitPassiveEffectTargetType &&
                                IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                    targetE.battleGDUnit.GDUnit))
                            {
                                totalChance +=
                                    effE.battleUnitPassiveEffectAtkTwice.Chance;
                            }
                        }

                        if (totalChance > 0)
                        {
                            totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                            if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                            {
                                // The repeat copies the main hit's final values and crit flag, and
                                // its proxy is created before the main hit's own proxy at the end
                                // of the method.
                                CreateBattleProxyDamage(finalAD, finalAP, attackerInfo.GDUnit.id_s,
                                    attackerInfo.Team, targetE.id.Value, isCritical,
                                    (int)attackerInfo.IncidentGroupIndex);
                            }
                        }
                    }

                    // forbid buff
                    {
                        // Each matching passive rolls separately, so several successes each call
                        // DispelUnit on the same target. No view component is set here, and the
                        // result of the call is not used.
                        foreach (var effE in psvEffs)
                        {
                            if (effE.hasBattleUnitPassiveEffectAtkAllRemoveBuff && effE.hasBattleUnitPassiveEffectTargetType &&
                                IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                    targetE.battleGDUnit.GDUnit))
                            {
                                var totalChance = effE.battleUnitPassiveEffectAtkAllRemoveBuff.Chance;
                                totalChance = GetAtkTypePassivePct(totalChance, attackerInfo.GDUnit.atkDelay_s);
                                if (Contexts.Meta.RandomService.Bool(rngName, totalChance / 100f))
                                {
                                    // This removes the primary target's buffs (good effects), as
                                    // the dispel-buff case does above.
                                    DispelUnit(targetE, true);
                                }
                            }
                        }
                    }

                    // defender's passive
                    {
                        // Defender passives check their target-type rule against the attacker's
                        // unit data, and their area filter is centred on the defender with the
                        // attacker as the focus.
                        var targetPsvEffs = GetPsvEffInstEsForUnit(targetE);

                        if (attackE.isBattleMainAttack)
                        {
                            foreach (var effE in targetPsvEffs)
                            {
                                if (effE.hasBattleUnitPassiveEffectHitCC)
                                {
                                    var targetType = effE.battleUnitPassiveEffectTargetType.Value;
                                    // Unlike the attacker's CC, this chance is not scaled by
                                    // attack delay; only stun resistance is subtracted.
                                    if (!IsPsvEffTargetUnitValid(targetType, attackerInfo.GDUnit)) continue;

                                    var totalChance = effE.battleUnitPassiveEffectHitCC.Chance;
                                    var ccType = effE.battleUnitPassiveEffectHitCC.CCType;
                                    foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                        effE.battleUnitPassiveEffectData.GDPsvEff, targetE.battleTeam.Value,
                                        targetE.id.Value, targetE.position.Value.X, targetE.battleFaceDir.Value,
                                        attackerInfo.Eid, attackerInfo.LastPosition.X))
                                    {
                                        // As with the attacker's crowd control, each target's stun
                                        // resistance applies to the passive's own chance.
                                        var chance = totalChance;
                                        if (ccType == GameEnums.CCType.STUN)
                                        {
                                            chance = Math.Max(0, chance - GetStunDecreasePct(eff2Target.id.Value));
                                        }
                                        var duration = effE.battleUnitPassiveEffectHitCC.Duration;
                                        // The CC source is the defender, with the defender's final
                                        // AD and AP and its data-table rates.
                                        if (eff2Target != null)
                                            GenerateCCProxy(ccType, chance, duration, eff2Target,
                                                targetE.id.Value,
                                                new Tuple<float, float, float, float>(targetE.battleFinalStatAD.Value,
                                                    targetE.battleFinalStatAP.Value,
                                                    targetE.battleGDUnit.GDUnit.ad_rate_s,
                                                    targetE.battleGDUnit.GDUnit.ap_rate_s));
                                    }
                                }
                            }
                        }

                        {
                            // Despite its name, totalChance accumulates the AD heal fraction here,
                            // paired with apHealPct for AP.
                            var totalChance = 0f;
                            {
                                var apHealPct = 0f;
                                foreach (var effE in targetPsvEffs)
                                {
                                    if (effE.hasBattleUnitPassiveEffectHitHeal && effE.hasBattleUnitPassiveEffectTargetType &&
                                        IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                            attackerInfo.GDUnit))
                                    {
                                        var chance = effE.battleUnitPassiveEffectHitHeal.Chance;
                                        // Each hit-heal passive rolls its own unscaled chance, and
                                        // a win adds both its AD and AP fractions.
                                        if (Contexts.Meta.RandomService.Bool(rngName, chance / 100f))
                                        {
                                            totalChance += effE.battleUnitPassiveEffectHitHeal.ADValue / 100f;
                                            apHealPct += effE.battleUnitPassiveEffectHitHeal.APValue / 100f;
                                        }
                                    }
                                }

                                if (totalChance > 0 || apHealPct > 0)
                                {
                                    var maxRate = Contexts.GetConstant<float>("PSV_EFF_HIT_HEAL_MAX_VAL") / 100;
                                    // Both fractions are capped by the same constant, and the
                                    // floored heal goes to the defender itself. For example, 0.05
                                    // of a finalAD of 1000 gives 50.
                                    totalChance = Math.Min(maxRate, totalChance);
                                    apHealPct = Math.Min(maxRate, apHealPct);
                                    var proxyHeal = (long) (finalAD * totalChance + finalAP * apHealPct).FloorToLong();

                                    var healE = _currentBattleContext.CreateEntity();
                                    healE.AddBattleProxyHeal(proxyHeal, targetE.id.Value,
                                        targetE.battleGDUnit.GDUnit.id_s);
                                }

                                // thorn
                                {
                                    var fxValPerTarget = new Dictionary<int, float>();
                                    foreach (var effE in targetPsvEffs)
                                    {
                                        if (effE.hasBattleUnitPassiveEffectHitThorn && effE.hasBattleUnitPassiveEffectTargetType &&
                                            IsPsvEffTargetUnitValid(effE.battleUnitPassiveEffectTargetType.Value,
                                                attackerInfo.GDUnit))
                                        {
                                            // Thorn chances are not delay-scaled and are rolled
                                            // per filtered unit, and the values are summed per
                                            // unit as fractions.
                                            var thornChance = effE.battleUnitPassiveEffectHitThorn.Chance;
                                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                                effE.battleUnitPassiveEffectData.GDPsvEff, targetE.battleTeam.Value,
                                                targetE.id.Value, targetE.position.Value.X, targetE.battleFaceDir.Value,
                                                attackerInfo.Eid, attackerInfo.LastPosition.X))
                                            {
                                                if (Contexts.Meta.RandomService.Bool(rngName, thornChance / 100f))
                                                {
                                                    if (!fxValPerTarget.ContainsKey(eff2Target.id.Value))
                                                    {
                                                        fxValPerTarget.Add(eff2Target.id.Value, 0);
                                                    }

                                                    fxValPerTarget[eff2Target.id.Value] +=
                                                        effE.battleUnitPassiveEffectHitThorn.Value / 100f;
                                                }
                                            }
                                        }
                                    }

                                    foreach (var pair in fxValPerTarget)
                                    {
                                        var id = pair.Key;
                                        var dmgPct = pair.Value;
                                        if (dmgPct > 0)
                                        {
                                            dmgPct = Math.Min(Contexts.GetConstant<float>("PSV_EFF_HIT_THORN_MAX_VAL") / 100f,
                                                dmgPct);
                                            // Thorn damage is based on the sum of finalAD and
                                            // finalAP, but it is sent entirely as AD proxy damage
                                            // from the defender, with incident group -1.
                                            var proxyDamage = (long)((finalAD + finalAP) * dmgPct).FloorToLong();

                                            CreateBattleProxyDamage(proxyDamage, 0, targetE.battleGDUnit.GDUnit.id_s,
                                                targetE.battleTeam.Value,
                                                id, false, -1);
                                        }
                                    }

                                    foreach (var effE in targetPsvEffs)
                                    {
                                        if (effE.hasBattleUnitPassiveEffectHitActiveEffect)
                                        {
                                            var targetType = effE.battleUnitPassiveEffectTargetType.Value;
                                            if (!IsPsvEffTargetUnitValid(targetType, attackerInfo.GDUnit)) continue;

                                            var effectSetID = effE.battleUnitPassiveEffectHitActiveEffect.EffectSetID;
                                            var effectChance = effE.battleUnitPassiveEffectHitActiveEffect.Chance;
                                            foreach (var eff2Target in GetFilteredTargetUnitsForPsvEff(
                                                effE.battleUnitPassiveEffectData.GDPsvEff, targetE.battleTeam.Value,
                                                targetE.id.Value, targetE.position.Value.X, targetE.battleFaceDir.Value,
                                                attackerInfo.Eid, attackerInfo.LastPosition.X))
                                            {
                                                if (Contexts.Meta.RandomService.Bool(rngName, effectChance / 100f))
                                                {
                                                    // The defender entity is the source of the activated
                                                    // effect set, whereas the attacker-side call passes
                                                    // attackerInfo.
                                                    ActivateActiveSkillBuffs(effectSetID, targetE, eff2Target, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The main hit's proxy is created only after every passive proxy above, carrying the
            // crit flag and incident group index.
            CreateBattleProxyDamage(finalAD, finalAP, attackerInfo.GDUnit.id_s, attackerInfo.Team, targetE.id.Value,
                isCritical, (int)attackerInfo.IncidentGroupIndex);
            ProcessEffectPushUnit(attackE, targetE);
            ProcessEffectDispel(attackE, targetE);
            // Recovery and protector effects need the attacker entity, so they are skipped when
            // its id no longer resolves to an entity.
            if (attackerE != null)
            {
                ProcessEffectRecovery(attackE, attackerE);
                ProcessEffectProtector(attackE, attackerE);
            }

            // Attack-count logic runs for every hit, main or not and normal or not.
            ProcessAtkCountLogic(targetE);

            return isCritical;
        }
    }
}
