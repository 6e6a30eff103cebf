/*
 * Final stats are derived from base stats plus the unit's live buff/debuff instances, and combat
 * rules are applied through separate entities that other systems consume. Hits, heals, CC and
 * pushes are never applied directly here: attack, proxy, timer and instance entities are added to
 * _currentBattleContext. Attack entities carry a snapshot of the attacker's final stats taken when
 * they are built, so later buffs or the attacker's death do not change an attack already in
 * flight. The shared state is the current battle context, the _units group, the battle-manager
 * context and the _dicBattlePartyID map. Base stats must be set before any CalcFinal call, and
 * every change to a buff instance must be followed by UpdateStatByActiveSkillBuff so that the
 * stored final stat matches the instances. Stash and deck-stash methods carry HP, cooltimes,
 * effects and trigger counters across battle parts and rejoins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using Vector2 = System.Numerics.Vector2;

namespace Battle
{
    /// <summary>
    /// Battle names that the party IDs map to (the battle contexts' names).
    /// </summary>
    public enum BattlePartyType
    {
        MainBattle, RoomBattle, ClashBattle, EclipseBattle, ArenaBattle, AbyssBattle, AssaultBattle, NightmareBattle,
        IdleBattle, IncidentGoldBattle, IncidentCrystalBattle, IncidentEssenceBattle, TestBattle, PVPTestBattle,
    }

    /// <summary>
    /// The methods of LogicService that its callers use and the other pieces do not hold:
    /// final stats, party matching, attack entity creation and resolution, heal, CC, deck and unit queries.
    /// </summary>
    public partial class LogicService
    {
        #region Final stats

        /// <summary>Base value with the unit's buff/debuff instances for that stat: flat ones added, rate ones as percent.</summary>
        float ApplyStatBuffs(BattleEntity unitE, StatTypeEnum statType, float baseValue)
        {
            // Flat and percent bonuses are summed separately over all live instances of this stat
            // type, and are combined only once at the end.
            float add = 0f, rate = 0f;
            // The context's index returns the instances keyed by this unit's entity id, so only
            // effects owned by this unit are counted.
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(unitE.id.Value))
            {
                var inst = instE.battleActiveSkillBuffDebuffInst;
                // An instance that is flagged destroyed but not yet removed from the context is
                // still found by the index, so it is skipped here to stop a removed buff from
                // counting.
                if (instE.isBattleDestroyed || inst.statTypeEnum != statType) continue;
                // RATE values are percent points, and several of them add rather than multiply, so
                // +30 and +20 give +50 percent.
                if (inst.statApplyTypeEnum == StatApplyTypeEnum.RATE) rate += inst.Value;
                else add += inst.Value;
            }
            // Worked example: base 100 with flat +20 and rates +50 and -10 gives
            // (100+20)*(1+40/100) = 168. A result that would be negative is clamped: base 10 with
            // flat -30 gives 0, whatever the rate.
            return Math.Max(0f, (baseValue + add) * (1f + rate / 100f));
        }

        /// <summary>
        /// Each CalcFinal method returns 0 when the unit lacks the matching base stat component, so
        /// a stat the unit never had reads as 0 instead of failing on a missing component.
        /// </summary>
        public ObscuredFloat CalcFinalAD(BattleEntity unitE) { return unitE.hasBattleBaseStatAD ? ApplyStatBuffs(unitE, StatTypeEnum.AD, unitE.battleBaseStatAD.Value) : 0f; }
        public ObscuredFloat CalcFinalADAmp(BattleEntity unitE) { return unitE.hasBattleBaseStatADAmp ? ApplyStatBuffs(unitE, StatTypeEnum.AD_AMP, unitE.battleBaseStatADAmp.Value) : 0f; }
        public ObscuredFloat CalcFinalADDef(BattleEntity unitE) { return unitE.hasBattleBaseStatADDef ? ApplyStatBuffs(unitE, StatTypeEnum.AD_DEF, unitE.battleBaseStatADDef.Value) : 0f; }
        public ObscuredFloat CalcFinalADDmgReduce(BattleEntity unitE) { return unitE.hasBattleBaseStatADDmgReduce ? ApplyStatBuffs(unitE, StatTypeEnum.AD_DMG_REDUCE, unitE.battleBaseStatADDmgReduce.Value) : 0f; }
        public ObscuredFloat CalcFinalADDod(BattleEntity unitE) { return unitE.hasBattleBaseStatADDod ? ApplyStatBuffs(unitE, StatTypeEnum.AD_DOD, unitE.battleBaseStatADDod.Value) : 0f; }
        public ObscuredFloat CalcFinalADHit(BattleEntity unitE) { return unitE.hasBattleBaseStatADHit ? ApplyStatBuffs(unitE, StatTypeEnum.AD_HIT, unitE.battleBaseStatADHit.Value) : 0f; }
        public ObscuredFloat CalcFinalADIgnoreDef(BattleEntity unitE) { return unitE.hasBattleBaseStatADIgnoreDef ? ApplyStatBuffs(unitE, StatTypeEnum.AD_IG_DEF, unitE.battleBaseStatADIgnoreDef.Value) : 0f; }
        public ObscuredFloat CalcFinalADPene(BattleEntity unitE) { return unitE.hasBattleBaseStatADPene ? ApplyStatBuffs(unitE, StatTypeEnum.AD_PENE, unitE.battleBaseStatADPene.Value) : 0f; }
        public ObscuredFloat CalcFinalADRes(BattleEntity unitE) { return unitE.hasBattleBaseStatADRes ? ApplyStatBuffs(unitE, StatTypeEnum.AD_RES, unitE.battleBaseStatADRes.Value) : 0f; }
        public ObscuredFloat CalcFinalAP(BattleEntity unitE) { return unitE.hasBattleBaseStatAP ? ApplyStatBuffs(unitE, StatTypeEnum.AP, unitE.battleBaseStatAP.Value) : 0f; }
        public ObscuredFloat CalcFinalAPAmp(BattleEntity unitE) { return unitE.hasBattleBaseStatAPAmp ? ApplyStatBuffs(unitE, StatTypeEnum.AP_AMP, unitE.battleBaseStatAPAmp.Value) : 0f; }
        public ObscuredFloat CalcFinalAPDef(BattleEntity unitE) { return unitE.hasBattleBaseStatAPDef ? ApplyStatBuffs(unitE, StatTypeEnum.AP_DEF, unitE.battleBaseStatAPDef.Value) : 0f; }
        public ObscuredFloat CalcFinalAPDmgReduce(BattleEntity unitE) { return unitE.hasBattleBaseStatAPDmgReduce ? ApplyStatBuffs(unitE, StatTypeEnum.AP_DMG_REDUCE, unitE.battleBaseStatAPDmgReduce.Value) : 0f; }
        public ObscuredFloat CalcFinalAPDod(BattleEntity unitE) { return unitE.hasBattleBaseStatAPDod ? ApplyStatBuffs(unitE, StatTypeEnum.AP_DOD, unitE.battleBaseStatAPDod.Value) : 0f; }
        public ObscuredFloat CalcFinalAPHit(BattleEntity unitE) { return unitE.hasBattleBaseStatAPHit ? ApplyStatBuffs(unitE, StatTypeEnum.AP_HIT, unitE.battleBaseStatAPHit.Value) : 0f; }
        public ObscuredFloat CalcFinalAPIgnoreDef(BattleEntity unitE) { return unitE.hasBattleBaseStatAPIgnoreDef ? ApplyStatBuffs(unitE, StatTypeEnum.AP_IG_DEF, unitE.battleBaseStatAPIgnoreDef.Value) : 0f; }
        public ObscuredFloat CalcFinalAPPene(BattleEntity unitE) { return unitE.hasBattleBaseStatAPPene ? ApplyStatBuffs(unitE, StatTypeEnum.AP_PENE, unitE.battleBaseStatAPPene.Value) : 0f; }
        public ObscuredFloat CalcFinalAPRes(BattleEntity unitE) { return unitE.hasBattleBaseStatAPRes ? ApplyStatBuffs(unitE, StatTypeEnum.AP_RES, unitE.battleBaseStatAPRes.Value) : 0f; }
        public ObscuredFloat CalcFinalAtkDelay(BattleEntity unitE) { return unitE.hasBattleBaseStatAtkDelay ? ApplyStatBuffs(unitE, StatTypeEnum.ADLY, unitE.battleBaseStatAtkDelay.Value) : 0f; }
        public ObscuredFloat CalcFinalAtkRange(BattleEntity unitE) { return unitE.hasBattleBaseStatAtkRange ? ApplyStatBuffs(unitE, StatTypeEnum.RAN, unitE.battleBaseStatAtkRange.Value) : 0f; }
        public ObscuredFloat CalcFinalCooltime(BattleEntity unitE) { return unitE.hasBattleBaseStatCooltime ? ApplyStatBuffs(unitE, StatTypeEnum.COOL, unitE.battleBaseStatCooltime.Value) : 0f; }
        public ObscuredFloat CalcFinalCriDmg(BattleEntity unitE) { return unitE.hasBattleBaseStatCriDmg ? ApplyStatBuffs(unitE, StatTypeEnum.CRID, unitE.battleBaseStatCriDmg.Value) : 0f; }
        public ObscuredFloat CalcFinalCriRate(BattleEntity unitE) { return unitE.hasBattleBaseStatCriRate ? ApplyStatBuffs(unitE, StatTypeEnum.CRIR, unitE.battleBaseStatCriRate.Value) : 0f; }
        public ObscuredFloat CalcFinalCridRes(BattleEntity unitE) { return unitE.hasBattleBaseStatCridRes ? ApplyStatBuffs(unitE, StatTypeEnum.CRID_RES, unitE.battleBaseStatCridRes.Value) : 0f; }
        public ObscuredFloat CalcFinalHPRestore(BattleEntity unitE) { return unitE.hasBattleBaseStatHPRestore ? ApplyStatBuffs(unitE, StatTypeEnum.HP_RESTORE, unitE.battleBaseStatHPRestore.Value) : 0f; }
        public ObscuredFloat CalcFinalHealInc(BattleEntity unitE) { return unitE.hasBattleBaseStatHealInc ? ApplyStatBuffs(unitE, StatTypeEnum.HEAL_INC, unitE.battleBaseStatHealInc.Value) : 0f; }
        public ObscuredFloat CalcFinalMoveSpeed(BattleEntity unitE) { return unitE.hasBattleBaseStatMoveSpeed ? ApplyStatBuffs(unitE, StatTypeEnum.MSPD, unitE.battleBaseStatMoveSpeed.Value) : 0f; }
        /// <summary>
        /// HP is buffed in float and then truncated toward zero to a long, so 1000.9 becomes 1000.
        /// Above about 16.7 million a float no longer holds every integer, so very large HP values
        /// can lose their last digits.
        /// </summary>
        public ObscuredLong CalcFinalHP(BattleEntity unitE) { return unitE.hasBattleBaseStatHP ? (long)ApplyStatBuffs(unitE, StatTypeEnum.HP, unitE.battleBaseStatHP.Value) : 0L; }

        /// <summary>Recomputes the final stat that a buff/debuff of this stat type changes.</summary>
        public void UpdateStatByActiveSkillBuff(BattleEntity unitE, StatTypeEnum statType)
        {
            // A null unit is ignored. This happens when RemoveSkillBuffInstE looks up an owner
            // that no longer exists.
            if (unitE == null) return;
            // Only the final stat matching statType is recomputed. A stat type without a case
            // here, such as NULL_VAL from empty game data, changes nothing, and a unit without the
            // base stat keeps its final stat unchanged.
            switch (statType)
            {
                case StatTypeEnum.AD: if (unitE.hasBattleBaseStatAD) unitE.ReplaceBattleFinalStatAD(CalcFinalAD(unitE)); break;
                case StatTypeEnum.AD_AMP: if (unitE.hasBattleBaseStatADAmp) unitE.ReplaceBattleFinalStatADAmp(CalcFinalADAmp(unitE)); break;
                case StatTypeEnum.AD_DEF: if (unitE.hasBattleBaseStatADDef) unitE.ReplaceBattleFinalStatADDef(CalcFinalADDef(unitE)); break;
                case StatTypeEnum.AD_DMG_REDUCE: if (unitE.hasBattleBaseStatADDmgReduce) unitE.ReplaceBattleFinalStatADDmgReduce(CalcFinalADDmgReduce(unitE)); break;
                case StatTypeEnum.AD_DOD: if (unitE.hasBattleBaseStatADDod) unitE.ReplaceBattleFinalStatADDod(CalcFinalADDod(unitE)); break;
                case StatTypeEnum.AD_HIT: if (unitE.hasBattleBaseStatADHit) unitE.ReplaceBattleFinalStatADHit(CalcFinalADHit(unitE)); break;
                case StatTypeEnum.AD_IG_DEF: if (unitE.hasBattleBaseStatADIgnoreDef) unitE.ReplaceBattleFinalStatADIgnoreDef(CalcFinalADIgnoreDef(unitE)); break;
                case StatTypeEnum.AD_PENE: if (unitE.hasBattleBaseStatADPene) unitE.ReplaceBattleFinalStatADPene(CalcFinalADPene(unitE)); break;
                case StatTypeEnum.AD_RES: if (unitE.hasBattleBaseStatADRes) unitE.ReplaceBattleFinalStatADRes(CalcFinalADRes(unitE)); break;
                case StatTypeEnum.AP: if (unitE.hasBattleBaseStatAP) unitE.ReplaceBattleFinalStatAP(CalcFinalAP(unitE)); break;
                case StatTypeEnum.AP_AMP: if (unitE.hasBattleBaseStatAPAmp) unitE.ReplaceBattleFinalStatAPAmp(CalcFinalAPAmp(unitE)); break;
                case StatTypeEnum.AP_DEF: if (unitE.hasBattleBaseStatAPDef) unitE.ReplaceBattleFinalStatAPDef(CalcFinalAPDef(unitE)); break;
                case StatTypeEnum.AP_DMG_REDUCE: if (unitE.hasBattleBaseStatAPDmgReduce) unitE.ReplaceBattleFinalStatAPDmgReduce(CalcFinalAPDmgReduce(unitE)); break;
                case StatTypeEnum.AP_DOD: if (unitE.hasBattleBaseStatAPDod) unitE.ReplaceBattleFinalStatAPDod(CalcFinalAPDod(unitE)); break;
                case StatTypeEnum.AP_HIT: if (unitE.hasBattleBaseStatAPHit) unitE.ReplaceBattleFinalStatAPHit(CalcFinalAPHit(unitE)); break;
                case StatTypeEnum.AP_IG_DEF: if (unitE.hasBattleBaseStatAPIgnoreDef) unitE.ReplaceBattleFinalStatAPIgnoreDef(CalcFinalAPIgnoreDef(unitE)); break;
                case StatTypeEnum.AP_PENE: if (unitE.hasBattleBaseStatAPPene) unitE.ReplaceBattleFinalStatAPPene(CalcFinalAPPene(unitE)); break;
                case StatTypeEnum.AP_RES: if (unitE.hasBattleBaseStatAPRes) unitE.ReplaceBattleFinalStatAPRes(CalcFinalAPRes(unitE)); break;
                case StatTypeEnum.ADLY: if (unitE.hasBattleBaseStatAtkDelay) unitE.ReplaceBattleFinalStatAtkDelay(CalcFinalAtkDelay(unitE)); break;
                case StatTypeEnum.RAN: if (unitE.hasBattleBaseStatAtkRange) unitE.ReplaceBattleFinalStatAtkRange(CalcFinalAtkRange(unitE)); break;
                case StatTypeEnum.COOL: if (unitE.hasBattleBaseStatCooltime) unitE.ReplaceBattleFinalStatCooltime(CalcFinalCooltime(unitE)); break;
                case StatTypeEnum.CRID: if (unitE.hasBattleBaseStatCriDmg) unitE.ReplaceBattleFinalStatCriDmg(CalcFinalCriDmg(unitE)); break;
                case StatTypeEnum.CRIR: if (unitE.hasBattleBaseStatCriRate) unitE.ReplaceBattleFinalStatCriRate(CalcFinalCriRate(unitE)); break;
                case StatTypeEnum.CRID_RES: if (unitE.hasBattleBaseStatCridRes) unitE.ReplaceBattleFinalStatCridRes(CalcFinalCridRes(unitE)); break;
                case StatTypeEnum.HP_RESTORE: if (unitE.hasBattleBaseStatHPRestore) unitE.ReplaceBattleFinalStatHPRestore(CalcFinalHPRestore(unitE)); break;
                case StatTypeEnum.HEAL_INC: if (unitE.hasBattleBaseStatHealInc) unitE.ReplaceBattleFinalStatHealInc(CalcFinalHealInc(unitE)); break;
                case StatTypeEnum.MSPD: if (unitE.hasBattleBaseStatMoveSpeed) unitE.ReplaceBattleFinalStatMoveSpeed(CalcFinalMoveSpeed(unitE)); break;
                // Only the final HP is replaced. Current HP is left untouched, so a unit's current
                // HP can exceed a lowered final HP.
                case StatTypeEnum.HP: if (unitE.hasBattleBaseStatHP) unitE.ReplaceBattleFinalStatHP(CalcFinalHP(unitE)); break;
            }
        }

        #endregion

        #region Battle / party

        public bool IsMatchingPartyIDForBattle(string partyID)
        {
            // False for a null party ID or one missing from the map. Otherwise the battle name
            // mapped to the party ID must equal the current battle context's name, which is how
            // InitializeBattleStats picks the UI stats that belong to this battle.
            return partyID != null && _dicBattlePartyID.TryGetValue(partyID, out var battleName) && battleName == _currentBattleContext.battleName.Value;
        }

        public TeamType GetOppositeTeam(TeamType team)
        {
            // Only User maps to Enemy. Every other value, including Enemy, maps to User.
            return team == TeamType.User ? TeamType.Enemy : TeamType.User;
        }

        public BattleEntity GetInFieldUnitsEntity(TeamType team)
        {
            // One in-field deck entity per team is expected. FirstOrDefault returns the first with
            // a matching team, or null when none exists yet.
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleDeckInFieldUnits, BattleMatcher.BattleTeam)).GetEntities().FirstOrDefault(e => e.battleTeam.Value == team);
        }

        public BattleEntity GetOutFieldUnitsEntity(TeamType team)
        {
            // Same lookup as the in-field entity, for the out-field deck list of the team.
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleDeckOutFieldUnits, BattleMatcher.BattleTeam)).GetEntities().FirstOrDefault(e => e.battleTeam.Value == team);
        }

        public float GetDeckJoinCooltime()
        {
            // The deck's own max join cooltime wins when a deck entity has one. Otherwise the
            // DECK_JOIN_COOLTIME game constant is used.
            var deckE = _currentBattleContext.GetGroup(BattleMatcher.BattleDeckMaxJoinCooltime).GetEntities().FirstOrDefault();
            return deckE != null ? (float)deckE.battleDeckMaxJoinCooltime.Value : Contexts.GetConstant<float>("DECK_JOIN_COOLTIME");
        }

        #endregion

        #region Unit queries

        public float GetUnitDistance(BattleEntity unitA, BattleEntity unitB)
        {
            // This is the full 2D distance, unlike the nearest/farthest and range helpers that
            // compare X only. For example, (0,0) to (3,4) gives 5.
            return Vector2.Distance(unitA.position.Value, unitB.position.Value);
        }

        /// <summary>Distance between two bodies is measured between their edges, never below zero.</summary>
        public float ApplyUnitDistCorrection(float dist)
        {
            // Only the lower bound is applied: -2.5 becomes 0 and 7 stays 7.
            return Math.Max(0f, dist);
        }

        public float GetBattleUnitHPRate(BattleEntity unitE)
        {
            // A unit without final HP, or with final HP of 0 or less, reads as 0 so the division
            // below cannot divide by zero.
            if (!unitE.hasBattleFinalStatHP || unitE.battleFinalStatHP.Value <= 0) return 0f;
            // Nothing clamps the ratio to 1. A unit whose final HP dropped below its current HP
            // reads above 1, for example 1200/1000 = 1.2.
            return (float)unitE.battleCurHP.Value / (float)unitE.battleFinalStatHP.Value;
        }

        public BattleEntity GetNearestUnit(BattleEntity unitE, IEnumerable<BattleEntity> candidates)
        {
            // Only the X gap counts, so Y differences are ignored. The unit itself is excluded,
            // ties keep the candidates' order because OrderBy is stable, and an empty sequence
            // gives null.
            return candidates.Where(e => e != unitE).OrderBy(e => Math.Abs(e.position.Value.X - unitE.position.Value.X)).FirstOrDefault();
        }

        public BattleEntity GetFarthestUnit(BattleEntity unitE, IEnumerable<BattleEntity> candidates)
        {
            // Same X-only gap in descending order, so the largest |dx| wins and ties keep the
            // input order.
            return candidates.Where(e => e != unitE).OrderByDescending(e => Math.Abs(e.position.Value.X - unitE.position.Value.X)).FirstOrDefault();
        }

        /// <summary>The farthest targetable unit of the given team from unitE.</summary>
        public BattleEntity GetFarthestUnit(BattleEntity unitE, TeamType team)
        {
            // The candidate set comes from GetTargetableUnitsOfTeam and is ranked by the X gap as
            // in the overload above.
            return GetFarthestUnit(unitE, GetTargetableUnitsOfTeam(team));
        }

        /// <summary>Units in combat whose X lies between the two bounds (either order).</summary>
        public List<BattleEntity> GetUnitsInRange(float xA, float xB)
        {
            // The bounds are sorted first, so (10, 2) and (2, 10) select the same units, and both
            // ends are inclusive.
            float min = Math.Min(xA, xB), max = Math.Max(xA, xB);
            // Only units that pass IsBtlUnitInCombat are kept, and the result is a new list each
            // call.
            return _units.GetEntities().Where(e => IsBtlUnitInCombat(e) && e.position.Value.X >= min && e.position.Value.X <= max).ToList();
        }

        /// <summary>The front unit of a team: the one furthest toward the opposite side.</summary>
        public BattleEntity GetSpearheadUnit(TeamType team, bool onlyInCombat = false)
        {
            // Units flagged to be ignored for spearhead picking never qualify. With onlyInCombat
            // false, units out of combat still count.
            var units = _units.GetEntities().Where(e => e.battleTeam.Value == team && (!onlyInCombat || IsBtlUnitInCombat(e))
                && !e.isBattleUnitIgnoreSpearheadUnitPick);
            // The user team advances toward larger X, which matches the +1 direction
            // ProcessMoveLogicByMoveType gives it, so its front is the largest X. The enemy's
            // front is the smallest X. An empty team gives null.
            return team == TeamType.User ? units.OrderByDescending(e => e.position.Value.X).FirstOrDefault()
                : units.OrderBy(e => e.position.Value.X).FirstOrDefault();
        }

        public bool IsUnitCombatMoveState(BattleEntity unitE)
        {
            return unitE.isBattleUnitCombatStateMove;
        }

        public float GetStunDecreasePct(int unitEid)
        {
            // Sums every stun-decrease passive on the unit without a cap. ProcessCCByAttackEntity
            // subtracts the sum from a stun chance and floors the result at 0.
            return GetPsvEffInstEsForUnit(_currentBattleContext.GetEntityWithId(unitEid))
                .Where(e => e.hasBattleUnitPassiveEffectStunDecrease).Sum(e => (float)e.battleUnitPassiveEffectStunDecrease.Value);
        }

        public float GetPushDecreasePct(int unitEid)
        {
            // Sums every push-decrease passive on the unit, with no cap applied here.
            return GetPsvEffInstEsForUnit(_currentBattleContext.GetEntityWithId(unitEid))
                .Where(e => e.hasBattleUnitPassiveEffectPushDecrease).Sum(e => (float)e.battleUnitPassiveEffectPushDecrease.Value);
        }

        public float GetCridResPct(int unitEid)
        {
            var unitE = _currentBattleContext.GetEntityWithId(unitEid);
            // The passive critical-damage decrease values are summed first, from the same instance
            // lookup the stun and push sums use.
            float fromPsv = GetPsvEffInstEsForUnit(unitE).Where(e => e.hasBattleUnitPassiveEffectCridDecrease).Sum(e => (float)e.battleUnitPassiveEffectCridDecrease.Value);
            // The unit's final CridRes is added when it has one, and counts as 0 otherwise. For
            // example, final 10 plus passives 5 and 15 gives 30.
            return (unitE != null && unitE.hasBattleFinalStatCridRes ? (float)unitE.battleFinalStatCridRes.Value : 0f) + fromPsv;
        }

        /// <summary>Rolls an immunity's summed chance (percent, capped at 100): true when the unit resists.</summary>
        public bool ApplyImmuneToCCTypeChance(float chancePct)
        {
            // The chance is clamped to 0..100. At 100 or more the unit resists without a random
            // draw, and at 0 or less it never resists and no draw is taken.
            float chance = Math.Min(100f, Math.Max(0f, chancePct));
            // With a chance of 30, the unit resists when a draw from RandomService under the
            // battle's name, in 0..100, falls below 30.
            return chance >= 100f || (chance > 0f && Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, 0f, 100f) < chance);
        }

        public List<BattleEntity> GetOFDPassiveEffectInstEs(IMatcher<BattleEntity> matcher)
        {
            // The caller's matcher is combined with the out-field passive-instance flag. Instances
            // already flagged destroyed are dropped, and a new list is returned.
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(matcher, BattleMatcher.BattleDeckPassiveEffectOutFieldInst)).GetEntities()
                .Where(e => !e.isBattleDestroyed).ToList();
        }

        #endregion
    }

    public partial class LogicService
    {
        #region Damage, heal and buffs

        /// <summary>Critical when the attack is always critical, or by the attacker's critical rate less the target's resistance.</summary>
        public bool CalcIsCritical(BattleEntity attackE, BattleEntity targetE)
        {
            // The always-critical flag is checked before the attacker snapshot, so it wins even on
            // an attack without attacker info.
            if (attackE.isBattleAttackAlwaysCritical) return true;
            // An attack without an attacker snapshot has no critical rate, so it is never
            // critical.
            if (!attackE.hasBattleAttackerInfo) return false;
            float rate = attackE.battleAttackerInfo.FinalCriRate;
            // The target's passive crit-rate decrease subtracts percent points, so a rate of 40
            // against a decrease of 15 leaves 25.
            if (targetE != null && targetE.hasBattleUnitPassiveEffectCrirDecrease) rate -= targetE.battleUnitPassiveEffectCrirDecrease.Value;
            // A rate of 0 or less never draws. With 25, the hit is critical when the draw in
            // 0..100 is below 25.
            return rate > 0f && Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, 0f, 100f) < rate;
        }

        /// <summary>Power before defense; a critical hit multiplies it by the critical damage percent.</summary>
        public float CalcGivenDamage(float power, float criDmgPct, bool isCritical)
        {
            // Critical damage below 100 percent is raised to 100, so a critical hit never deals
            // less than a normal one. Power 200 with 150 percent gives 300, and with 80 percent
            // gives 200.
            return isCritical ? power * Math.Max(100f, criDmgPct) / 100f : power;
        }

        /// <summary>Defense reduces damage by def/(def+100); ignore-def and penetration lower the defense, amplify adds percent, the flat reduction is taken last.</summary>
        float CalcFinalDamage(float given, float divider, bool isIgnoreDef, float ignoreDefPct, float pene, float ampPct, float def, float dmgReduce)
        {
            // The ignore-def flag zeroes defense outright. Otherwise defense is cut by the percent
            // and then by flat penetration, floored at 0: def 200 with 25 percent ignore gives
            // 150, and pene 30 gives 120.
            float effDef = isIgnoreDef ? 0f : Math.Max(0f, def * (1f - ignoreDefPct / 100f) - pene);
            // Worked example: given 300 against an effective def of 120 gives 300*100/220 = 136.4.
            // Amp 10 percent makes it 150, and a divider of 2 makes it 75. A divider below 1 is
            // treated as 1, so it can split damage but never multiply it.
            float dmg = given * 100f / (100f + effDef) * (1f + ampPct / 100f) / Math.Max(1f, divider);
            // The flat reduction comes after every percentage, and the result is floored at 0, so
            // 75 with a reduction of 20 gives 55.
            return Math.Max(0f, dmg - dmgReduce);
        }

        public long CalcFinalAttackDamage(BattleEntity targetE, float givenAD, float divider, bool isIgnoreDef, float ignoreDefPct, float pene, float ampPct)
        {
            // Zero or negative given damage returns 0 before the target is read.
            if (givenAD <= 0f) return 0;
            // A target without AD defense or AD damage reduction counts 0 for them. The float
            // result is truncated, so 55.9 becomes 55.
            return (long)CalcFinalDamage(givenAD, divider, isIgnoreDef, ignoreDefPct, pene, ampPct,
                targetE.hasBattleFinalStatADDef ? (float)targetE.battleFinalStatADDef.Value : 0f,
                targetE.hasBattleFinalStatADDmgReduce ? (float)targetE.battleFinalStatADDmgReduce.Value : 0f);
        }

        public long CalcFinalAbilityPower(BattleEntity targetE, float givenAP, float divider, bool isIgnoreDef, float ignoreDefPct, float pene, float ampPct)
        {
            // Same early exit for ability power.
            if (givenAP <= 0f) return 0;
            // Same formula as the AD path, using the target's AP defense and AP damage reduction.
            return (long)CalcFinalDamage(givenAP, divider, isIgnoreDef, ignoreDefPct, pene, ampPct,
                targetE.hasBattleFinalStatAPDef ? (float)targetE.battleFinalStatAPDef.Value : 0f,
                targetE.hasBattleFinalStatAPDmgReduce ? (float)targetE.battleFinalStatAPDmgReduce.Value : 0f);
        }

        /// <summary>A damage proxy that DamageSystem applies to the target.</summary>
        public BattleEntity CreateBattleProxyDamage(long ad, long ap, string attackerUnitID, TeamType attackerTeam, int targetEid, bool isCritical, int incidentGroupIndex = -1, bool isTrueDamage = false)
        {
            // The proxy only records the hit. The target's HP changes later, when the proxy entity
            // is processed.
            var proxyE = _currentBattleContext.CreateEntity();
            proxyE.AddBattleProxyDamage(ad, ap, attackerTeam, attackerUnitID, targetEid, isCritical);
            proxyE.isBattleProxyTrueDamage = isTrueDamage;
            // The incident group index is attached only when it is 0 or more. The default of -1
            // leaves it off.
            if (incidentGroupIndex >= 0) proxyE.AddBattleProxyDamageIncidentGroupIndex(incidentGroupIndex);
            return proxyE;
        }

        /// <summary>Damage that skips defense: a damage proxy marked as true damage.</summary>
        public void ProcessTrueDmg(BattleEntity targetE, float dmg, string attackerUnitID, TeamType attackerTeam, int incidentGroupIndex = -1)
        {
            // The float damage is truncated to a long, the AP part is 0 and the hit is never
            // critical.
            var proxyE = CreateBattleProxyDamage((long)dmg, 0, attackerUnitID, attackerTeam, targetE.id.Value, false, incidentGroupIndex);
            // The true-damage flag is set again on the returned proxy, which the isTrueDamage
            // argument would otherwise leave false.
            proxyE.isBattleProxyTrueDamage = true;
        }

        /// <summary>Life steal: the attacker heals the vamp percent of the damage it dealt.</summary>
        public void ProcessVampByAttackEntity(BattleEntity attackE, long finalAD, long finalAP)
        {
            // Life steal needs both the vamp component and the attacker snapshot, which holds the
            // attacker's eid.
            if (!attackE.hasBattleAttackVamp || !attackE.hasBattleAttackerInfo) return;
            var attackerE = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);
            // An attacker that is gone or no longer in combat gets no heal.
            if (attackerE == null || !IsBtlUnitInCombat(attackerE)) return;
            // Worked example: final AD 500 at 10 percent plus final AP 200 at 20 percent gives 50
            // + 40 = 90. The sum is truncated to a long.
            long heal = (long)(finalAD * attackE.battleAttackVamp.ADPct / 100f + finalAP * attackE.battleAttackVamp.APPct / 100f);
            // The heal goes through HealUnit, so the attacker's heal immunity still applies. The
            // healer ID is the snapshot's game-data unit ID.
            if (heal > 0) HealUnit(attackE.battleAttackerInfo.GDUnit.id_s, attackerE, heal, null);
        }

        /// <summary>A heal proxy that HealSystem applies; nothing for units immune to heal.</summary>
        public void HealUnit(string healerUnitID, BattleEntity targetE, float amount, string effPrefab = null)
        {
            // Nothing happens for a null target, an amount of 0 or less, or a heal-immune unit,
            // and no proxy is created.
            if (targetE == null || amount <= 0f || IsBtlUnitImmuneToHeal(targetE)) return;
            var proxyE = _currentBattleContext.CreateEntity();
            // The float amount is truncated, so 90.7 heals 90.
            proxyE.AddBattleProxyHeal((long)amount, targetE.id.Value, healerUnitID);
            // When a prefab is given, the target's sound-effect component is replaced with it and
            // 0.
            if (!string.IsNullOrEmpty(effPrefab)) targetE.ReplaceBattleSoundEffect(effPrefab, 0f);
        }

        /// <summary>Dodge roll for a hit: false when the target dodged (the hit is lost), true when it lands.</summary>
        public bool ProcessHitDodge(BattleEntity targetE, BattleEntity attackE)
        {
            // An attack without attacker info, or a target with the test dodge freeze, always
            // lands without a draw.
            if (!attackE.hasBattleAttackerInfo || targetE.isBattleTestFreezeDodge) return true;
            var info = attackE.battleAttackerInfo;
            // The dodge chance is the target's AD dodge minus the attacker's AD hit, in percent
            // points. For example, 30 - 10 = 20, so the hit is dodged when the draw is below 20.
            float dod = (targetE.hasBattleFinalStatADDod ? (float)targetE.battleFinalStatADDod.Value : 0f) - info.FinalADHit;
            // When the chance is 0 or less the hit lands without a draw.
            if (dod <= 0f || Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, 0f, 100f) >= dod) return true;
            // Both the attack and the target are flagged, so the attack knows it missed and the
            // target's dodge event can be shown.
            attackE.isBattleAttackDodged = true;
            targetE.isBattleEventUnitDodge = true;
            return false;
        }

        public void GetActiveSkillData(UnitActiveSkillEffect gdEffect, out string buffName, out ActiveSkillEffectType buffType, out EffectTarget target,
            out StatTypeEnum statTypeEnum, out StatApplyTypeEnum statApplyTypeEnum, out float duration, out float value, out float durationIncPerLv,
            out float valueIncPerLv, out string effPrefab, out string psvEffId, out bool isGoodEffect, out bool isPermanent)
        {
            // The game-data effect's fields are copied out unchanged, apart from the two enum
            // parses below.
            buffName = gdEffect.id_s;
            buffType = gdEffect.Type;
            target = gdEffect.Target;
            // An empty stat name gives NULL_VAL. A name that is not a StatTypeEnum member makes
            // Enum.Parse throw an ArgumentException.
            statTypeEnum = string.IsNullOrEmpty(gdEffect.stat_s) ? StatTypeEnum.NULL_VAL : (StatTypeEnum)Enum.Parse(typeof(StatTypeEnum), gdEffect.stat_s);
            // The same rule applies to the apply type: empty gives NULL_VAL, and an unknown name
            // throws.
            statApplyTypeEnum = string.IsNullOrEmpty(gdEffect.applyType_s) ? StatApplyTypeEnum.NULL_VAL : (StatApplyTypeEnum)Enum.Parse(typeof(StatApplyTypeEnum), gdEffect.applyType_s);
            duration = gdEffect.duration_s;
            value = gdEffect.value_s;
            // The game data has no per-level growth for skill effects.
            durationIncPerLv = 0f;
            valueIncPerLv = 0f;
            effPrefab = gdEffect.effPrefab;
            psvEffId = gdEffect.psvEffID_s;
            isGoodEffect = gdEffect.isGoodEffect_s;
            isPermanent = gdEffect.permanent_s;
        }

        /// <summary>
        /// Puts one active-skill effect on the target: damage over time, heal over time, shield, protector,
        /// or a stat buff/debuff whose final stat is recomputed at once. Units immune to good/bad effects get nothing.
        /// </summary>
        public BattleEntity CreateBuffInst(string effectID, ActiveSkillEffectType buffType, StatTypeEnum statTypeEnum, StatApplyTypeEnum statApplyTypeEnum,
            float duration, float value, string effPrefab, string psvEffID,
            float attackerFinalAD, float attackerFinalAP, long attackerFinalHP, float attackerFinalADIgnoreDef, float attackerFinalAPIgnoreDef,
            float attackerFinalADPene, float attackerFinalAPPene, float attackerFinalADAmp, float attackerFinalAPAmp, float adRate, float apRate,
            bool isGoodEffect, bool isPermanent, string attackerUnitID, TeamType attackerTeam, BattleEntity targetUnitE, int auraEid)
        {
            // Nothing is created for a null unit or one not in combat, and null tells the caller
            // nothing was applied.
            if (targetUnitE == null || !IsBtlUnitInCombat(targetUnitE)) return null;
            // A good effect checks immunity to good effects and a bad effect checks immunity to
            // bad ones, so each kind can be blocked on its own.
            if (isGoodEffect ? IsBtlUnitImmuneToGoodEffects(targetUnitE) : IsBtlUnitImmuneToBadEffects(targetUnitE)) return null;

            // The instance is created before the branch. The shield and protector branches destroy
            // it again and return a different entity.
            var instE = _currentBattleContext.CreateEntity();
            instE.isBattleActiveSkillEffectInst = true;
            instE.isBattleActiveSkillIsGoodEffect = isGoodEffect;
            instE.isBattleActiveSkillPermanent = isPermanent;
            // The owner eid is what GetEffectInstEsOfUnit filters on for dispel and recovery.
            instE.AddBattleOwnerUnitEID(targetUnitE.id.Value);
            // The aura link is added only for an aura eid of 0 or more, so -1 means the effect did
            // not come from an aura.
            if (auraEid >= 0) instE.AddBattleAuraEid(auraEid);

            switch (buffType)
            {
                // The four damage-over-time kinds share one component. The EffectType field keeps
                // them apart for RecoveryUnitDotDmg.
                case ActiveSkillEffectType.DOT_DMG:
                case ActiveSkillEffectType.DOT_DMG_POISON:
                case ActiveSkillEffectType.DOT_DMG_BLEED:
                case ActiveSkillEffectType.DOT_DMG_BURN:
                    // The attacker's penetration, ignore-def and amplify stats are stored on the
                    // instance as they are now, so every tick uses the values from when the effect
                    // was applied.
                    instE.AddBattleActiveSkillDotDamage(targetUnitE.id.Value, effectID, buffType, duration, value, adRate, apRate,
                        attackerFinalADIgnoreDef, attackerFinalAPIgnoreDef, attackerFinalADPene, attackerFinalAPPene, attackerFinalADAmp, attackerFinalAPAmp,
                        effPrefab, attackerTeam, attackerUnitID, false);
                    // The tick interval (ActiveSkillDotDmgTriggerSystem deals a tick each time it runs out).
                    instE.AddBattleActiveSkillDotDuration(Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL"));
                    break;
                case ActiveSkillEffectType.DOT_HEAL:
                    // The heal per tick is fixed now. For example, value 50 plus AD 200 at rate
                    // 0.3 plus AP 100 at rate 0.5 gives 160, truncated to a long.
                    instE.AddBattleActiveSkillDotHeal(targetUnitE.id.Value, effectID, duration,
                        (long)(value + attackerFinalAD * adRate + attackerFinalAP * apRate), effPrefab, attackerUnitID);
                    instE.AddBattleActiveSkillDotDuration(Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL"));
                    break;
                case ActiveSkillEffectType.SHIELD:
                    // A shield keeps no effect instance. It gets no timer here and is not found by
                    // dispel, and the shield entity is returned instead.
                    instE.Destroy();
                    return GenerateShield(targetUnitE, (long)(value + attackerFinalAD * adRate + attackerFinalAP * apRate), duration, effPrefab);
                case ActiveSkillEffectType.PROTECTOR:
                    instE.Destroy();
                    // The value is truncated to an int, so 2.7 becomes 2, before GenerateProtector
                    // receives it.
                    return GenerateProtector(targetUnitE, (int)value, duration);
                default:
                    // Every other type becomes a stat buff/debuff. The component must be added
                    // before the stat update, because ApplyStatBuffs finds instances through the
                    // index built from this component.
                    instE.AddBattleActiveSkillBuffDebuffInst(targetUnitE.id.Value, effectID, buffType, statTypeEnum, statApplyTypeEnum, duration, value, effPrefab);
                    UpdateStatByActiveSkillBuff(targetUnitE, statTypeEnum);
                    break;
            }
            // The effect lasts its duration (ActiveSkillBuffRemoveSystem removes it when the timer runs out).
            if (!isPermanent) instE.AddTimer(duration);
            return instE;
        }

        /// <summary>Removes one buff/debuff instance and recomputes the stat it changed.</summary>
        public void RemoveSkillBuffInstE(BattleEntity instE)
        {
            // A second call on the same instance returns at once, so the stat is never recomputed
            // twice for one removal.
            if (instE == null || instE.isBattleDestroyed) return;
            // The destroyed flag is set first, so ApplyStatBuffs skips the instance even before
            // its component is removed.
            instE.isBattleDestroyed = true;
            if (instE.hasBattleActiveSkillBuffDebuffInst)
            {
                var inst = instE.battleActiveSkillBuffDebuffInst;
                // The component values are read into inst before removal, because the owner and
                // stat type are still needed after it is gone.
                instE.RemoveBattleActiveSkillBuffDebuffInst();
                // The owner is looked up by id. When it no longer exists,
                // UpdateStatByActiveSkillBuff receives null and does nothing.
                UpdateStatByActiveSkillBuff(_currentBattleContext.GetEntityWithId(inst.OwnerEID), inst.statTypeEnum);
            }
        }

        /// <summary>The active-skill effect instances on a unit (not yet destroyed).</summary>
        List<BattleEntity> GetEffectInstEsOfUnit(BattleEntity unitE)
        {
            // Permanent effects are excluded here, so dispel and recovery never remove them. The
            // list includes damage and heal over time instances, because every instance has the
            // effect-instance flag.
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleActiveSkillEffectInst, BattleMatcher.BattleOwnerUnitEID)).GetEntities()
                .Where(e => !e.isBattleDestroyed && e.battleOwnerUnitEID.Value == unitE.id.Value && !e.isBattleActiveSkillPermanent).ToList();
        }

        /// <summary>Dispel removes the good effects (true) or the bad ones (false); true when anything was removed.</summary>
        public bool DispelUnit(BattleEntity unitE, bool goodEffects)
        {
            // A unit immune to recovery and dispel loses nothing, and the call reports false.
            if (unitE == null || IsBtlUnitImmuneToRcvyDsp(unitE)) return false;
            // The matching instances are copied to a list before removal, because removing them
            // changes their flags while the loop runs.
            var instEs = GetEffectInstEsOfUnit(unitE).Where(e => e.isBattleActiveSkillIsGoodEffect == goodEffects).ToList();
            foreach (var instE in instEs) RemoveSkillBuffInstE(instE);
            // The view event is raised only when at least one effect was removed.
            if (instEs.Count > 0) unitE.ReplaceBattleViewDispelHappened(DispelType.DISPEL_ALL);
            return instEs.Count > 0;
        }

        /// <summary>Recovery removes all bad effects and crowd control; true when anything was removed.</summary>
        public bool RecoveryUnit(BattleEntity unitE)
        {
            if (unitE == null || IsBtlUnitImmuneToRcvyDsp(unitE)) return false;
            // The CC count is read before RemoveAllCCsWithoutBanish runs. Read afterward it would
            // be 0, and a recovery that only cleared CC would report false.
            bool hadCC = GetUnitTotalCCCount(unitE) > 0;
            // DispelUnit repeats the immunity check and raises its own DISPEL_ALL view event when
            // it removes anything, so a recovery that removes effects sets both view components.
            bool removed = DispelUnit(unitE, false);
            RemoveAllCCsWithoutBanish(unitE);
            if (removed || hadCC) unitE.ReplaceBattleViewRecoveryHappened(RecoveryType.RECOVERY_ALL);
            return removed || hadCC;
        }

        /// <summary>Recovery of a single bad effect (the oldest one); true when one was removed.</summary>
        public bool RecoveryUnitFor1Effect(BattleEntity unitE)
        {
            if (unitE == null || IsBtlUnitImmuneToRcvyDsp(unitE)) return false;
            // The oldest bad effect is the one with the lowest creationIndex, since Entitas
            // numbers entities in creation order. Permanent effects are already excluded.
            var instE = GetEffectInstEsOfUnit(unitE).Where(e => !e.isBattleActiveSkillIsGoodEffect).OrderBy(e => e.creationIndex).FirstOrDefault();
            // Without any removable bad effect, nothing happens and no view event is raised.
            if (instE == null) return false;
            RemoveSkillBuffInstE(instE);
            unitE.ReplaceBattleViewRecoveryHappened(RecoveryType.RECOVERY_ONE);
            return true;
        }

        /// <summary>Removes the damage-over-time effects of the kind the resist effect names; true when any was removed.</summary>
        public bool RecoveryUnitDotDmg(BattleEntity unitE, ActiveSkillEffectType resistType)
        {
            // Each removal type maps to its own damage-over-time kind, for example DOT_REMOVE_BURN
            // to DOT_DMG_BURN. Any other value maps to plain DOT_DMG.
            var dotType = resistType == ActiveSkillEffectType.DOT_REMOVE_POISON ? ActiveSkillEffectType.DOT_DMG_POISON
                : resistType == ActiveSkillEffectType.DOT_REMOVE_BURN ? ActiveSkillEffectType.DOT_DMG_BURN
                : resistType == ActiveSkillEffectType.DOT_REMOVE_BLEED ? ActiveSkillEffectType.DOT_DMG_BLEED : ActiveSkillEffectType.DOT_DMG;
            // Only instances of exactly that kind on this unit are matched, so removing burn
            // leaves poison and bleed in place.
            var dotEs = _currentBattleContext.GetEntitiesWithBattleActiveSkillDotDamage(unitE.id.Value)
                .Where(e => !e.isBattleDestroyed && e.battleActiveSkillDotDamage.EffectType == dotType).ToList();
            // The instances are only flagged destroyed and no stat is recomputed, because
            // damage-over-time instances carry no stat buff.
            foreach (var e in dotEs) e.isBattleDestroyed = true;
            return dotEs.Count > 0;
        }

        /// <summary>A hit that does not go through the damage step still counts toward waking a sleeping unit and releasing a puppet.</summary>
        public void RecoveryByHit(BattleEntity unitE)
        {
            ProcessAtkCountLogic(unitE);
        }

        #endregion
    }

    public partial class LogicService
    {
        #region Targeting

        /// <summary>Candidates within the passive effect's range from positionX: a circle around it, or in front of it along faceDir.</summary>
        public List<BattleEntity> GetFilteredTargetUnitsByRange(PassiveEffect gdPsvEff, IEnumerable<BattleEntity> candidates, float positionX, DirX faceDir)
        {
            // A range of 0 or less applies no filter and returns all candidates as a new list.
            float range = gdPsvEff.rangeValue_s;
            if (range <= 0f) return candidates.ToList();
            // The front zone is one-sided and inclusive. From X 10 with range 4, facing Left
            // covers 6..10 and facing Right covers 10..14.
            if (gdPsvEff.RangeType == PsvEffRangeType.FRONT)
            {
                return candidates.Where(e => faceDir == DirX.Left
                    ? e.position.Value.X <= positionX && e.position.Value.X >= positionX - range
                    : e.position.Value.X >= positionX && e.position.Value.X <= positionX + range).ToList();
            }
            // Any other range type is symmetric around the position, so the same numbers cover
            // 6..14.
            return candidates.Where(e => Math.Abs(e.position.Value.X - positionX) <= range).ToList();
        }

        /// <summary>
        /// A unit without the stat ranks as 0, so it comes last in MOST orders and first in LEAST
        /// orders when the others are positive.
        /// </summary>
        static float StatOf(BattleEntity e, Func<BattleEntity, bool> has, Func<BattleEntity, float> get)
        {
            return has(e) ? get(e) : 0f;
        }

        /// <summary>Picks one unit of the candidates by the AI's second target type; the first type only names the battle scope.</summary>
        public BattleEntity GetTargetByAITargetType(UnitAIFirstTargetType firstType, UnitAISecondTargetType secondType, List<BattleEntity> candidates, BattleEntity unitE = null)
        {
            // Null or empty input returns null here, which is why the First calls below cannot
            // throw.
            if (candidates == null || candidates.Count == 0) return null;
            // Without a reference unit every distance is 0, so the distance-based picks return the
            // first candidate in list order.
            Func<BattleEntity, float> dist = e => unitE == null ? 0f : Math.Abs(e.position.Value.X - unitE.position.Value.X);
            switch (secondType)
            {
                // The sorts are stable, so among equal values the earlier candidate in the list
                // wins.
                case UnitAISecondTargetType.MOST_HP: return candidates.OrderByDescending(e => (long)e.battleCurHP.Value).First();
                case UnitAISecondTargetType.LEAST_HP: return candidates.OrderBy(e => (long)e.battleCurHP.Value).First();
                case UnitAISecondTargetType.MOST_MAX_HP: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatHP, x => x.battleFinalStatHP.Value)).First();
                case UnitAISecondTargetType.LEAST_MAX_HP: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatHP, x => x.battleFinalStatHP.Value)).First();
                case UnitAISecondTargetType.MOST_CUR_HP_RATE: return candidates.OrderBy(GetBattleUnitHPRate).First();
                case UnitAISecondTargetType.LEAST_CUR_HP_RATE: return candidates.OrderByDescending(GetBattleUnitHPRate).First();
                case UnitAISecondTargetType.MOST_AD: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatAD, x => x.battleFinalStatAD.Value)).First();
                case UnitAISecondTargetType.LEAST_AD: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatAD, x => x.battleFinalStatAD.Value)).First();
                case UnitAISecondTargetType.MOST_AP: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatAP, x => x.battleFinalStatAP.Value)).First();
                case UnitAISecondTargetType.LEAST_AP: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatAP, x => x.battleFinalStatAP.Value)).First();
                case UnitAISecondTargetType.MOST_AD_OR_AP:
                // AD_OR_AP and PWR both rank by final AD plus final AP. For example, AD 120 with
                // AP 30 gives 150, which beats AD 0 with AP 140.
                case UnitAISecondTargetType.MOST_PWR: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatAD, x => x.battleFinalStatAD.Value) + StatOf(e, x => x.hasBattleFinalStatAP, x => x.battleFinalStatAP.Value)).First();
                case UnitAISecondTargetType.LEAST_PWR: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatAD, x => x.battleFinalStatAD.Value) + StatOf(e, x => x.hasBattleFinalStatAP, x => x.battleFinalStatAP.Value)).First();
                case UnitAISecondTargetType.MOST_AD_DEF: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatADDef, x => x.battleFinalStatADDef.Value)).First();
                case UnitAISecondTargetType.LEAST_AD_DEF: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatADDef, x => x.battleFinalStatADDef.Value)).First();
                case UnitAISecondTargetType.MOST_AP_DEF: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatAPDef, x => x.battleFinalStatAPDef.Value)).First();
                case UnitAISecondTargetType.LEAST_AP_DEF: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatAPDef, x => x.battleFinalStatAPDef.Value)).First();
                case UnitAISecondTargetType.MOST_AD_DOD: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatADDod, x => x.battleFinalStatADDod.Value)).First();
                case UnitAISecondTargetType.LEAST_AD_DOD: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatADDod, x => x.battleFinalStatADDod.Value)).First();
                case UnitAISecondTargetType.MOST_AP_DOD: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleFinalStatAPDod, x => x.battleFinalStatAPDod.Value)).First();
                case UnitAISecondTargetType.LEAST_AP_DOD: return candidates.OrderBy(e => StatOf(e, x => x.hasBattleFinalStatAPDod, x => x.battleFinalStatAPDod.Value)).First();
                // BIGGEST ranks by the unit's body radius, with 0 for units that have none.
                case UnitAISecondTargetType.BIGGEST: return candidates.OrderByDescending(e => StatOf(e, x => x.hasBattleUnitPropertyRadius, x => x.battleUnitPropertyRadius.Value)).First();
                case UnitAISecondTargetType.FARTHEST:
                case UnitAISecondTargetType.MAX_POSITION_RANGE_DISTANCE:
                // These three types all pick the largest X gap from the reference unit.
                case UnitAISecondTargetType.MAX_TARGET_POSITION_RANGE_DISTANCE: return candidates.OrderByDescending(dist).First();
                // The pick comes from RandomService under the battle's name, like the other draws
                // in this class.
                case UnitAISecondTargetType.RANDOM: return Contexts.Meta.RandomService.Element(_currentBattleContext.battleName.Value, candidates);
                case UnitAISecondTargetType.FRONT_UNIT:
                    // The team of the first candidate decides the direction, so the list is
                    // expected to hold one team. For users, the front unit is the largest X.
                    return candidates[0].battleTeam.Value == TeamType.User ? candidates.OrderByDescending(e => e.position.Value.X).First() : candidates.OrderBy(e => e.position.Value.X).First();
                case UnitAISecondTargetType.BACK_UNIT:
                    return candidates[0].battleTeam.Value == TeamType.User ? candidates.OrderBy(e => e.position.Value.X).First() : candidates.OrderByDescending(e => e.position.Value.X).First();
                case UnitAISecondTargetType.LAST_CAST_ABILITY_ENEMY:
                    // Among candidates using a skill, the newest entity (highest creationIndex)
                    // wins. When none is using a skill, the nearest by X is picked.
                    return candidates.Where(e => e.isBattleUnitUsingSkill).OrderByDescending(e => e.creationIndex).FirstOrDefault() ?? candidates.OrderBy(dist).First();
                // Any unlisted type falls back to the nearest candidate by X.
                default: return candidates.OrderBy(dist).First();
            }
        }

        /// <summary>A target for a skill: the search type and its order are named by the skill's strings (UnitAISecondTargetType, "ASC"/"DESC").</summary>
        public BattleEntity GetTargetUnitByAISearchType(IEnumerable<BattleEntity> units, int selfEid, string searchType, string order, string skillID)
        {
            // A negative selfEid keeps every unit. Otherwise the caller's own unit is removed from
            // the candidates.
            var candidates = units.Where(e => e.id.Value != selfEid || selfEid < 0).ToList();
            if (candidates.Count == 0) return null;
            // A search type that does not parse falls back to LEAST_CUR_HP_RATE. Enum.TryParse
            // without the ignoreCase flag is case-sensitive.
            if (!Enum.TryParse(searchType, out UnitAISecondTargetType secondType)) secondType = UnitAISecondTargetType.LEAST_CUR_HP_RATE;
            // The caller's unit becomes the distance reference only when its id is given.
            var selfE = selfEid >= 0 ? _currentBattleContext.GetEntityWithId(selfEid) : null;
            var picked = GetTargetByAITargetType(UnitAIFirstTargetType.BATTLE, secondType, candidates, selfE);
            return picked;
        }

        #endregion

        #region Attack entities

        /// <summary>The attacker's stats as they are when the attack is made.</summary>
        public AttackerInfoComponent BuildAttackerInfo(BattleEntity unitE)
        {
            // A unit without game data gets a null GDUnit, and its AD and AP rates below default
            // to 1.
            var gdUnit = unitE.hasBattleGDUnit ? unitE.battleGDUnit.GDUnit : null;
            // Every value is copied now, so later buffs to the attacker do not change this
            // snapshot. The skill-ID list is the unit's own list object, not a copy. Missing stats
            // read as 0, a missing world eid and incident group read as -1, and a missing facing
            // reads as Right.
            return new AttackerInfoComponent
            {
                Eid = unitE.id.Value,
                WorldEid = unitE.hasBattleUnitWorldEid ? unitE.battleUnitWorldEid.Value : -1,
                GDUnit = gdUnit,
                currentActiveSkillIDs = unitE.hasBattleActiveSkillCurrentID ? unitE.battleActiveSkillCurrentID.IDs : new List<string>(),
                FinalAD = unitE.hasBattleFinalStatAD ? unitE.battleFinalStatAD.Value : 0f,
                FinalAP = unitE.hasBattleFinalStatAP ? unitE.battleFinalStatAP.Value : 0f,
                FinalHP = unitE.hasBattleFinalStatHP ? unitE.battleFinalStatHP.Value : 0L,
                FinalCriRate = unitE.hasBattleFinalStatCriRate ? unitE.battleFinalStatCriRate.Value : 0f,
                FinalCriDmg = unitE.hasBattleFinalStatCriDmg ? unitE.battleFinalStatCriDmg.Value : 0f,
                FinalADHit = unitE.hasBattleFinalStatADHit ? unitE.battleFinalStatADHit.Value : 0f,
                FinalAPHit = unitE.hasBattleFinalStatAPHit ? unitE.battleFinalStatAPHit.Value : 0f,
                FinalADPene = unitE.hasBattleFinalStatADPene ? unitE.battleFinalStatADPene.Value : 0f,
                FinalAPPene = unitE.hasBattleFinalStatAPPene ? unitE.battleFinalStatAPPene.Value : 0f,
                FinalADIgnoreDef = unitE.hasBattleFinalStatADIgnoreDef ? unitE.battleFinalStatADIgnoreDef.Value : 0f,
                FinalAPIgnoreDef = unitE.hasBattleFinalStatAPIgnoreDef ? unitE.battleFinalStatAPIgnoreDef.Value : 0f,
                FinalADAmp = unitE.hasBattleFinalStatADAmp ? unitE.battleFinalStatADAmp.Value : 0f,
                FinalAPAmp = unitE.hasBattleFinalStatAPAmp ? unitE.battleFinalStatAPAmp.Value : 0f,
                ADRate = gdUnit != null ? gdUnit.ad_rate_s : 1f,
                APRate = gdUnit != null ? gdUnit.ap_rate_s : 1f,
                Team = unitE.battleTeam.Value,
                UnitArtInfo = unitE.hasBattleUnitArtInfo ? unitE.battleUnitArtInfo.Value : null,
                LastPosition = unitE.position.Value,
                LastFaceDir = unitE.hasBattleFaceDir ? unitE.battleFaceDir.Value : DirX.Right,
                IncidentGroupIndex = unitE.hasBattleUnitIncidentDefGroupIndex ? (int)unitE.battleUnitIncidentDefGroupIndex.Value : -1,
            };
        }

        /// <summary>An attack entity: the attacker's info, its target, its group, mode and the delay before it lands.</summary>
        BattleEntity CreateAttackEntityBase(AttackerInfoComponent info, BattleEntity targetE, Vector2 targetPos, int attackGroupEid, float delay, AttackMode attackMode)
        {
            // Every attack kind starts from this entity, and the factory methods below add their
            // own kind component on top.
            var e = _currentBattleContext.CreateEntity();
            e.AddBattleAttackerInfo(info.Eid, info.WorldEid, info.GDUnit, info.currentActiveSkillIDs, info.FinalAD, info.FinalAP, info.FinalHP,
                info.FinalCriRate, info.FinalCriDmg, info.FinalADHit, info.FinalAPHit, info.FinalADPene, info.FinalAPPene, info.FinalADIgnoreDef,
                info.FinalAPIgnoreDef, info.FinalADAmp, info.FinalAPAmp, info.ADRate, info.APRate, info.Team, info.UnitArtInfo, info.LastPosition,
                info.LastFaceDir, info.IncidentGroupIndex);
            // With a target unit, its current position replaces targetPos. Without one, the target
            // id is -1 and the given position is used.
            e.AddBattleTargetInfo(targetE != null ? targetE.id.Value : -1, targetE != null ? targetE.position.Value : targetPos);
            // The group link is added only for an eid of 0 or more. IsAttackActivationAvail treats
            // an attack without a group as always available.
            if (attackGroupEid >= 0) e.AddBattleAttackGroupEid(attackGroupEid);
            e.AddBattleAttackMode(attackMode);
            e.AddBattleFaceDir(info.LastFaceDir);
            // The attack starts at the attacker's position from the snapshot. Penetration attacks
            // overwrite this with their own start.
            e.AddPosition(info.LastPosition);
            // The timer starts with Activated false. CancelAttack treats an attack that is not
            // activated and has time left as not yet landed.
            e.AddBattleTimerPreAtkDelay(delay, false);
            return e;
        }

        /// <summary>A group that the attacks of one action share; the suspend flag says when its attacks are dropped.</summary>
        public BattleEntity CreateAttackGroupEntity(int attackerEid, AttackSuspendFlag attackSuspendFlag = AttackSuspendFlag.None)
        {
            var groupE = _currentBattleContext.CreateEntity();
            // The attacker eid stored here is what IsAttackActivationAvail uses to check the
            // attacker against the suspend flags.
            groupE.AddBattleAttackGroup(attackerEid, attackSuspendFlag);
            return groupE;
        }

        /// <summary>The attack resolves through the attack action record with this id.</summary>
        public void AddAttackAction(BattleEntity attackE, string attackActionID)
        {
            // A null attack or an empty id changes nothing. A later call replaces an earlier
            // action id.
            if (attackE == null || string.IsNullOrEmpty(attackActionID)) return;
            // Once an action id is set, ProcessSingleAttackResult resolves hits only through the
            // action's features and skips the plain dodge and damage path.
            attackE.ReplaceBattleAttackActionID(attackActionID);
        }

        public BattleEntity CreateMeleeAttackEntity(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float delay = 0f,
            AttackMode attackMode = AttackMode.Normal, int atkMaxCnt = 1, bool isMainAttack = false)
        {
            // targetE must not be null, because its position is read here.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            e.isBattleMeleeAttack = true;
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        public BattleEntity CreateFollowFireAttackEntity(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float delay = 0f,
            AttackMode attackMode = AttackMode.Normal, int atkMaxCnt = 1, bool invokedByActiveSkill = false, string customEffectId = null)
        {
            // The attacker's snapshot is taken now, then the overload that takes a snapshot builds
            // the attack.
            return CreateFollowFireAttackEntity(BuildAttackerInfo(attackerE), targetE, attackGroupEid, delay, attackMode, atkMaxCnt, invokedByActiveSkill, customEffectId);
        }

        /// <summary>A projectile that follows its target and hits it.</summary>
        public BattleEntity CreateFollowFireAttackEntity(AttackerInfoComponent attackerInfo, BattleEntity targetE, int attackGroupEid, float delay = 0f,
            AttackMode attackMode = AttackMode.Normal, int atkMaxCnt = 1, bool invokedByActiveSkill = false, string customEffectId = null)
        {
            // targetE must not be null. Its position goes both into the target info and into the
            // projectile's starting aim.
            var e = CreateAttackEntityBase(attackerInfo, targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            // The follow-fire component holds a UnityEngine.Vector2, so the System.Numerics
            // position is copied field by field.
            e.AddBattleFollowFireAttack(false, new UnityEngine.Vector2(targetE.position.Value.X, targetE.position.Value.Y));
            // A custom effect id replaces the default projectile visual. When it is empty, no
            // custom component is added.
            if (!string.IsNullOrEmpty(customEffectId)) e.AddBattleAttackCustomFollowFireProjectile(customEffectId);
            return e;
        }

        /// <summary>A splash attack landing at a position; every opponent within the radius is hit.</summary>
        public BattleEntity CreateSplashAttackEntityByPos(BattleEntity attackerE, int attackGroupEid, Vector2 pos, float valueA, float delayTime = 0f,
            AttackMode attackMode = AttackMode.Normal, int atkMaxCnt = 1, float yRadius = 0f, bool isMainAttack = false, bool invokedByActiveSkill = false)
        {
            // A splash at a position has no target unit, so its target id is -1. valueA is stored
            // as the splash radius.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), null, pos, attackGroupEid, delayTime, attackMode);
            e.AddBattleSplashAttack(valueA, yRadius);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>A splash attack centred on a target unit.</summary>
        public BattleEntity CreateSplashAttackEntityByTarget(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float radius, float delay = 0f,
            AttackMode attackMode = AttackMode.Normal, bool isPenetrated = false, int _nOfTargets = 1, float yRadius = 0f, bool isMainAttack = false)
        {
            // targetE must not be null. The splash centres on its current position, and the target
            // id is recorded as well.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            e.AddBattleSplashAttack(radius, yRadius);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>The same splash, called with the candidate-refresh flag and the hit count by name.</summary>
        public BattleEntity CreateSplashAttackEntityByTarget(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float radius, float delay,
            AttackMode attackMode, bool isTargetCandidatesRefreshedOnEachUpdate, int atkMaxCnt)
        {
            // The refresh flag and hit count are passed into the isPenetrated and _nOfTargets
            // slots, with a Y radius of 0 and not main.
            return CreateSplashAttackEntityByTarget(attackerE, targetE, attackGroupEid, radius, delay, attackMode, isTargetCandidatesRefreshedOnEachUpdate, atkMaxCnt, 0f, false);
        }

        /// <summary>An area effect at a position for the units the effect target names (the value is the radius).</summary>
        public BattleEntity CreateArealEffectByPos(BattleEntity attackerE, int attackGroupEid, Vector2 pos, EffectTarget effectTarget, float radius,
            float delay = 0f, AttackMode attackMode = AttackMode.Normal, bool isMainAttack = false)
        {
            // Like the splash by position, there is no target unit. The radius and the effect
            // target, which decides who is affected, go into the areal component.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), null, pos, attackGroupEid, delay, attackMode);
            e.AddBattleArealEffect(effectTarget, radius);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>An attack moving from a position along X that hits each unit it passes once, up to the target count.</summary>
        public BattleEntity CreatePenetrationAttackEntity(BattleEntity attackerE, int attackGroupEid, Vector2 startPos, float atkPosX, float atkMultiHitTime,
            float delay = 0f, AttackMode attackMode = AttackMode.Normal, int penetrationTargetCount = 1, bool isMainAttack = false)
        {
            // The X position and multi-hit time are passed positionally into the speed and
            // distance parameters of the snapshot overload.
            return CreatePenetrationAttackEntity(BuildAttackerInfo(attackerE), attackGroupEid, startPos, atkPosX, atkMultiHitTime, delay, attackMode, penetrationTargetCount, isMainAttack);
        }

        public BattleEntity CreatePenetrationAttackEntity(BattleEntity attackerE, int attackGroupEid, Vector2 startPos, Vector2 dirVec, float distance,
            float delay = 0f, AttackMode attackMode = AttackMode.Normal, int penetrationTargetCount = 1, bool isMainAttack = false)
        {
            // The direction's X times the distance becomes the signed speed. For example,
            // direction (-1,0) over 8 gives speed -8 and distance 8.
            return CreatePenetrationAttackEntity(BuildAttackerInfo(attackerE), attackGroupEid, startPos, dirVec.X * distance, distance, delay, attackMode, penetrationTargetCount, isMainAttack);
        }

        public BattleEntity CreatePenetrationAttackEntity(AttackerInfoComponent attackerInfo, int attackGroupEid, Vector2 startPos, float speed, float distance,
            float delay = 0f, AttackMode attackMode = AttackMode.Normal, int penetrationTargetCount = 1, bool isMainAttack = false)
        {
            var e = CreateAttackEntityBase(attackerInfo, null, startPos, attackGroupEid, delay, attackMode);
            // The start position replaces the attacker's position set by the base builder.
            e.ReplacePosition(startPos);
            // The empty set collects the ids of units already hit, so each unit is hit at most
            // once by this attack.
            e.AddBattlePenetrationAttack(new HashSet<int>());
            // The distance is stored as an absolute value while the speed keeps its sign, so the
            // sign of the speed alone gives the travel direction.
            e.AddBattlePeneAttackDistance(startPos.X, Math.Abs(distance), speed);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>A heal projectile flying in a curve to an ally.</summary>
        public BattleEntity CreateCurveHealEntity(AttackerInfoComponent attackerInfo, BattleEntity targetE, int attackGroupEid, float delay,
            AttackMode attackMode, float flyingTime, string prefabPath = null)
        {
            // targetE must not be null. The heal flag marks the entity as a heal rather than
            // damage.
            var e = CreateAttackEntityBase(attackerInfo, targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            e.isBattleHeal = true;
            // The flying time goes into the curve component as given, unlike curve attacks, whose
            // time comes from the distance.
            e.AddBattleCurveFireHeal(flyingTime);
            if (!string.IsNullOrEmpty(prefabPath)) e.AddBattleAttackCustomFollowFireProjectile(prefabPath);
            return e;
        }

        /// <summary>The same from a healer unit; an invisible heal flies without a projectile to show.</summary>
        public BattleEntity CreateCurveHealEntity(BattleEntity healerE, BattleEntity targetE, int attackGroupEid, float delay,
            AttackMode attackMode = AttackMode.Skill, float flyingTime = 0.5f, string prefabPath = null, bool isVisible = true)
        {
            // An invisible heal passes no prefab, so no custom projectile component is added.
            return CreateCurveHealEntity(BuildAttackerInfo(healerE), targetE, attackGroupEid, delay, attackMode, flyingTime, isVisible ? prefabPath : null);
        }

        /// <summary>A missile thrown in a curve at a target, drawn with the given projectile.</summary>
        public BattleEntity CreateCurveFireAttackEntityWithCustomProjectile(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float delay,
            AttackMode attackMode, string projectileID, int atkMaxCnt = 1, bool isMainAttack = false)
        {
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            // Flight time is a tenth of the X gap with a floor of 0.1. A gap of 25 gives 2.5, and
            // a gap of 0.5 gives 0.1, so a point-blank throw still has a duration.
            e.AddBattleCurveFireAttack(Math.Max(0.1f, Math.Abs(targetE.position.Value.X - attackerE.position.Value.X) / 10f));
            if (!string.IsNullOrEmpty(projectileID)) e.AddBattleAttackCustomFollowFireProjectile(projectileID);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>A missile thrown in a curve at a position.</summary>
        public BattleEntity CreateCurveFireAttackEntityWithCustomPositionAndProjectile(BattleEntity attackerE, Vector2 targetPos, int attackGroupEid, float delay,
            AttackMode attackMode, string projectileID, int atkMaxCnt = 1, bool isMainAttack = false)
        {
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), null, targetPos, attackGroupEid, delay, attackMode);
            // Same flight-time rule, measured to the given position instead of a unit.
            e.AddBattleCurveFireAttack(Math.Max(0.1f, Math.Abs(targetPos.X - attackerE.position.Value.X) / 10f));
            if (!string.IsNullOrEmpty(projectileID)) e.AddBattleAttackCustomFollowFireProjectile(projectileID);
            e.isBattleMainAttack = isMainAttack;
            return e;
        }

        /// <summary>HELENA's chained attack: a hit on the target after the delay that carries its order in the chain
        /// (the HELENA result systems resolve it and make the next one); none past the chain's length.</summary>
        public BattleEntity CreateAttackEntity_HELENA(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float delay, AttackMode attackMode, int maxOrder, int order)
        {
            // Orders run from 0 to maxOrder - 1. With maxOrder 3, orders 0, 1 and 2 create attacks
            // and order 3 returns null.
            if (order >= maxOrder) return null;
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), targetE, targetE.position.Value, attackGroupEid, delay, attackMode);
            // The order is stored on the attack so the next link in the chain can be made from it.
            e.AddBattleHelenaAttack(order);
            return e;
        }

        /// <summary>CARMELITA's heal: a heal missile whose ally target is chosen when it fires (HealMissileActivationSystem), aimed first at the most hurt of the targetCount candidates.</summary>
        public BattleEntity CreateHealEntity_CARMELITA(BattleEntity healerE, int attackGroupEid, float delay, AttackMode attackMode, int targetCount)
        {
            // Targetable allies are ranked by lowest HP rate first. With no ally the result is
            // null, and the healer's own position is used below.
            var targetE = GetTargetableUnitsOfTeam(healerE.battleTeam.Value).OrderBy(GetBattleUnitHPRate).Take(Math.Max(1, targetCount)).FirstOrDefault();
            var e = CreateAttackEntityBase(BuildAttackerInfo(healerE), targetE, targetE != null ? targetE.position.Value : healerE.position.Value, attackGroupEid, delay, attackMode);
            // HealMissileActivationSystem picks the target when the missile fires.
            e.RemoveBattleTargetInfo();
            e.isBattleHeal = true;
            e.isBattleCarmelitaHeal = true;
            return e;
        }

        /// <summary>HILL's stun splash around a position.</summary>
        public BattleEntity CreateHILLStunSplashAttack(BattleEntity attackerE, int attackGroupEid, Vector2 pos, float radius, float stunTime, AttackMode attackMode, float delay)
        {
            // The stun splash has no target unit and is centred on the given position.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), null, pos, attackGroupEid, delay, attackMode);
            e.AddBattleHILLStunSplashAttack(radius);
            // The stun is given a 100 percent chance, so only immunity can stop it.
            e.AddBattleAttackStun(100f, stunTime);
            return e;
        }

        /// <summary>D9's return marker: where the digging unit comes back to.</summary>
        public BattleEntity CreateD9ReturnPositionEntity(BattleEntity d9UnitE, BattleEntity ownerUnitE, string effectID)
        {
            var e = _currentBattleContext.CreateEntity();
            e.AddBattleUnitD9ReturnPosition(d9UnitE.id.Value, ownerUnitE.id.Value);
            // The marker is placed at the owner's position at the moment it is created.
            e.AddPosition(ownerUnitE.position.Value);
            if (!string.IsNullOrEmpty(effectID)) e.AddBattleAttackCustomFollowFireProjectile(effectID);
            return e;
        }

        /// <summary>BEATRICE's anchor: thrown at the target, stays, and comes back to her.</summary>
        public BattleEntity CreateBEATRICEAnchorAttack(BattleEntity attackerE, BattleEntity targetE, int attackGroupEid, float delay, float stayDelay, float extraLength)
        {
            // targetE must not be null, and this attack always uses Skill mode.
            var e = CreateAttackEntityBase(BuildAttackerInfo(attackerE), targetE, targetE.position.Value, attackGroupEid, delay, AttackMode.Skill);
            // BEATRICEAnchorActivationSystem sets the facing when the anchor is thrown.
            e.RemoveBattleFaceDir();
            // The anchor always starts in the PREPARE state.
            e.AddBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.PREPARE);
            // The target's and BEATRICE's positions are copied into Unity vectors for the throw
            // and the return path, with the stay delay and extra length.
            e.AddBattleBEATRICEAnchorAttack(new UnityEngine.Vector2(targetE.position.Value.X, targetE.position.Value.Y),
                new UnityEngine.Vector2(attackerE.position.Value.X, attackerE.position.Value.Y), stayDelay, extraLength);
            return e;
        }

        /// <summary>The attack also applies an active-effect set (with overrides of duration and value).</summary>
        public void AppendActiveEffects(BattleEntity attackE, BattleEntity ownerE, string effectSetID, List<Battle.ActiveSkill.ActiveEffectOverride> overrides = null)
        {
            // Effects are read from game data by set id. A missing set adds nothing, and the
            // attack is not flagged.
            var effects = Contexts.Meta.GD.GetList<UnitActiveSkillEffect>(effectSetID);
            if (effects == null) return;
            // The attack's own snapshot is preferred. Only an attack without one takes a fresh
            // snapshot of the owner now.
            var info = attackE.hasBattleAttackerInfo ? attackE.battleAttackerInfo : BuildAttackerInfo(ownerE);
            // An existing link list is appended to, so several effect sets on one attack add up
            // instead of replacing each other.
            var dataEids = attackE.hasBattleAttackBuffDataLink ? attackE.battleAttackBuffDataLink.DataEids : new List<int>();
            // Overrides match the effects by position in the set. Effects past the end of the
            // override list keep their game-data values.
            int i = 0;
            foreach (var gdEffect in effects)
            {
                GetActiveSkillData(gdEffect, out var buffName, out var buffType, out var target, out var statTypeEnum, out var statApplyTypeEnum,
                    out var duration, out var value, out var durationIncPerLv, out var valueIncPerLv, out var effPrefab, out var psvEffId,
                    out var isGoodEffect, out var isPermanent);
                if (overrides != null && i < overrides.Count)
                {
                    duration = overrides[i].NewDuration;
                    // The value is scaled by percent while the duration is replaced outright. For
                    // example, value 200 at NewValuePct 150 becomes 300.
                    value = value * overrides[i].NewValuePct / 100f;
                }
                i++;
                // One data entity per effect stores the effect and the attacker's stats, so the
                // buff can be created later from what the attacker had when the attack was made.
                var dataE = _currentBattleContext.CreateEntity();
                dataE.AddBattleAttackBuffData(buffName, buffType, target, statTypeEnum, statApplyTypeEnum, duration, value, effPrefab, psvEffId,
                    info.FinalAD, info.FinalAP, info.FinalHP, info.FinalADIgnoreDef, info.FinalAPIgnoreDef, info.FinalADPene, info.FinalAPPene,
                    info.FinalADAmp, info.FinalAPAmp, info.ADRate, info.APRate, isGoodEffect, isPermanent);
                // Only the data entity's id is linked to the attack, so the data is found again by
                // id.
                dataEids.Add(dataE.id.Value);
            }
            attackE.ReplaceBattleAttackBuffDataLink(dataEids);
            // The flag marks the attack as carrying buff data to apply when it lands.
            attackE.isBattleAttackTriggerActiveSkillBuff = true;
        }

        /// <summary>Applies each effect of an active-effect set to the target as the attacker's buff/debuff.</summary>
        public void ActivateActiveSkillBuffs(string effectSetID, AttackerInfoComponent attackerInfo, BattleEntity targetE,
            List<Battle.ActiveSkill.ActiveEffectOverride> overrides, int auraEid = -1, float addon = 0f)
        {
            // A missing set id or a null target applies nothing.
            if (string.IsNullOrEmpty(effectSetID) || targetE == null) return;
            var effects = Contexts.Meta.GD.GetList<UnitActiveSkillEffect>(effectSetID);
            if (effects == null) return;
            int i = 0;
            foreach (var gdEffect in effects)
            {
                GetActiveSkillData(gdEffect, out var buffName, out var buffType, out var target, out var statTypeEnum, out var statApplyTypeEnum,
                    out var duration, out var value, out var durationIncPerLv, out var valueIncPerLv, out var effPrefab, out var psvEffId,
                    out var isGoodEffect, out var isPermanent);
                if (overrides != null && i < overrides.Count)
                {
                    duration = overrides[i].NewDuration;
                    // The same positional override rule as AppendActiveEffects applies: the
                    // duration is replaced and the value scaled by percent.
                    value = value * overrides[i].NewValuePct / 100f;
                }
                i++;
                // The addon is added after any override scaling: 200 at 150 percent plus an addon
                // of 20 gives 320. A snapshot without game data passes a null attacker ID.
                CreateBuffInst(buffName, buffType, statTypeEnum, statApplyTypeEnum, duration, value + addon, effPrefab, psvEffId,
                    attackerInfo.FinalAD, attackerInfo.FinalAP, attackerInfo.FinalHP, attackerInfo.FinalADIgnoreDef, attackerInfo.FinalAPIgnoreDef,
                    attackerInfo.FinalADPene, attackerInfo.FinalAPPene, attackerInfo.FinalADAmp, attackerInfo.FinalAPAmp, attackerInfo.ADRate, attackerInfo.APRate,
                    isGoodEffect, isPermanent, attackerInfo.GDUnit != null ? (string)attackerInfo.GDUnit.id_s : null, attackerInfo.Team, targetE, auraEid);
            }
        }

        public void ActivateActiveSkillBuffs(string effectSetID, BattleEntity casterE, BattleEntity targetE,
            List<Battle.ActiveSkill.ActiveEffectOverride> overrides = null, int auraEid = -1, float addon = 0f)
        {
            // The caster's snapshot is taken at this call and then used for every effect in the
            // set.
            ActivateActiveSkillBuffs(effectSetID, BuildAttackerInfo(casterE), targetE, overrides, auraEid, addon);
        }

        /// <summary>An attack lands only while its group has not been suspended by what its flags name.</summary>
        public bool IsAttackActivationAvail(BattleEntity attackE)
        {
            // A destroyed attack never lands.
            if (attackE.isBattleDestroyed) return false;
            // An attack without a group has nothing to suspend it.
            if (!attackE.hasBattleAttackGroupEid) return true;
            var groupE = _currentBattleContext.GetEntityWithId(attackE.battleAttackGroupEid.Value);
            // A group that no longer exists, or has lost its component, does not suspend the
            // attack.
            if (groupE == null || !groupE.hasBattleAttackGroup) return true;
            var flag = groupE.battleAttackGroup.AttackSuspendFlag;
            var attackerE = _currentBattleContext.GetEntityWithId(groupE.battleAttackGroup.AttackerEid);
            // The flags are bit tests and can be combined. With AttackerNotInCombat set, a missing
            // attacker counts as not in combat and the attack is dropped.
            if ((flag & AttackSuspendFlag.AttackerNotInCombat) != 0 && (attackerE == null || !IsBtlUnitInCombat(attackerE))) return false;
            // With AttackerDisabled set, a missing attacker does not drop the attack. Only an
            // existing attacker that is disabled does.
            if ((flag & AttackSuspendFlag.AttackerDisabled) != 0 && attackerE != null && IsBtlUnitDisabled(attackerE)) return false;
            // The target check runs only when the attack has target info. A target that no longer
            // exists counts as not in combat.
            if ((flag & AttackSuspendFlag.TargetNotInCombat) != 0 && attackE.hasBattleTargetInfo)
            {
                var targetE = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
                if (targetE == null || !IsBtlUnitInCombat(targetE)) return false;
            }
            return true;
        }

        /// <summary>Switches on the logic entities that the attack carries.</summary>
        public void ActivateAttackLogicExtension(BattleEntity attackE)
        {
            if (!attackE.hasBattleAttackLogicExtension) return;
            // Each linked logic entity that still exists and has a pre-attack timer is set to 0
            // and activated at once. Missing entities are skipped.
            foreach (var eid in attackE.battleAttackLogicExtension.LogicEids)
            {
                var logicE = _currentBattleContext.GetEntityWithId(eid);
                if (logicE != null && logicE.hasBattleTimerPreAtkDelay) logicE.ReplaceBattleTimerPreAtkDelay(0f, true);
            }
        }

        /// <summary>The attack's target if it is still in combat, else null.</summary>
        public BattleEntity GetAttackTargetEntityForAttackResult(BattleEntity attackE)
        {
            // An attack without target info, such as a splash at a position or a CARMELITA heal
            // before it fires, has no target to return.
            if (!attackE.hasBattleTargetInfo) return null;
            var targetE = _currentBattleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);
            return targetE != null && IsBtlUnitInCombat(targetE) ? targetE : null;
        }

        /// <summary>One hit on one target: the attack action's features when it has one, else dodge, damage and area effects.</summary>
        public void ProcessSingleAttackResult(BattleEntity attackE, BattleEntity targetE)
        {
            // The target is checked again, because it may have left combat after the attack was
            // made.
            if (targetE == null || !IsBtlUnitInCombat(targetE)) return;
            // With an action id, the action's features are the whole result. Dodge, damage, area
            // effects and the KATE and CARAWAY steps below are skipped.
            if (attackE.hasBattleAttackActionID)
            {
                ProcessAttackActionFeaturesToTarget(attackE, targetE, true);
                return;
            }
            // The dodge roll comes first. A dodged hit deals no damage and triggers no area
            // effects.
            if (!ProcessHitDodge(targetE, attackE)) return;
            ProcessDamageByAttackEntity(attackE, targetE);
            ProcessAllArealEffects(attackE, targetE);
            // KATE's and CARAWAY's main normal attacks (mode All) stack KATE's count and roll CARAWAY's extra shots.
            ProcessKateNormalAttack(attackE);
            ProcessCarawayNormalAttack(attackE);
        }

        /// <summary>A splash: every opponent within the radii of the position takes a single hit.</summary>
        public void ProcessSplashAttackResult(BattleEntity attackE, float radius, float yRadius, Vector2 targetPos)
        {
            // The team comes from the attacker snapshot, so this call needs an attack with
            // attacker info.
            var team = attackE.battleAttackerInfo.Team;
            // The candidates are copied to a list before any hit, since hits can change units
            // while the loop runs.
            foreach (var unitE in _units.GetEntities().Where(e => e.battleTeam.Value != team && IsBtlUnitTargetableByOppTeam(e)).ToList())
            {
                float dx = unitE.position.Value.X - targetPos.X, dy = unitE.position.Value.Y - targetPos.Y;
                // The X test is widened by the unit's own body radius. With a radius of 3 and a
                // body of 1, a gap of 3.8 is hit and 4.2 is missed.
                if (Math.Abs(dx) > radius + (unitE.hasBattleUnitPropertyRadius ? (float)unitE.battleUnitPropertyRadius.Value : 0f)) continue;
                // A Y radius of 0 or less turns the Y test off, so only X decides.
                if (yRadius > 0f && Math.Abs(dy) > yRadius) continue;
                // Each unit goes through the single-hit path, so each one rolls its own dodge.
                ProcessSingleAttackResult(attackE, unitE);
            }
        }

        public void DestoryAttackEntity(BattleEntity attackE)
        {
            // The attack is only flagged, and the entity stays in the context until the destroyed
            // flag is acted on.
            attackE.isBattleDestroyed = true;
        }

        /// <summary>Drops the attacks that the unit has made and not yet landed.</summary>
        public void CancelAttack(BattleEntity attackerE)
        {
            // The unit's attacks are found through the index keyed by the attacker's eid, and
            // copied to a list before being flagged.
            foreach (var attackE in _currentBattleContext.GetEntitiesWithBattleAttackerInfo(attackerE.id.Value).ToList())
            {
                // Only attacks still waiting (not activated, with time left) are dropped. An
                // attack already activated, or whose timer has reached 0, still lands.
                if (attackE.hasBattleTimerPreAtkDelay && !attackE.battleTimerPreAtkDelay.Activated && attackE.battleTimerPreAtkDelay.Value > 0f)
                    attackE.isBattleDestroyed = true;
            }
        }

        /// <summary>Stops the unit's current attack and skill sequence.</summary>
        public void ResetActions(BattleEntity unitE)
        {
            // Pending attacks are cancelled first, then the sequence and both delay timers are
            // removed and the action flags cleared, so no leftover timer restarts an action.
            CancelAttack(unitE);
            if (unitE.hasBattleUnitAttackSequence) unitE.RemoveBattleUnitAttackSequence();
            if (unitE.hasBattleTimerUnitAtkDelay) unitE.RemoveBattleTimerUnitAtkDelay();
            if (unitE.hasBattleTimerUnitSkillDelay) unitE.RemoveBattleTimerUnitSkillDelay();
            unitE.isBattleUnitUsingSkill = false;
            unitE.isBattleUnitUsingNormalAttack = false;
        }

        #endregion
    }

    public partial class LogicService
    {
        #region CC, push and skills

        /// <summary>Rolls the chance (percent) and, unless the unit is immune, leaves a CC proxy that CCSystem applies.</summary>
        public bool GenerateCCProxy(CCType ccType, float chancePct, float duration, BattleEntity targetE, int casterEid = -1,
            Tuple<float, float, float, float> casterStats = null)
        {
            // A null target, a unit out of combat or a duration of 0 or less fails without a draw.
            if (targetE == null || !IsBtlUnitInCombat(targetE) || duration <= 0f) return false;
            // A chance of 100 or more skips the draw. With 40 the CC passes only when the draw in
            // 0..100 is below 40, and at 0 or less it always fails.
            if (chancePct < 100f && Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, 0f, 100f) >= chancePct) return false;
            // Immunity is checked after the chance roll passes. The blocked CC type is sent as an
            // event on the target, and the call reports false.
            if (IsBtlUnitImmuneToAllCC(targetE) || IsBtlUnitImmuneToCC(targetE, ccType))
            {
                targetE.ReplaceBattleEventUnitImmuneCC(ccType);
                return false;
            }
            var proxyE = _currentBattleContext.CreateEntity();
            proxyE.AddBattleProxyCC(targetE.id.Value, ccType, duration);
            // The caster eid is attached only when it is 0 or more.
            if (casterEid >= 0) proxyE.AddBattleProxyCCCastUnitEid(casterEid);
            // Only a curse carries the caster's AD, AP and their rates, and only when stats were
            // given.
            if (casterStats != null && ccType == CCType.CURSE)
                proxyE.AddBattleProxyCurseCastUnitData(casterStats.Item1, casterStats.Item2, casterStats.Item3, casterStats.Item4);
            return true;
        }

        /// <summary>Each CC that the attack carries is rolled on the target.</summary>
        public void ProcessCCByAttackEntity(BattleEntity attackE, BattleEntity targetE)
        {
            // Without an attacker snapshot the caster eid is -1, so no caster is attached to the
            // proxies.
            int casterEid = attackE.hasBattleAttackerInfo ? attackE.battleAttackerInfo.Eid : -1;
            // The tuple holds AD, AP, AD rate and AP rate, in that order, which is the order
            // GenerateCCProxy passes on for a curse.
            Tuple<float, float, float, float> stats = attackE.hasBattleAttackerInfo
                ? new Tuple<float, float, float, float>(attackE.battleAttackerInfo.FinalAD, attackE.battleAttackerInfo.FinalAP, attackE.battleAttackerInfo.ADRate, attackE.battleAttackerInfo.APRate)
                : null;
            // Only stun is weakened by the target's stun-decrease passives, floored at 0. A 60
            // percent stun against a decrease of 25 rolls at 35.
            if (attackE.hasBattleAttackStun) GenerateCCProxy(CCType.STUN, Math.Max(0f, attackE.battleAttackStun.Pct - GetStunDecreasePct(targetE.id.Value)), attackE.battleAttackStun.Duration, targetE, casterEid, stats);
            // Every other CC rolls its own chance independently, so one attack can apply several
            // CCs at once.
            if (attackE.hasBattleAttackAirborne) GenerateCCProxy(CCType.AIRBORNE, attackE.battleAttackAirborne.Pct, attackE.battleAttackAirborne.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackBanish) GenerateCCProxy(CCType.BANISH, attackE.battleAttackBanish.Pct, attackE.battleAttackBanish.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackCharm) GenerateCCProxy(CCType.CHARM, attackE.battleAttackCharm.Pct, attackE.battleAttackCharm.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackCurse) GenerateCCProxy(CCType.CURSE, attackE.battleAttackCurse.Pct, attackE.battleAttackCurse.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackDisarm) GenerateCCProxy(CCType.DISARM, attackE.battleAttackDisarm.Pct, attackE.battleAttackDisarm.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackEnlarge) GenerateCCProxy(CCType.ENLARGE, attackE.battleAttackEnlarge.Pct, attackE.battleAttackEnlarge.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackFear) GenerateCCProxy(CCType.FEAR, attackE.battleAttackFear.Pct, attackE.battleAttackFear.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackPuppet) GenerateCCProxy(CCType.PUPPET, attackE.battleAttackPuppet.Pct, attackE.battleAttackPuppet.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackShackle) GenerateCCProxy(CCType.SHACKLE, attackE.battleAttackShackle.Pct, attackE.battleAttackShackle.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackShrink) GenerateCCProxy(CCType.SHRINK, attackE.battleAttackShrink.Pct, attackE.battleAttackShrink.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackSilence) GenerateCCProxy(CCType.SILENCE, attackE.battleAttackSilence.Pct, attackE.battleAttackSilence.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackSleep) GenerateCCProxy(CCType.SLEEP, attackE.battleAttackSleep.Pct, attackE.battleAttackSleep.Duration, targetE, casterEid, stats);
            if (attackE.hasBattleAttackTaunt) GenerateCCProxy(CCType.TAUNT, attackE.battleAttackTaunt.Pct, attackE.battleAttackTaunt.Duration, targetE, casterEid, stats);
            // HILL's stun always rolls at 100, and the caster is HILL's eid taken from the
            // component, not from the snapshot.
            if (attackE.hasBattleAttackHILLStun) GenerateCCProxy(CCType.HILL_STUN, 100f, attackE.battleAttackHILLStun.Duration, targetE, attackE.battleAttackHILLStun.HILLEid, stats);
        }

        /// <summary>Pushes the target away from the attacker by the distance over the time.</summary>
        public void ProcessNormalPush(BattleEntity attackE, BattleEntity targetE, float time, float distance)
        {
            // No push is applied to a banished or super-armored unit. A time of 0 or less is
            // refused, since it divides below.
            if (targetE == null || time <= 0f || IsBtlUnitCCBanished(targetE) || targetE.hasBattleUnitStatusSuperArmor) return;
            // The push starts from where the attacker stood when the attack was made, when a
            // snapshot exists. Otherwise the attack's own position is used.
            var fromX = attackE.hasBattleAttackerInfo ? attackE.battleAttackerInfo.LastPosition.X : attackE.position.Value.X;
            // A target at or to the right of that point is pushed toward +X, and one to the left
            // toward -X.
            float dir = targetE.position.Value.X >= fromX ? 1f : -1f;
            var proxyE = _currentBattleContext.CreateEntity();
            // The proxy holds a velocity: a distance of 3 over 0.5 gives 6 units per second for
            // 0.5 seconds.
            proxyE.AddBattleProxyPush(targetE.id.Value, time, dir * distance / time);
        }

        /// <summary>The unit dashes to a position within the duration.</summary>
        public void ProcessUnitDash(BattleEntity unitE, Vector2 targetPos, float duration)
        {
            // A duration of 0 or less moves the unit at once. Only X changes, so the unit keeps
            // its Y.
            if (duration <= 0f) { unitE.ReplacePosition(new Vector2(targetPos.X, unitE.position.Value.Y)); return; }
            var proxyE = _currentBattleContext.CreateEntity();
            // The velocity covers the X gap in the given time: a gap of -4 over 0.5 gives -8.
            proxyE.AddBattleProxyPush(unitE.id.Value, duration, (targetPos.X - unitE.position.Value.X) / duration);
        }

        /// <summary>The unit's active skill is ready: it has one, its cooltime has run out, and nothing forbids skills.</summary>
        public bool IsActiveSkillTriggered(BattleEntity unitE)
        {
            // A unit needs at least one current skill, a cooltime of 0 or less, no test skill
            // freeze and nothing that forbids skills.
            return unitE.hasBattleActiveSkillCurrentID && unitE.battleActiveSkillCurrentID.IDs.Count > 0
                && unitE.hasBattleActiveSkillCooltime && unitE.battleActiveSkillCooltime.Value <= 0f
                && !unitE.isBattleTestUnitFreezeSkillAttack
                && !IsBtlUnitSkillAttackForbidden(unitE);
        }

        /// <summary>A skill with a cooltime is ready (whatever forbids it now).</summary>
        public bool IsCooltimeTypeSkillTriggered(BattleEntity unitE)
        {
            // The test freeze and skill-forbidding CC are not checked here, unlike
            // IsActiveSkillTriggered.
            return unitE.hasBattleActiveSkillCurrentID && unitE.battleActiveSkillCurrentID.IDs.Count > 0
                && unitE.hasBattleActiveSkillCooltime && unitE.battleActiveSkillCooltime.Value <= 0f;
        }

        /// <summary>The skill entity that the skill systems pick up; the cooltime starts again.</summary>
        public BattleEntity CreateActiveSkillTriggeredEntity(BattleEntity unitE, BattleEntity targetE, int skillIndex)
        {
            // The unit is expected to have current skill IDs. An empty list would make the index
            // below -1.
            var ids = unitE.battleActiveSkillCurrentID.IDs;
            // The skill index is clamped into the list: index 5 with two skills picks the second,
            // and -1 picks the first.
            var skillID = ids[Math.Min(Math.Max(0, skillIndex), ids.Count - 1)];
            var skillE = _currentBattleContext.CreateEntity();
            skillE.AddBattleActiveSkillTriggered(unitE.id.Value, skillID);
            if (targetE != null) skillE.AddBattleTargetInfo(targetE.id.Value, targetE.position.Value);
            var delays = unitE.hasBattleUnitPropertyPreSkillDelay ? unitE.battleUnitPropertyPreSkillDelay.DelayList : null;
            // The pre-skill delay list is clamped the same way. A unit without delays starts the
            // skill with 0 delay.
            skillE.AddBattleTimerPreSkillDelay(delays != null && delays.Count > 0 ? (float)delays[Math.Min(Math.Max(0, skillIndex), delays.Count - 1)] : 0f);
            // The cooltime restarts from the unit's final cooltime now, or from 0 when it has
            // none, so it can trigger again next check.
            unitE.ReplaceBattleActiveSkillCooltime(unitE.hasBattleFinalStatCooltime ? unitE.battleFinalStatCooltime.Value : 0f);
            unitE.isBattleUnitUsingSkill = true;
            return skillE;
        }

        #endregion

        #region Units: spawn, move, remove

        /// <summary>The party this battle plays with, for a team: the user's party for the left team, the enemy party for the right.</summary>
        WorldEntity GetPartyOfTeam(TeamType team)
        {
            // The party ID is the name of the battle manager's party type.
            string partyID = _currentBattleManagerContext.btlMgrPartyType.Value.ToString();
            return team == TeamType.User ? Contexts.WorldInstService.GetUserParty(partyID) : Contexts.WorldInstService.GetEnemyParty(partyID);
        }

        /// <summary>The spawn list of a playable team: its in-field units (else its party's units), each at the spawner's spawn position
        /// with the HP it remains with.</summary>
        public void GenerateSpawnListForPlayableUnit(BattleEntity spawnerE)
        {
            var team = spawnerE.battleTeam.Value;
            List<int> worldEids = null;
            var inFieldE = GetInFieldUnitsEntity(team);
            // The in-field list is used only when it holds at least one entry of 0 or more.
            // Negative entries are skipped.
            if (inFieldE != null && inFieldE.battleDeckInFieldUnits.WorldEids.Any(eid => eid >= 0))
                worldEids = inFieldE.battleDeckInFieldUnits.WorldEids.Where(eid => eid >= 0).ToList();
            else
            {
                var partyE = GetPartyOfTeam(team);
                // Without in-field units the party's unit eids are used. A missing party gives an
                // empty spawn list.
                worldEids = partyE != null ? partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0).ToList() : new List<int>();
            }
            // Every entry spawns at GetGenPos for this battle and spawner. TakeRemainHP consumes
            // the stored HP, so a second build for the same unit gets -1.
            var list = worldEids.Select(eid => new UnitSpawnData(eid, false, GetGenPos(_currentBattleContext.battleName.Value, spawnerE), TakeRemainHP(eid))).ToList();
            // The spawn list is replaced as a whole, so entries from an earlier build are dropped.
            spawnerE.ReplaceBattleUnitSpawnList(list);
        }

        /// <summary>The HP a deck unit remains with from the battle's previous part (a survivor's, which the Ready system's
        /// PrepareWave sets from the stash), taken once; -1 (its own HP) when it has none.</summary>
        long TakeRemainHP(int eid)
        {
            var deckE = _currentBattleContext.GetEntityWithBattleDeckUnit(eid);
            // A deck entry without remaining HP gives -1, which SpawnUnit reads as "keep the
            // unit's own HP".
            if (deckE == null || !deckE.hasBattleDeckUnitRemainHP) return -1;
            long hp = deckE.battleDeckUnitRemainHP.Value;
            // The remaining HP is removed as it is read, so it applies to one spawn only.
            deckE.RemoveBattleDeckUnitRemainHP();
            return hp;
        }

        /// <summary>Creates the battle unit of one spawn entry on the spawner's team.</summary>
        public BattleEntity SpawnUnit(UnitSpawnData data, BattleEntity spawnerE)
        {
            var worldE = Contexts.World.GetEntityWithId(data.WorldEid);
            // A world eid that no longer exists, or has no game-data unit, spawns nothing.
            if (worldE == null || !worldE.hasWorldGDUnit) return null;
            string unitID = worldE.worldGDUnit.GDUnit.id_s;
            // The spawner's team decides whether a user unit or an enemy unit is created. Only
            // enemy units take the boss flag.
            var unitE = spawnerE.battleTeam.Value == TeamType.User
                ? Contexts.Meta.EntityService.CreateUserUnit(_currentBattleContext, unitID, data.GenPos, worldE)
                : Contexts.Meta.EntityService.CreateEnemyUnit(_currentBattleContext, unitID, data.GenPos, data.IsBoss, worldE);
            if (unitE == null) return null;
            // Only a CustomHP of 0 or more overrides current HP, so the -1 from TakeRemainHP
            // leaves it as created.
            if (data.CustomHP >= 0) unitE.ReplaceBattleCurHP(data.CustomHP);
            // A boss spawn records its eid on the battle manager context.
            if (data.IsBoss) _currentBattleManagerContext.ReplaceBtlMgrStageBossAppeared(unitE.id.Value);
            return unitE;
        }

        /// <summary>Removes a unit from the battle with what belongs to it (its statuses and effect instances).</summary>
        public void DestroyBattleUnit(BattleEntity unitE)
        {
            // Sub-statuses are removed first. Then every buff, damage-over-time and passive
            // instance owned by the unit is flagged destroyed, and only then the unit itself.
            RemoveBtlUnitAllSubStatus(unitE);
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(unitE.id.Value).ToList()) instE.isBattleDestroyed = true;
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleActiveSkillDotDamage(unitE.id.Value).ToList()) instE.isBattleDestroyed = true;
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(unitE.id.Value).ToList()) instE.isBattleDestroyed = true;
            unitE.isBattleDestroyed = true;
        }

        /// <summary>Walks toward the move target (or the opposite side) at the final move speed; stops in attack range or when moving is forbidden.</summary>
        public void ProcessMoveLogicByMoveType(BattleEntity unitE)
        {
            // The move target is looked up by eid. A missing component or a vanished target leaves
            // targetE null.
            var targetE = unitE.hasBattleUnitMoveTargetEid ? _currentBattleContext.GetEntityWithId(unitE.battleUnitMoveTargetEid.Value) : null;
            // The unit stops when moving is forbidden, when the test move freeze is set, or when
            // its target is already in attack range.
            if (IsBtlUnitMoveForbidden(unitE) || unitE.isBattleTestUnitFreezeMove || (targetE != null && IsTargetInAtkRange(unitE, targetE)))
            {
                StopUnit(unitE);
                return;
            }
            // With a target the unit heads toward it. Without one, users head to +X and enemies to
            // -X.
            float dir = targetE != null ? Math.Sign(targetE.position.Value.X - unitE.position.Value.X) : (unitE.battleTeam.Value == TeamType.User ? 1f : -1f);
            // A target at exactly the same X gives a sign of 0, which falls back to the team's
            // default direction.
            if (dir == 0f) dir = unitE.battleTeam.Value == TeamType.User ? 1f : -1f;
            float speed = unitE.hasBattleFinalStatMoveSpeed ? (float)unitE.battleFinalStatMoveSpeed.Value : 0f;
            // The move-speed rate multiplies the final speed: speed 4 at rate 0.5 gives 2.
            if (unitE.hasBattleUnitMoveSpeedRate) speed *= unitE.battleUnitMoveSpeedRate.Value;
            // An assassin with no move target moves at double speed, so 2 becomes 4.
            if (unitE.battleGDUnit.GDUnit.moveType == UnitMoveType.ASSASSIN && targetE == null) speed *= 2f;
            // The speed component holds a signed speed, and its sign gives the direction.
            unitE.ReplaceSpeed(dir * speed);
            var faceDir = dir > 0 ? DirX.Right : DirX.Left;
            // The facing is replaced only when it changes, so no Replace is issued each frame for
            // an unchanged facing.
            if (!unitE.hasBattleFaceDir || unitE.battleFaceDir.Value != faceDir) unitE.ReplaceBattleFaceDir(faceDir);
        }

        /// <summary>An assassin appears behind its target (on the target's far side, at the attack reach).</summary>
        public void DoAssassinWarp(BattleEntity unitE)
        {
            // The target is the unit's aggro eid. A missing target means no warp.
            var targetE = _currentBattleContext.GetEntityWithId(unitE.battleUnitAggroEid.Value);
            if (targetE == null) return;
            var from = unitE.position.Value;
            // Behind a user target is toward -X, and behind an enemy target is toward +X.
            float side = targetE.battleTeam.Value == TeamType.User ? -1f : 1f;
            // The reach is the sum of both body radii, for example 1.5 + 2 = 3.5, kept at 0 or
            // more.
            float reach = ApplyUnitDistCorrection((float)unitE.battleUnitPropertyRadius.Value + (float)targetE.battleUnitPropertyRadius.Value);
            // Worked example: a user target at X 20 puts the assassin at 20 - 3.5 = 16.5, then
            // limited by the spawners. The assassin keeps its own Y.
            var to = new Vector2(LimitXPosBySpawners(targetE.position.Value.X + side * reach), from.Y);
            unitE.ReplacePosition(to);
            // The assassin turns toward the target: placed at -X of it, it faces Right.
            unitE.ReplaceBattleFaceDir(side > 0 ? DirX.Left : DirX.Right);
            // The from and to positions are sent as an event for the move to be shown.
            unitE.ReplaceBattleEventUnitAssassinMoved(from, to);
        }

        /// <summary>The two fronts have come within the longest attack range of the field.</summary>
        public bool IsSlotPointMoveThresholdMet()
        {
            var left = GetSpearheadUnit(TeamType.User);
            var right = GetSpearheadUnit(TeamType.Enemy);
            // A team without a front unit never meets the threshold.
            if (left == null || right == null) return false;
            // The longest final attack range among all units is used, or 0 when none has one.
            float maxRange = _units.GetEntities().Where(e => e.hasBattleFinalStatAtkRange).Select(e => (float)e.battleFinalStatAtkRange.Value).DefaultIfEmpty(0f).Max();
            // Fronts at X 10 and 16 with a longest range of 7 give a gap of 6, so the threshold is
            // met.
            return Math.Abs(right.position.Value.X - left.position.Value.X) <= maxRange;
        }

        #endregion

        #region Passive effects

        /// <summary>A passive effect instance of a unit, for the effect systems: its data, owner, and trigger when it has one.</summary>
        public BattleEntity CreatePassiveEffectEntity(PassiveEffect gdPsvEff, PassiveEffectType type, BattleEntity ownerUnitE, WorldEntity sourceE,
            int auraEid, bool isOFD, bool isGlobal, HashSet<ObscuredInt> triggerUnitWorldEids)
        {
            var instE = _currentBattleContext.CreateEntity();
            // Every instance keeps its game data, owner eid and owner team, whatever kind it is.
            instE.AddBattleUnitPassiveEffectData(gdPsvEff);
            instE.AddBattleUnitPassiveEffectOwnerEid(ownerUnitE.id.Value);
            // The owner's world eid is attached only when the owner has one.
            if (ownerUnitE.hasBattleUnitWorldEid) instE.AddBattleUnitPassiveEffectOwnerWorldEid(ownerUnitE.battleUnitWorldEid.Value);
            instE.AddBattleUnitPassiveEffectOwnerPartyTeam(ownerUnitE.battleTeam.Value);
            // Trigger components are added only when the type is TRIGGER and the data really is
            // trigger data.
            if (type == PassiveEffectType.TRIGGER && gdPsvEff is PassiveEffect_TRIGGER gdTrigger)
            {
                instE.AddBattleUnitPassiveEffectTrigger(gdTrigger.ConditionType, gdTrigger);
                // The trigger count always starts at 0. CopyTriggerDataFromDeckToUnit may later
                // replace it with a stashed value.
                instE.AddBattleUnitPassiveEffectTriggerCount(0);
                // Time-based conditions get a timer that starts at the condition value.
                if (gdTrigger.ConditionType == PsvEff_TRIGGER_ConditionType.AFTER_TIME || gdTrigger.ConditionType == PsvEff_TRIGGER_ConditionType.TIME_LOOP)
                    instE.AddBattleUnitPassiveEffectTriggerTimer(gdTrigger.conditionValue_s);
                // The set of unit world eids that can fire the trigger is attached only when
                // given.
                if (triggerUnitWorldEids != null) instE.AddBattleUnitPassiveEffectTriggerUnitWorldEid(triggerUnitWorldEids);
            }
            // The aura link is added only for an aura eid of 0 or more.
            if (auraEid >= 0) instE.AddBattleAuraEid(auraEid);
            AddPassiveEffectKindComponent(instE, gdPsvEff);
            return instE;
        }

        /// <summary>The component by which the effect systems and the damage step read each kind of passive effect.</summary>
        void AddPassiveEffectKindComponent(BattleEntity instE, PassiveEffect gdPsvEff)
        {
            // Effect kinds without a case here get no kind component and are read only through
            // their data component.
            switch (gdPsvEff)
            {
                case PassiveEffect_IMMUNE e: instE.AddBattleUnitPassiveEffectImmuneTo(e.ImmuneTo, e.chance_s); break;
                case PassiveEffect_STUN_DECREASE e: instE.AddBattleUnitPassiveEffectStunDecrease(e.value_s); break;
                case PassiveEffect_PUSH_DECREASE e: instE.AddBattleUnitPassiveEffectPushDecrease(e.value_s); break;
                case PassiveEffect_CRID_DECREASE e: instE.AddBattleUnitPassiveEffectCridDecrease(e.value_s); break;
                case PassiveEffect_CRIR_DECREASE e: instE.AddBattleUnitPassiveEffectCrirDecrease(e.value_s); break;
                case PassiveEffect_ATK_STUN e: instE.AddBattleUnitPassiveEffectAtkStun(e.chance_s, e.duration_s); break;
                case PassiveEffect_ATK_TWICE e: instE.AddBattleUnitPassiveEffectAtkTwice(e.chance_s); break;
                // The same value_s is passed twice, followed by the chance and the two rates.
                case PassiveEffect_ATK_VAMP e: instE.AddBattleUnitPassiveEffectAtkVamp(e.chance_s, e.value_s, e.value_s, e.ad_rate_s, e.ap_rate_s); break;
                case PassiveEffect_ATK_IG_AD_DEF e: instE.AddBattleUnitPassiveEffectAtkIgnoreADDef(e.chance_s, e.value_s); break;
                case PassiveEffect_ATK_IG_AP_DEF e: instE.AddBattleUnitPassiveEffectAtkIgnoreAPDef(e.chance_s, e.value_s); break;
            }
        }

        /// <summary>Fires a trigger passive effect once: its effect set is applied to its owner.</summary>
        public void ProcessPassiveEffect_TRIGGER(BattleEntity instE, BattleEntity targetE)
        {
            if (!instE.hasBattleUnitPassiveEffectTrigger) return;
            var ownerE = _currentBattleContext.GetEntityWithId(instE.battleUnitPassiveEffectOwnerEid.Value);
            // The trigger does nothing when its owner is gone or out of combat.
            if (ownerE == null || !IsBtlUnitInCombat(ownerE)) return;
            var gd = instE.battleUnitPassiveEffectTrigger.Data;
            // A null target falls back to the owner itself. No overrides are passed, so the set's
            // own values apply.
            ActivateActiveSkillBuffs(gd.activeEffectSetID_s, ownerE, targetE ?? ownerE, null);
        }

        /// <summary>A unit of the team died: the trigger passive effects that count deaths count one more.</summary>
        public void IncreasePsvEffTriggerUnitDeadCount(TeamType team)
        {
            // Every trigger instance that has an owner team is checked, including team-wide ones.
            foreach (var instE in _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitPassiveEffectTrigger, BattleMatcher.BattleUnitPassiveEffectOwnerPartyTeam)).GetEntities())
            {
                var condition = instE.battleUnitPassiveEffectTrigger.ConditionType;
                bool sameTeam = instE.battleUnitPassiveEffectOwnerPartyTeam.Value == team;
                // ALLY_DEAD counts when the owner's team is the dying unit's team, and ENEMY_DEAD
                // when it is not. A user unit's death raises the user team's ALLY_DEAD counts and
                // the enemy team's ENEMY_DEAD counts by one.
                if (!(condition == PsvEff_TRIGGER_ConditionType.ALLY_DEAD && sameTeam) && !(condition == PsvEff_TRIGGER_ConditionType.ENEMY_DEAD && !sameTeam)) continue;
                // An instance without a count starts at 1.
                instE.ReplaceBattleUnitPassiveEffectTriggerCount(instE.hasBattleUnitPassiveEffectTriggerCount ? instE.battleUnitPassiveEffectTriggerCount.Value + 1 : 1);
            }
        }

        /// <summary>The unit's trigger counts and timers are kept on its deck entry, so they go on when it joins again.</summary>
        public void CopyTriggerDataFromUnitToDeck(BattleEntity battleUnitE, BattleEntity battleDeckUnitE)
        {
            // Counts and timers are keyed by the game-data trigger object. Two instances with the
            // same data keep only the last one's values.
            var counts = new Dictionary<PassiveEffect_TRIGGER, ObscuredInt>();
            var timers = new Dictionary<PassiveEffect_TRIGGER, ObscuredFloat>();
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(battleUnitE.id.Value))
            {
                if (!instE.hasBattleUnitPassiveEffectTrigger) continue;
                var gd = instE.battleUnitPassiveEffectTrigger.Data;
                if (instE.hasBattleUnitPassiveEffectTriggerCount) counts[gd] = instE.battleUnitPassiveEffectTriggerCount.Value;
                if (instE.hasBattleUnitPassiveEffectTriggerTimer) timers[gd] = instE.battleUnitPassiveEffectTriggerTimer.Value;
            }
            // Both stashes are replaced whole, so anything kept from an earlier exit is
            // overwritten.
            battleDeckUnitE.ReplaceBattleUnitPassiveEffectTriggerCountStash(counts);
            battleDeckUnitE.ReplaceBattleUnitPassiveEffectTriggerTimerStash(timers);
        }

        #endregion
    }

    public partial class LogicService
    {
        /// <summary>Ends HILL's stun on one unit and lifts what it forbade.</summary>
        public void RemoveHILLStun(BattleEntity unitE)
        {
            // A unit without HILL's stun is left unchanged.
            if (!unitE.hasBattleUnitStatusHILLStun) return;
            unitE.RemoveBattleUnitStatusHILLStun();
            // The normal-attack ban is lifted only when no other CC still forbids normal attacks.
            if (!IsBtlUnitHasAnyNormalAttackForbiddenCC(unitE)) unitE.isBattleUnitNormalAttackForbidden = false;
            // The same check applies to skills, so a silence held at the same time keeps skills
            // forbidden.
            if (!IsBtlUnitHasAnySkillAttackForbiddenCC(unitE)) unitE.ReplaceBattleUnitSkillAttackForbidden(false);
        }

        /// <summary>HILL lets go: every unit held by this HILL's stun is released.</summary>
        public void HILL_ReleaseStun(BattleEntity hillE)
        {
            // Only units whose HILL stun names this HILL's eid are released. Stuns from another
            // HILL stay.
            foreach (var unitE in _currentBattleContext.GetGroup(BattleMatcher.BattleUnitStatusHILLStun).GetEntities())
            {
                if (unitE.battleUnitStatusHILLStun.HILLEid == hillE.id.Value) RemoveHILLStun(unitE);
            }
        }
    }

    public partial class LogicService
    {
        #region Unit stats on creation

        /// <summary>
        /// A new unit's base stats: its party's UI stats of this battle when it has a world unit, its parent's when it
        /// is a token, else (or for a stat those lack) its game-data stats; then its final stats from them.
        /// </summary>
        public void InitializeBattleStats(BattleEntity unitE)
        {
            // statE stays null for units without a world eid, so they never read UI stats.
            WorldEntity statE = null;
            if (unitE.hasBattleUnitWorldEid)
            {
                int worldEid = unitE.battleUnitWorldEid.Value;
                // The UI stat entity must belong to this world unit and to a party mapped to the
                // current battle. The first one found is used.
                statE = Contexts.World.GetGroup(WorldMatcher.WorldUIStatInfo).GetEntities()
                    .FirstOrDefault(e => e.worldUIStatInfo.OwnerUnitEID == worldEid && IsMatchingPartyIDForBattle(e.worldUIStatInfo.PartyID));
            }
            if (statE != null)
            {
                // Only stats the UI entity has are copied, and each replaces any base value
                // already set.
                if (statE.hasWorldUIStatAD) unitE.ReplaceBattleBaseStatAD(statE.worldUIStatAD.Value);
                if (statE.hasWorldUIStatADAmp) unitE.ReplaceBattleBaseStatADAmp(statE.worldUIStatADAmp.Value);
                if (statE.hasWorldUIStatADDef) unitE.ReplaceBattleBaseStatADDef(statE.worldUIStatADDef.Value);
                if (statE.hasWorldUIStatADDmgReduce) unitE.ReplaceBattleBaseStatADDmgReduce(statE.worldUIStatADDmgReduce.Value);
                if (statE.hasWorldUIStatADDod) unitE.ReplaceBattleBaseStatADDod(statE.worldUIStatADDod.Value);
                if (statE.hasWorldUIStatADHit) unitE.ReplaceBattleBaseStatADHit(statE.worldUIStatADHit.Value);
                if (statE.hasWorldUIStatADIgnoreDef) unitE.ReplaceBattleBaseStatADIgnoreDef(statE.worldUIStatADIgnoreDef.Value);
                if (statE.hasWorldUIStatADPene) unitE.ReplaceBattleBaseStatADPene(statE.worldUIStatADPene.Value);
                if (statE.hasWorldUIStatADRes) unitE.ReplaceBattleBaseStatADRes(statE.worldUIStatADRes.Value);
                if (statE.hasWorldUIStatAP) unitE.ReplaceBattleBaseStatAP(statE.worldUIStatAP.Value);
                if (statE.hasWorldUIStatAPAmp) unitE.ReplaceBattleBaseStatAPAmp(statE.worldUIStatAPAmp.Value);
                if (statE.hasWorldUIStatAPDef) unitE.ReplaceBattleBaseStatAPDef(statE.worldUIStatAPDef.Value);
                if (statE.hasWorldUIStatAPDmgReduce) unitE.ReplaceBattleBaseStatAPDmgReduce(statE.worldUIStatAPDmgReduce.Value);
                if (statE.hasWorldUIStatAPDod) unitE.ReplaceBattleBaseStatAPDod(statE.worldUIStatAPDod.Value);
                if (statE.hasWorldUIStatAPHit) unitE.ReplaceBattleBaseStatAPHit(statE.worldUIStatAPHit.Value);
                if (statE.hasWorldUIStatAPIgnoreDef) unitE.ReplaceBattleBaseStatAPIgnoreDef(statE.worldUIStatAPIgnoreDef.Value);
                if (statE.hasWorldUIStatAPPene) unitE.ReplaceBattleBaseStatAPPene(statE.worldUIStatAPPene.Value);
                if (statE.hasWorldUIStatAPRes) unitE.ReplaceBattleBaseStatAPRes(statE.worldUIStatAPRes.Value);
                if (statE.hasWorldUIStatAtkDelay) unitE.ReplaceBattleBaseStatAtkDelay(statE.worldUIStatAtkDelay.Value);
                if (statE.hasWorldUIStatAtkRange) unitE.ReplaceBattleBaseStatAtkRange(statE.worldUIStatAtkRange.Value);
                if (statE.hasWorldUIStatCooltime) unitE.ReplaceBattleBaseStatCooltime(statE.worldUIStatCooltime.Value);
                if (statE.hasWorldUIStatCriDmg) unitE.ReplaceBattleBaseStatCriDmg(statE.worldUIStatCriDmg.Value);
                if (statE.hasWorldUIStatCriRate) unitE.ReplaceBattleBaseStatCriRate(statE.worldUIStatCriRate.Value);
                if (statE.hasWorldUIStatCridRes) unitE.ReplaceBattleBaseStatCridRes(statE.worldUIStatCridRes.Value);
                if (statE.hasWorldUIStatHPRestore) unitE.ReplaceBattleBaseStatHPRestore(statE.worldUIStatHPRestore.Value);
                if (statE.hasWorldUIStatHealInc) unitE.ReplaceBattleBaseStatHealInc(statE.worldUIStatHealInc.Value);
                if (statE.hasWorldUIStatMoveSpeed) unitE.ReplaceBattleBaseStatMoveSpeed(statE.worldUIStatMoveSpeed.Value);
                if (statE.hasWorldUIStatHP) unitE.ReplaceBattleBaseStatHP(statE.worldUIStatHP.Value);
            }
            // The token's parent is looked up by eid. A missing parent leaves parentE null.
            var parentE = unitE.hasBattleUnitTokenParentEid ? _currentBattleContext.GetEntityWithId(unitE.battleUnitTokenParentEid.Value) : null;
            // The parent's base stats are copied only when no UI stat entity was found, so UI
            // stats win over the parent.
            if (statE == null && parentE != null)
            {
                if (parentE.hasBattleBaseStatAD) unitE.ReplaceBattleBaseStatAD(parentE.battleBaseStatAD.Value);
                if (parentE.hasBattleBaseStatADAmp) unitE.ReplaceBattleBaseStatADAmp(parentE.battleBaseStatADAmp.Value);
                if (parentE.hasBattleBaseStatADDef) unitE.ReplaceBattleBaseStatADDef(parentE.battleBaseStatADDef.Value);
                if (parentE.hasBattleBaseStatADDmgReduce) unitE.ReplaceBattleBaseStatADDmgReduce(parentE.battleBaseStatADDmgReduce.Value);
                if (parentE.hasBattleBaseStatADDod) unitE.ReplaceBattleBaseStatADDod(parentE.battleBaseStatADDod.Value);
                if (parentE.hasBattleBaseStatADHit) unitE.ReplaceBattleBaseStatADHit(parentE.battleBaseStatADHit.Value);
                if (parentE.hasBattleBaseStatADIgnoreDef) unitE.ReplaceBattleBaseStatADIgnoreDef(parentE.battleBaseStatADIgnoreDef.Value);
                if (parentE.hasBattleBaseStatADPene) unitE.ReplaceBattleBaseStatADPene(parentE.battleBaseStatADPene.Value);
                if (parentE.hasBattleBaseStatADRes) unitE.ReplaceBattleBaseStatADRes(parentE.battleBaseStatADRes.Value);
                if (parentE.hasBattleBaseStatAP) unitE.ReplaceBattleBaseStatAP(parentE.battleBaseStatAP.Value);
                if (parentE.hasBattleBaseStatAPAmp) unitE.ReplaceBattleBaseStatAPAmp(parentE.battleBaseStatAPAmp.Value);
                if (parentE.hasBattleBaseStatAPDef) unitE.ReplaceBattleBaseStatAPDef(parentE.battleBaseStatAPDef.Value);
                if (parentE.hasBattleBaseStatAPDmgReduce) unitE.ReplaceBattleBaseStatAPDmgReduce(parentE.battleBaseStatAPDmgReduce.Value);
                if (parentE.hasBattleBaseStatAPDod) unitE.ReplaceBattleBaseStatAPDod(parentE.battleBaseStatAPDod.Value);
                if (parentE.hasBattleBaseStatAPHit) unitE.ReplaceBattleBaseStatAPHit(parentE.battleBaseStatAPHit.Value);
                if (parentE.hasBattleBaseStatAPIgnoreDef) unitE.ReplaceBattleBaseStatAPIgnoreDef(parentE.battleBaseStatAPIgnoreDef.Value);
                if (parentE.hasBattleBaseStatAPPene) unitE.ReplaceBattleBaseStatAPPene(parentE.battleBaseStatAPPene.Value);
                if (parentE.hasBattleBaseStatAPRes) unitE.ReplaceBattleBaseStatAPRes(parentE.battleBaseStatAPRes.Value);
                if (parentE.hasBattleBaseStatAtkDelay) unitE.ReplaceBattleBaseStatAtkDelay(parentE.battleBaseStatAtkDelay.Value);
                if (parentE.hasBattleBaseStatAtkRange) unitE.ReplaceBattleBaseStatAtkRange(parentE.battleBaseStatAtkRange.Value);
                if (parentE.hasBattleBaseStatCooltime) unitE.ReplaceBattleBaseStatCooltime(parentE.battleBaseStatCooltime.Value);
                if (parentE.hasBattleBaseStatCriDmg) unitE.ReplaceBattleBaseStatCriDmg(parentE.battleBaseStatCriDmg.Value);
                if (parentE.hasBattleBaseStatCriRate) unitE.ReplaceBattleBaseStatCriRate(parentE.battleBaseStatCriRate.Value);
                if (parentE.hasBattleBaseStatCridRes) unitE.ReplaceBattleBaseStatCridRes(parentE.battleBaseStatCridRes.Value);
                if (parentE.hasBattleBaseStatHPRestore) unitE.ReplaceBattleBaseStatHPRestore(parentE.battleBaseStatHPRestore.Value);
                if (parentE.hasBattleBaseStatHealInc) unitE.ReplaceBattleBaseStatHealInc(parentE.battleBaseStatHealInc.Value);
                if (parentE.hasBattleBaseStatMoveSpeed) unitE.ReplaceBattleBaseStatMoveSpeed(parentE.battleBaseStatMoveSpeed.Value);
                if (parentE.hasBattleBaseStatHP) unitE.ReplaceBattleBaseStatHP(parentE.battleBaseStatHP.Value);
            }
            // Game data fills only the stats still missing after the UI stats or the parent's. It
            // covers sixteen of the stats, and the rest stay unset when neither of the other
            // sources had them.
            var stat = unitE.hasBattleGDUnit ? unitE.battleGDUnit.GDUnit.UnitStat : null;
            if (stat != null)
            {
                if (!unitE.hasBattleBaseStatAD) unitE.ReplaceBattleBaseStatAD(stat.ad_s);
                if (!unitE.hasBattleBaseStatADDef) unitE.ReplaceBattleBaseStatADDef(stat.ad_def_s);
                if (!unitE.hasBattleBaseStatADDod) unitE.ReplaceBattleBaseStatADDod(stat.ad_dod_s);
                if (!unitE.hasBattleBaseStatADHit) unitE.ReplaceBattleBaseStatADHit(stat.ad_hit_s);
                if (!unitE.hasBattleBaseStatAP) unitE.ReplaceBattleBaseStatAP(stat.ap_s);
                if (!unitE.hasBattleBaseStatAPDef) unitE.ReplaceBattleBaseStatAPDef(stat.ap_def_s);
                if (!unitE.hasBattleBaseStatAPDod) unitE.ReplaceBattleBaseStatAPDod(stat.ap_dod_s);
                if (!unitE.hasBattleBaseStatAPHit) unitE.ReplaceBattleBaseStatAPHit(stat.ap_hit_s);
                if (!unitE.hasBattleBaseStatAtkDelay) unitE.ReplaceBattleBaseStatAtkDelay(stat.atkDelay_s);
                if (!unitE.hasBattleBaseStatAtkRange) unitE.ReplaceBattleBaseStatAtkRange(stat.atkRange_s);
                if (!unitE.hasBattleBaseStatCooltime) unitE.ReplaceBattleBaseStatCooltime(stat.skillCooltime_s);
                if (!unitE.hasBattleBaseStatCriDmg) unitE.ReplaceBattleBaseStatCriDmg(stat.criDmg_s);
                if (!unitE.hasBattleBaseStatCriRate) unitE.ReplaceBattleBaseStatCriRate(stat.criRate_s);
                if (!unitE.hasBattleBaseStatHPRestore) unitE.ReplaceBattleBaseStatHPRestore(stat.hp_restore_s);
                if (!unitE.hasBattleBaseStatMoveSpeed) unitE.ReplaceBattleBaseStatMoveSpeed(stat.speed_s);
                if (!unitE.hasBattleBaseStatHP) unitE.ReplaceBattleBaseStatHP(stat.hp_s);
            }
            // Final stats are built only for base stats the unit has. Buff instances the unit
            // already owns are included through ApplyStatBuffs.
            if (unitE.hasBattleBaseStatAD) unitE.ReplaceBattleFinalStatAD(CalcFinalAD(unitE));
            if (unitE.hasBattleBaseStatADAmp) unitE.ReplaceBattleFinalStatADAmp(CalcFinalADAmp(unitE));
            if (unitE.hasBattleBaseStatADDef) unitE.ReplaceBattleFinalStatADDef(CalcFinalADDef(unitE));
            if (unitE.hasBattleBaseStatADDmgReduce) unitE.ReplaceBattleFinalStatADDmgReduce(CalcFinalADDmgReduce(unitE));
            if (unitE.hasBattleBaseStatADDod) unitE.ReplaceBattleFinalStatADDod(CalcFinalADDod(unitE));
            if (unitE.hasBattleBaseStatADHit) unitE.ReplaceBattleFinalStatADHit(CalcFinalADHit(unitE));
            if (unitE.hasBattleBaseStatADIgnoreDef) unitE.ReplaceBattleFinalStatADIgnoreDef(CalcFinalADIgnoreDef(unitE));
            if (unitE.hasBattleBaseStatADPene) unitE.ReplaceBattleFinalStatADPene(CalcFinalADPene(unitE));
            if (unitE.hasBattleBaseStatADRes) unitE.ReplaceBattleFinalStatADRes(CalcFinalADRes(unitE));
            if (unitE.hasBattleBaseStatAP) unitE.ReplaceBattleFinalStatAP(CalcFinalAP(unitE));
            if (unitE.hasBattleBaseStatAPAmp) unitE.ReplaceBattleFinalStatAPAmp(CalcFinalAPAmp(unitE));
            if (unitE.hasBattleBaseStatAPDef) unitE.ReplaceBattleFinalStatAPDef(CalcFinalAPDef(unitE));
            if (unitE.hasBattleBaseStatAPDmgReduce) unitE.ReplaceBattleFinalStatAPDmgReduce(CalcFinalAPDmgReduce(unitE));
            if (unitE.hasBattleBaseStatAPDod) unitE.ReplaceBattleFinalStatAPDod(CalcFinalAPDod(unitE));
            if (unitE.hasBattleBaseStatAPHit) unitE.ReplaceBattleFinalStatAPHit(CalcFinalAPHit(unitE));
            if (unitE.hasBattleBaseStatAPIgnoreDef) unitE.ReplaceBattleFinalStatAPIgnoreDef(CalcFinalAPIgnoreDef(unitE));
            if (unitE.hasBattleBaseStatAPPene) unitE.ReplaceBattleFinalStatAPPene(CalcFinalAPPene(unitE));
            if (unitE.hasBattleBaseStatAPRes) unitE.ReplaceBattleFinalStatAPRes(CalcFinalAPRes(unitE));
            if (unitE.hasBattleBaseStatAtkDelay) unitE.ReplaceBattleFinalStatAtkDelay(CalcFinalAtkDelay(unitE));
            if (unitE.hasBattleBaseStatAtkRange) unitE.ReplaceBattleFinalStatAtkRange(CalcFinalAtkRange(unitE));
            if (unitE.hasBattleBaseStatCooltime) unitE.ReplaceBattleFinalStatCooltime(CalcFinalCooltime(unitE));
            if (unitE.hasBattleBaseStatCriDmg) unitE.ReplaceBattleFinalStatCriDmg(CalcFinalCriDmg(unitE));
            if (unitE.hasBattleBaseStatCriRate) unitE.ReplaceBattleFinalStatCriRate(CalcFinalCriRate(unitE));
            if (unitE.hasBattleBaseStatCridRes) unitE.ReplaceBattleFinalStatCridRes(CalcFinalCridRes(unitE));
            if (unitE.hasBattleBaseStatHPRestore) unitE.ReplaceBattleFinalStatHPRestore(CalcFinalHPRestore(unitE));
            if (unitE.hasBattleBaseStatHealInc) unitE.ReplaceBattleFinalStatHealInc(CalcFinalHealInc(unitE));
            if (unitE.hasBattleBaseStatMoveSpeed) unitE.ReplaceBattleFinalStatMoveSpeed(CalcFinalMoveSpeed(unitE));
            // Final HP is always written, as 0 when the unit has no base HP, so later code can
            // read it without a has check.
            unitE.ReplaceBattleFinalStatHP(CalcFinalHP(unitE));
            // The creator sets current HP and the skill cooltime from these final stats.
            if (!unitE.hasBattleFinalStatCooltime) unitE.ReplaceBattleFinalStatCooltime(0f);
        }

        #endregion

        #region Preloading unit views

        Dictionary<string, int> CountUnitIDs(IEnumerable<string> unitIDs)
        {
            // Counts how often each unit ID appears. For example, A, B, A and an empty ID give A:2
            // and B:1, since empty IDs are skipped.
            var counts = new Dictionary<string, int>();
            foreach (var id in unitIDs.Where(id => !string.IsNullOrEmpty(id)))
                counts[id] = counts.TryGetValue(id, out var n) ? n + 1 : 1;
            return counts;
        }

        IEnumerable<string> UnitIDsOfParty(WorldEntity partyE)
        {
            // A null party gives no IDs.
            if (partyE == null) return Enumerable.Empty<string>();
            // Negative eids, world entities that no longer exist and ones without game data are
            // skipped.
            return partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0).Select(eid => Contexts.World.GetEntityWithId(eid))
                .Where(e => e != null && e.hasWorldGDUnit).Select(e => (string)e.worldGDUnit.GDUnit.id_s);
        }

        /// <summary>Asks the view service to load the views of the user's party and of the given enemy units.</summary>
        public void PreloadAllUnits(IEnumerable<string> enemyUnitIDs, string partyID, string battleName, bool hideLoadingWindow = false)
        {
            // The user party's IDs and the enemy IDs are counted together, so a unit on both sides
            // counts twice.
            var ids = UnitIDsOfParty(Contexts.WorldInstService.GetUserParty(partyID)).Concat(enemyUnitIDs);
            Contexts.Meta.ViewService.PreloadUnits(CountUnitIDs(ids), battleName, hideLoadingWindow);
        }

        /// <summary>The same for the units of a wave.</summary>
        public void PreloadAllUnits(FF.Res.WaveSpawn waveSpawn, string partyID, string battleName, bool hideLoadingWindow = false)
        {
            // The wave's unit infos are reduced to their unit IDs and passed to the overload
            // above.
            PreloadAllUnits(waveSpawn.GetAllUnitInfos(false).Select(info => info.UnitID), partyID, battleName, hideLoadingWindow);
        }

        public void PreloadUserUnits(string partyID, string battleName, bool hideLoadingWindow = false)
        {
            // Only the user party's units are counted and sent to the view service.
            Contexts.Meta.ViewService.PreloadUnits(CountUnitIDs(UnitIDsOfParty(Contexts.WorldInstService.GetUserParty(partyID))), battleName, hideLoadingWindow);
        }

        public void PreloadEnemyUnits(IEnumerable<string> unitIDs, string battleName, bool hideLoadingWindow = false)
        {
            // The given enemy IDs are counted as they are, duplicates included.
            Contexts.Meta.ViewService.PreloadUnits(CountUnitIDs(unitIDs), battleName, hideLoadingWindow);
        }

        public void PreloadPVPEnemyUnits(string partyID, string battleName, bool hideLoadingWindow = false)
        {
            // Unlike PreloadEnemyUnits, the IDs come from the enemy party of the given party ID.
            Contexts.Meta.ViewService.PreloadUnits(CountUnitIDs(UnitIDsOfParty(Contexts.WorldInstService.GetEnemyParty(partyID))), battleName, hideLoadingWindow);
        }

        #endregion

        #region Statistics, spawners, stash

        /// <summary>One statistics entry (deal, heal, skill count from zero) per unit of the team, replacing the old ones.</summary>
        public void ResetAndCreateUnitStatisticsEntities(IEnumerable<int> worldEids, TeamType team)
        {
            // Existing entries of this team, and entries without a team, are destroyed before new
            // ones are created. The other team's entries stay.
            foreach (var e in _currentBattleContext.GetGroup(BattleMatcher.BattleStatisticsUnitID).GetEntities())
                if (!e.hasBattleTeam || e.battleTeam.Value == team) e.Destroy();
            foreach (var eid in worldEids)
            {
                var worldE = Contexts.World.GetEntityWithId(eid);
                // Eids without a world entity or game data get no entry.
                if (worldE == null || !worldE.hasWorldGDUnit) continue;
                var statE = _currentBattleContext.CreateEntity();
                // The guid comes from the world unit's guid when it has one, else from the eid as
                // text.
                statE.AddBattleStatisticsUnitID(worldE.worldGDUnit.GDUnit.id_s, worldE.hasWorldUnitGuid ? (string)worldE.worldUnitGuid.Value : eid.ToString());
                statE.AddBattleTeam(team);
                statE.AddBattleStatisticsDeal(0);
                statE.AddBattleStatisticsHeal(0);
                statE.AddBattleStatisticsSkillCount(0);
                // The entries are flagged to survive the battle reset.
                statE.isDontDestroyOnReset = true;
            }
        }

        /// <summary>The damage each unit dealt (by its guid), and the statistics entries are removed.</summary>
        public List<FF.Param.BattleUnitStat> GetUnitStatisticsAndRemoveEntity()
        {
            // Entries of both teams are read.
            var result = new List<FF.Param.BattleUnitStat>();
            foreach (var e in _currentBattleContext.GetGroup(BattleMatcher.BattleStatisticsUnitID).GetEntities())
            {
                result.Add(new FF.Param.BattleUnitStat { unitID = e.battleStatisticsUnitID.Value, guid = e.battleStatisticsUnitID.Guid, deal = e.hasBattleStatisticsDeal ? (long)e.battleStatisticsDeal.Value : 0L });
                // Each entry is destroyed after it is read, so a second call returns an empty
                // list.
                e.Destroy();
            }
            return result;
        }

        /// <summary>A spawner starts spawning at once.</summary>
        public void ActivateSpawner(BattleEntity spawnerE)
        {
            // A spawner that already has a timer keeps it. Only one without a timer gets a timer
            // of 0.
            if (!spawnerE.hasTimer) spawnerE.AddTimer(0f);
        }

        /// <summary>Every spawner stops: its timer and what it had left to spawn are dropped.</summary>
        public void DeactivateAllSpawners()
        {
            foreach (var spawnerE in _currentBattleContext.GetGroup(BattleMatcher.BattleUnitSpawner).GetEntities())
            {
                // The timer component is removed, which stops the spawner.
                if (spawnerE.hasTimer) spawnerE.RemoveComponent(BattleComponentsLookup.Timer);
                // Pending spawns are cleared by replacing the list with an empty one, so the
                // spawn-list component itself stays.
                if (spawnerE.hasBattleUnitSpawnList) spawnerE.ReplaceBattleUnitSpawnList(new List<UnitSpawnData>());
            }
        }

        /// <summary>The HP, skill cooltime and active effects of the units on the field are kept for the next battle part (past the
        /// reset that clears the field for it).</summary>
        public void StashUnitDataForNextBattle()
        {
            // All three maps are keyed by the unit's world eid, so they still match after the
            // battle units are recreated.
            var dicHP = new Dictionary<int, ObscuredLong>();
            var dicCool = new Dictionary<int, ObscuredFloat>();
            var dicAE = new Dictionary<int, List<AEStashData>>();
            // Only units with a world eid that are in combat are stashed, so dead units carry
            // nothing over.
            foreach (var unitE in _units.GetEntities().Where(e => e.hasBattleUnitWorldEid && IsBtlUnitInCombat(e)))
            {
                int eid = unitE.battleUnitWorldEid.Value;
                // Current HP is always stored, and the skill cooltime only when the unit has one.
                dicHP[eid] = unitE.battleCurHP.Value;
                if (unitE.hasBattleActiveSkillCooltime) dicCool[eid] = unitE.battleActiveSkillCooltime.Value;
                // Only stat buff/debuff instances that are not destroyed are kept. The stored
                // duration is the instance's Duration field as it is now.
                dicAE[eid] = _currentBattleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(unitE.id.Value).Where(e => !e.isBattleDestroyed)
                    .Select(e => new AEStashData
                    {
                        EffectID = e.battleActiveSkillBuffDebuffInst.EffectID,
                        AEType = e.battleActiveSkillBuffDebuffInst.BuffType,
                        RemainDuration = e.battleActiveSkillBuffDebuffInst.Duration,
                        PrefabPath = e.battleActiveSkillBuffDebuffInst.EffPrefab,
                        IsGoodEffect = e.isBattleActiveSkillIsGoodEffect,
                        Permanent = e.isBattleActiveSkillPermanent,
                    }).ToList();
            }
            // The stash replaces any earlier one in full.
            _currentBattleContext.ReplaceBattleUnitStatStash(dicHP, dicCool, dicAE);
            // The stash entity is flagged to survive the reset that clears the field.
            _currentBattleContext.battleUnitStatStashEntity.isDontDestroyOnReset = true;
        }

        /// <summary>The battle goes back to its first part: what was kept from earlier parts is dropped.</summary>
        public void BackToFirstPartOnLoad()
        {
            // The stash is replaced with empty maps instead of being removed, so readers still
            // find the component but get nothing back from it.
            _currentBattleContext.ReplaceBattleUnitStatStash(new Dictionary<int, ObscuredLong>(), new Dictionary<int, ObscuredFloat>(), new Dictionary<int, List<AEStashData>>());
        }

        /// <summary>Every area effect still waiting is removed.</summary>
        public void DestroyAllAreaEffect()
        {
            // Area effects are only flagged destroyed.
            foreach (var e in _currentBattleContext.GetGroup(BattleMatcher.BattleArealEffect).GetEntities())
                e.isBattleDestroyed = true;
        }

        /// <summary>Every damage-restore instance (CARAWAY's) is removed at once.</summary>
        public void ForceRemoveAllCarawayDmgRestoreInsts()
        {
            // Every damage-restore instance is flagged, whatever unit it belongs to.
            foreach (var e in _currentBattleContext.GetGroup(BattleMatcher.BattleActiveSkillDmgRestore).GetEntities())
                e.isBattleDestroyed = true;
        }

        /// <summary>ERIKA stops her dash sequence and whatever she was doing.</summary>
        public void ERIKA_ResetActions(BattleEntity unitE)
        {
            // Pending attacks, sequences and delay timers are cleared before the unit is stopped.
            ResetActions(unitE);
            StopUnit(unitE);
            // Steering is turned back on, the jump speed is removed and ERIKA's normal-attack
            // target is forgotten, each only where present.
            unitE.isBattleDisableSteering = false;
            if (unitE.hasBattleUnitJumpSpeed) unitE.RemoveBattleUnitJumpSpeed();
            if (unitE.hasBattleUnitERIKANormalAttackTarget) unitE.RemoveBattleUnitERIKANormalAttackTarget();
        }

        #endregion

        #region Trigger data on deck units, global passive effects

        /// <summary>The deck entry forgets the trigger counts and timers it kept.</summary>
        public void RemoveTriggerDataFromDeckUnit(BattleEntity battleDeckUnitE)
        {
            // Each stash is removed only when present, so calling this on a clean deck entry is
            // harmless.
            if (battleDeckUnitE.hasBattleUnitPassiveEffectTriggerCountStash) battleDeckUnitE.RemoveBattleUnitPassiveEffectTriggerCountStash();
            if (battleDeckUnitE.hasBattleUnitPassiveEffectTriggerTimerStash) battleDeckUnitE.RemoveBattleUnitPassiveEffectTriggerTimerStash();
        }

        /// <summary>A unit joining again takes back the trigger counts and timers its deck entry kept.</summary>
        public void CopyTriggerDataFromDeckToUnit(BattleEntity battleDeckUnitE, BattleEntity battleUnitE)
        {
            // A missing stash reads as null, and that part is skipped in the loop below.
            var counts = battleDeckUnitE.hasBattleUnitPassiveEffectTriggerCountStash ? battleDeckUnitE.battleUnitPassiveEffectTriggerCountStash.Dic : null;
            var timers = battleDeckUnitE.hasBattleUnitPassiveEffectTriggerTimerStash ? battleDeckUnitE.battleUnitPassiveEffectTriggerTimerStash.Dic : null;
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(battleUnitE.id.Value).ToList())
            {
                if (!instE.hasBattleUnitPassiveEffectTrigger) continue;
                var gd = instE.battleUnitPassiveEffectTrigger.Data;
                // Values are matched by the same game-data trigger object they were stored under.
                // Instances without a stored value keep their current count and timer.
                if (counts != null && counts.TryGetValue(gd, out var count)) instE.ReplaceBattleUnitPassiveEffectTriggerCount(count);
                // A stored timer value replaces the instance's timer directly.
                if (timers != null && timers.TryGetValue(gd, out var timer)) instE.ReplaceBattleUnitPassiveEffectTriggerTimer(timer);
            }
        }

        /// <summary>A passive effect that applies to a whole team (no owner unit).</summary>
        BattleEntity CreateGlobalPassiveEffectEntity(PassiveEffect gdPsvEff, PassiveEffectType type, TeamType team)
        {
            var instE = _currentBattleContext.CreateEntity();
            // No owner eid is attached, so lookups by owner unit never find team-wide effects.
            instE.AddBattleUnitPassiveEffectData(gdPsvEff);
            instE.AddBattleUnitPassiveEffectOwnerPartyTeam(team);
            instE.isBattleUnitPassiveEffectGlobalApplyType = true;
            // Trigger data and a zero count are added for triggers, but no timer, even for
            // time-based conditions.
            if (type == PassiveEffectType.TRIGGER && gdPsvEff is PassiveEffect_TRIGGER gdTrigger)
            {
                instE.AddBattleUnitPassiveEffectTrigger(gdTrigger.ConditionType, gdTrigger);
                instE.AddBattleUnitPassiveEffectTriggerCount(0);
            }
            return instE;
        }

        /// <summary>The team-wide passive effects of the party's units (the global-use ones), for this battle's party.</summary>
        public void InitializeGlobalApplyTypePassiveEffects(WorldEntity partyE, string partyID, TeamType team)
        {
            // The team's existing global effects are flagged destroyed first, so initialising
            // again does not create duplicates.
            foreach (var instE in _currentBattleContext.GetGroup(BattleMatcher.BattleUnitPassiveEffectGlobalApplyType).GetEntities())
                if (instE.battleUnitPassiveEffectOwnerPartyTeam.Value == team) instE.isBattleDestroyed = true;
            // A null party leaves the team with no global effects.
            if (partyE == null) return;
            foreach (var eid in partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0))
            {
                foreach (var psvE in Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid))
                {
                    // Destroyed world effects and effects that are not of global use are skipped.
                    if (psvE.isWorldDestroyed || !psvE.worldPassiveEffectData.Data.IsGlobalUseType()) continue;
                    // An effect tagged for another party is skipped. One without party info is
                    // always taken.
                    if (psvE.hasWorldPassiveEffectPartyInfo && psvE.worldPassiveEffectPartyInfo.PartyID != partyID) continue;
                    CreateGlobalPassiveEffectEntity(psvE.worldPassiveEffectData.Data, psvE.worldPassiveEffectData.Type, team);
                }
            }
        }

        /// <summary>Team-wide passive effects from world instances, grouped by their type.</summary>
        public void CreateGlobalApplyTypePassiveEffects(IEnumerable<IGrouping<PassiveEffectType, WorldEntity>> groups, TeamType team)
        {
            // The group key is used as the effect type for every member, rather than each member's
            // own stored type.
            foreach (var group in groups)
                foreach (var psvE in group)
                    CreateGlobalPassiveEffectEntity(psvE.worldPassiveEffectData.Data, group.Key, team);
        }

        #endregion
    }
}
