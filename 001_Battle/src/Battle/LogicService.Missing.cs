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
            float add = 0f, rate = 0f;
            foreach (var instE in _currentBattleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(unitE.id.Value))
            {
                var inst = instE.battleActiveSkillBuffDebuffInst;
                if (instE.isBattleDestroyed || inst.statTypeEnum != statType) continue;
                if (inst.statApplyTypeEnum == StatApplyTypeEnum.RATE) rate += inst.Value;
                else add += inst.Value;
            }
            return Math.Max(0f, (baseValue + add) * (1f + rate / 100f));
        }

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
        public ObscuredLong CalcFinalHP(BattleEntity unitE) { return unitE.hasBattleBaseStatHP ? (long)ApplyStatBuffs(unitE, StatTypeEnum.HP, unitE.battleBaseStatHP.Value) : 0L; }

        /// <summary>Recomputes the final stat that a buff/debuff of this stat type changes.</summary>
        public void UpdateStatByActiveSkillBuff(BattleEntity unitE, StatTypeEnum statType)
        {
            if (unitE == null) return;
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
                case StatTypeEnum.HP: if (unitE.hasBattleBaseStatHP) unitE.ReplaceBattleFinalStatHP(CalcFinalHP(unitE)); break;
            }
        }

        #endregion

        #region Battle / party

        public bool IsMatchingPartyIDForBattle(string partyID)
        {
            return partyID != null && _dicBattlePartyID.TryGetValue(partyID, out var battleName) && battleName == _currentBattleContext.battleName.Value;
        }

        public TeamType GetOppositeTeam(TeamType team)
        {
            return team == TeamType.Left ? TeamType.Right : TeamType.Left;
        }

        public BattleEntity GetInFieldUnitsEntity(TeamType team)
        {
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleDeckInFieldUnits, BattleMatcher.BattleTeam)).GetEntities().FirstOrDefault(e => e.battleTeam.Value == team);
        }

        public BattleEntity GetOutFieldUnitsEntity(TeamType team)
        {
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleDeckOutFieldUnits, BattleMatcher.BattleTeam)).GetEntities().FirstOrDefault(e => e.battleTeam.Value == team);
        }

        public float GetDeckJoinCooltime()
        {
            var deckE = _currentBattleContext.GetGroup(BattleMatcher.BattleDeckMaxJoinCooltime).GetEntities().FirstOrDefault();
            return deckE != null ? (float)deckE.battleDeckMaxJoinCooltime.Value : Contexts.GetConstant<float>("DECK_JOIN_COOLTIME");
        }

        #endregion

        #region Unit queries

        public float GetUnitDistance(BattleEntity unitA, BattleEntity unitB)
        {
            return Vector2.Distance(unitA.position.Value, unitB.position.Value);
        }

        /// <summary>Distance between two bodies is measured between their edges, never below zero.</summary>
        public float ApplyUnitDistCorrection(float dist)
        {
            return Math.Max(0f, dist);
        }

        public float GetBattleUnitHPRate(BattleEntity unitE)
        {
            if (!unitE.hasBattleFinalStatHP || unitE.battleFinalStatHP.Value <= 0) return 0f;
            return (float)unitE.battleCurHP.Value / (float)unitE.battleFinalStatHP.Value;
        }

        public BattleEntity GetNearestUnit(BattleEntity unitE, IEnumerable<BattleEntity> candidates)
        {
            return candidates.Where(e => e != unitE).OrderBy(e => Math.Abs(e.position.Value.X - unitE.position.Value.X)).FirstOrDefault();
        }

        public BattleEntity GetFarthestUnit(BattleEntity unitE, IEnumerable<BattleEntity> candidates)
        {
            return candidates.Where(e => e != unitE).OrderByDescending(e => Math.Abs(e.position.Value.X - unitE.position.Value.X)).FirstOrDefault();
        }

        /// <summary>The farthest targetable unit of the given team from unitE.</summary>
        public BattleEntity GetFarthestUnit(BattleEntity unitE, TeamType team)
        {
            return GetFarthestUnit(unitE, GetTargetableUnitsOfTeam(team));
        }

        /// <summary>Units in combat whose X lies between the two bounds (either order).</summary>
        public List<BattleEntity> GetUnitsInRange(float xA, float xB)
        {
            float min = Math.Min(xA, xB), max = Math.Max(xA, xB);
            return _units.GetEntities().Where(e => IsBtlUnitInCombat(e) && e.position.Value.X >= min && e.position.Value.X <= max).ToList();
        }

        /// <summary>The front unit of a team: the one furthest toward the opposite side.</summary>
        public BattleEntity GetSpearheadUnit(TeamType team, bool onlyInCombat = false)
        {
            var units = _units.GetEntities().Where(e => e.battleTeam.Value == team && (!onlyInCombat || IsBtlUnitInCombat(e))
                && !e.isBattleUnitIgnoreSpearheadUnitPick);
            return team == TeamType.Left ? units.OrderByDescending(e => e.position.Value.X).FirstOrDefault()
                : units.OrderBy(e => e.position.Value.X).FirstOrDefault();
        }

        public bool IsUnitCombatMoveState(BattleEntity unitE)
        {
            return unitE.isBattleUnitCombatStateMove;
        }

        public float GetStunDecreasePct(int unitEid)
        {
            return GetPsvEffInstEsForUnit(_currentBattleContext.GetEntityWithId(unitEid))
                .Where(e => e.hasBattleUnitPassiveEffectStunDecrease).Sum(e => (float)e.battleUnitPassiveEffectStunDecrease.Value);
        }

        public float GetPushDecreasePct(int unitEid)
        {
            return GetPsvEffInstEsForUnit(_currentBattleContext.GetEntityWithId(unitEid))
                .Where(e => e.hasBattleUnitPassiveEffectPushDecrease).Sum(e => (float)e.battleUnitPassiveEffectPushDecrease.Value);
        }

        public float GetCridResPct(int unitEid)
        {
            var unitE = _currentBattleContext.GetEntityWithId(unitEid);
            float fromPsv = GetPsvEffInstEsForUnit(unitE).Where(e => e.hasBattleUnitPassiveEffectCridDecrease).Sum(e => (float)e.battleUnitPassiveEffectCridDecrease.Value);
            return (unitE != null && unitE.hasBattleFinalStatCridRes ? (float)unitE.battleFinalStatCridRes.Value : 0f) + fromPsv;
        }

        /// <summary>An immunity's summed chance is capped at 100 percent.</summary>
        public float ApplyImmuneToCCTypeChance(float chancePct)
        {
            return Math.Min(100f, Math.Max(0f, chancePct));
        }

        public List<BattleEntity> GetOFDPassiveEffectInstEs(IMatcher<BattleEntity> matcher)
        {
            return _currentBattleContext.GetGroup(BattleMatcher.AllOf(matcher, BattleMatcher.BattleDeckPassiveEffectOutFieldInst)).GetEntities()
                .Where(e => !e.isBattleDestroyed).ToList();
        }

        #endregion
    }
}
