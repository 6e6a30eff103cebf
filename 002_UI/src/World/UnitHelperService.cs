/*
 * Works out per-party UI stats for units and keeps them on stat entities keyed by "eid|partyID",
 * and the power formulas then read those entities. A unit's stats combine its game-data base
 * values grown to its inner level, the stage rates set on enemies, and the STAT passive effects
 * that reach it: absolute values add and rate values multiply. Passive-effect instances from
 * skills, gear, relics, the embassy and the dungeons are rebuilt by marking the old instances of
 * that parent destroyed and creating new ones through the world inst service. Every unit that
 * gained or lost an effect is then queued for a stat update through a proxy entity under the same
 * key. InitializeCache must run whenever the world is rebuilt, so that no stale entity stays in
 * either dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameData.JsonObject;
using GameEnums;

namespace World {
    /// <summary>
    /// Unit questions and upkeep for the world: the player's units, inner levels, level-up costs, the UI stats
    /// of a unit in a party (game-data base stats at its inner level, the stage's enemy rates, and the STAT passive
    /// effects that reach it), powers, and the passive-effect instances that skills, gear, relics, the embassy and
    /// the dungeons give.
    /// </summary>
    public class UnitHelperService {
        /// <summary>
        /// Stats under this party ID feed a unit's default power, and this party always gets an
        /// update proxy even when the unit is in no party.
        /// </summary>
        const string DefaultPartyID = "Default";
        readonly WorldContext _world;
        /// <summary>
        /// An entry is reused only while its entity is enabled, because a disabled entity may have
        /// gone back to the pool.
        /// </summary>
        readonly Dictionary<string, WorldEntity> _statEntities = new Dictionary<string, WorldEntity>();
        /// <summary>
        /// Keeps the last proxy made for each stat key, so repeated requests replace the same
        /// component instead of making a new entity each time.
        /// </summary>
        readonly Dictionary<string, WorldEntity> _uiStatProxies = new Dictionary<string, WorldEntity>();

        public UnitHelperService(Contexts contexts) {
            _world = contexts.world;
        }

        IWorldInstService WorldInst => _world.worldWorldInstService.instance;

        /// <summary>
        /// Forgets the stat entities and proxies kept for lookups (the world is built anew after login).
        /// </summary>
        public void InitializeCache() {
            _statEntities.Clear();
            _uiStatProxies.Clear();
        }

        public IGroup<WorldEntity> GetPlayerUnits() {
            return _world.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUnitGuid, WorldMatcher.WorldUserOwned, WorldMatcher.WorldGDUnit));
        }

        /// <summary>
        /// The level used for stats: the follow level raised by the rarity's bonus levels.
        /// </summary>
        public int GetInnerLevel(WorldEntity unitE) {
            // The rarity override that AppendEnemyBonusData sets on stage enemies takes precedence
            // over the game-data rarity.
            int rarity = unitE.hasWorldUnitRarityOverride ? (int)unitE.worldUnitRarityOverride.Value : (int)unitE.worldGDUnit.GDUnit.rarity_s;
            var bonus = Contexts.GameData.Get<UnitStatBonusLevel>(rarity);
            // The bonus row adds innerLevel - 1 levels: follow level 10 with innerLevel 3 gives
            // 12, and without a row the bonus counts as 1, so the inner level equals the follow
            // level.
            return unitE.worldUnitFollowLevel.Value + (bonus != null ? (int)bonus.innerLevel_s : 1) - 1;
        }

        // Level-up costs (UnitLevel rows by level)

        UnitLevel GetUnitLevelRow(int level) {
            // UnitLevel rows are keyed by the level itself.
            return Contexts.GameData.Get<UnitLevel>(level);
        }

        public long GetUnitLevelUpCostGold(int level) => GetUnitLevelRow(level).gold;
        public long GetUnitLevelUpCostEssence(int level) => GetUnitLevelRow(level).essence;
        /// <summary>The crystal a level costs is the level's exp.</summary>
        public long GetUnitLevelUpCostCrystal(int level) => GetUnitLevelRow(level).exp;
        public long GetUnitLevelUpCostHolyBranch(int level) => GetUnitLevelRow(level).holyBranch;

        public int GetGearMagicEnchantCostGold(string mcItemID) {
            return Contexts.GetConstant<int>("GEAR_MAGIC_ENCHANT_GOLD");
        }

        // UI stats

        static string StatKey(int eid, string partyID) => eid + "|" + partyID;

        /// <summary>
        /// The entity holding the UI stats of the unit in the party; made and filled the first time it is asked for.
        /// </summary>
        public WorldEntity GetUnitStatEntity(int eid, string partyID) {
            var key = StatKey(eid, partyID);
            // A cached entity is returned without recomputing; fresh values come from
            // CalcAndReplaceAllUIStats or from an update proxy.
            if (_statEntities.TryGetValue(key, out var statE) && statE.isEnabled)
                return statE;
            statE = _world.CreateEntity();
            statE.AddWorldUIStatInfo(eid, partyID);
            // The entity is stored before the calculation, so CalcAndReplaceAllUIStats finds and
            // fills this same entity instead of making a second one.
            _statEntities[key] = statE;
            var unitE = _world.GetEntityWithId(eid);
            // When no unit has this eid, the new entity carries only its info component and no
            // stat values.
            if (unitE != null)
                CalcAndReplaceAllUIStats(unitE, partyID);
            return statE;
        }

        public float CalcUnitUIHP(int eid, string partyID) {
            // Goes through GetUnitStatEntity, so the first call for a unit and party works out all
            // of its stats.
            return GetUnitStatEntity(eid, partyID).worldUIStatHP.Value;
        }

        /// <summary>
        /// STAT effects reaching the unit in the party: its own, and party effects of that party.
        /// </summary>
        IEnumerable<PassiveEffect_STAT> StatEffectsFor(int eid, string partyID) {
            // Owner eid -1 holds the instances given to parties, and those are kept only when
            // their party info matches; instances without party info pass for any party, and
            // effects that are not STAT drop out as null.
            return _world.GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid)
                .Concat(_world.GetEntitiesWithWorldPassiveEffectInstOwnerEid(-1))
                .Where(e => !e.isWorldDestroyed && (!e.hasWorldPassiveEffectPartyInfo || e.worldPassiveEffectPartyInfo.PartyID == partyID))
                .Select(e => e.worldPassiveEffectData.GetAsPassiveEffect_STAT())
                .Where(pe => pe != null);
        }

        /// <summary>
        /// Base stats at the inner level (value + growth per level), times the stage rates, then STAT effects:
        /// absolute ones add, rate ones (in percent) multiply the sum.
        /// </summary>
        public void CalcAndReplaceAllUIStats(WorldEntity unitE, string partyID) {
            var gd = unitE.worldGDUnit.GDUnit;
            // lv counts the levels above 1, so inner level 1 adds no growth; base AD 10 with
            // growth 2 at inner level 5 gives 10 + 2 × 4 = 18.
            int lv = GetInnerLevel(unitE) - 1;
            var stats = new Dictionary<StatTypeEnum, float> {
                [StatTypeEnum.AD] = gd.ad_s + gd.ad_up_s * lv,
                [StatTypeEnum.AP] = gd.ap_s + gd.ap_up_s * lv,
                [StatTypeEnum.HP] = gd.hp_s + gd.hp_up_s * lv,
                [StatTypeEnum.AD_DEF] = gd.ad_def_s + gd.ad_def_up_s * lv,
                [StatTypeEnum.AP_DEF] = gd.ap_def_s + gd.ap_def_up_s * lv,
                [StatTypeEnum.AD_DOD] = gd.ad_dod_s + gd.ad_dod_up_s * lv,
                [StatTypeEnum.AP_DOD] = gd.ap_dod_s + gd.ap_dod_up_s * lv,
                [StatTypeEnum.AD_HIT] = gd.ad_hit_s + gd.ad_hit_up_s * lv,
                [StatTypeEnum.AP_HIT] = gd.ap_hit_s + gd.ap_hit_up_s * lv,
                [StatTypeEnum.HP_RESTORE] = gd.hp_restore_s,
                [StatTypeEnum.CRIR] = gd.criRate_s,
                [StatTypeEnum.CRID] = gd.criDmg_s,
                [StatTypeEnum.MSPD] = gd.speed_s,
                [StatTypeEnum.ADLY] = gd.atkDelay_s,
                [StatTypeEnum.RAN] = gd.atkRange_s,
                [StatTypeEnum.COOL] = gd.skillCooltime_s,
            };
            // Only attack (AD and AP) and HP take the stage rates; AtkRate 1.5 turns AD 18 into
            // 27.
            if (unitE.hasWorldUnitStageStatRate) {
                var rate = unitE.worldUnitStageStatRate;
                stats[StatTypeEnum.AD] *= rate.AtkRate;
                stats[StatTypeEnum.AP] *= rate.AtkRate;
                stats[StatTypeEnum.HP] *= rate.HPRate;
            }
            var rates = new Dictionary<StatTypeEnum, float>();
            foreach (var pe in StatEffectsFor(unitE.id.Value, partyID)) {
                // Rate values of a stat are summed before they apply, so two +10% effects give 0.2
                // and a factor of 1.2; absolute values add straight to the base, and this also
                // creates stats that have no base entry.
                if (pe.ApplyType == StatApplyTypeEnum.RATE)
                    rates[pe.StatType] = (rates.TryGetValue(pe.StatType, out var r) ? r : 0f) + pe.value_s / 100f;
                else
                    stats[pe.StatType] = (stats.TryGetValue(pe.StatType, out var v) ? v : 0f) + pe.value_s;
            }
            // S counts a stat that is missing from a dictionary as 0, so AD 18 with +5 absolute
            // and +10% rate gives (18 + 5) × 1.1 = 25.3.
            float S(StatTypeEnum t) => (stats.TryGetValue(t, out var v) ? v : 0f) * (1f + (rates.TryGetValue(t, out var r) ? r : 0f));

            // Calling this method directly also creates and registers the stat entity when none is
            // live for the key.
            var statE = _statEntities.TryGetValue(StatKey(unitE.id.Value, partyID), out var known) && known.isEnabled ? known : null;
            if (statE == null) {
                statE = _world.CreateEntity();
                statE.AddWorldUIStatInfo(unitE.id.Value, partyID);
                _statEntities[StatKey(unitE.id.Value, partyID)] = statE;
            }
            statE.ReplaceWorldUIStatAD(S(StatTypeEnum.AD));
            statE.ReplaceWorldUIStatAP(S(StatTypeEnum.AP));
            statE.ReplaceWorldUIStatHP(S(StatTypeEnum.HP));
            statE.ReplaceWorldUIStatADDef(S(StatTypeEnum.AD_DEF));
            statE.ReplaceWorldUIStatAPDef(S(StatTypeEnum.AP_DEF));
            statE.ReplaceWorldUIStatADDod(S(StatTypeEnum.AD_DOD));
            statE.ReplaceWorldUIStatAPDod(S(StatTypeEnum.AP_DOD));
            statE.ReplaceWorldUIStatADHit(S(StatTypeEnum.AD_HIT));
            statE.ReplaceWorldUIStatAPHit(S(StatTypeEnum.AP_HIT));
            // Stats from AD_RES to AP_DMG_REDUCE, HEAL_INC and CRID_RES have no base value, so
            // they come only from STAT effects and are 0 without them.
            statE.ReplaceWorldUIStatADRes(S(StatTypeEnum.AD_RES));
            statE.ReplaceWorldUIStatAPRes(S(StatTypeEnum.AP_RES));
            statE.ReplaceWorldUIStatADAmp(S(StatTypeEnum.AD_AMP));
            statE.ReplaceWorldUIStatAPAmp(S(StatTypeEnum.AP_AMP));
            statE.ReplaceWorldUIStatADPene(S(StatTypeEnum.AD_PENE));
            statE.ReplaceWorldUIStatAPPene(S(StatTypeEnum.AP_PENE));
            statE.ReplaceWorldUIStatADIgnoreDef(S(StatTypeEnum.AD_IG_DEF));
            statE.ReplaceWorldUIStatAPIgnoreDef(S(StatTypeEnum.AP_IG_DEF));
            statE.ReplaceWorldUIStatADDmgReduce(S(StatTypeEnum.AD_DMG_REDUCE));
            statE.ReplaceWorldUIStatAPDmgReduce(S(StatTypeEnum.AP_DMG_REDUCE));
            statE.ReplaceWorldUIStatHPRestore(S(StatTypeEnum.HP_RESTORE));
            statE.ReplaceWorldUIStatHealInc(S(StatTypeEnum.HEAL_INC));
            statE.ReplaceWorldUIStatCriRate(S(StatTypeEnum.CRIR));
            statE.ReplaceWorldUIStatCriDmg(S(StatTypeEnum.CRID));
            statE.ReplaceWorldUIStatCridRes(S(StatTypeEnum.CRID_RES));
            statE.ReplaceWorldUIStatMoveSpeed(S(StatTypeEnum.MSPD));
            statE.ReplaceWorldUIStatAtkDelay(S(StatTypeEnum.ADLY));
            statE.ReplaceWorldUIStatAtkRange(S(StatTypeEnum.RAN));
            statE.ReplaceWorldUIStatCooltime(S(StatTypeEnum.COOL));
        }

        public void CalcAndReplaceAllUIStatsInParty(string partyID, TeamType team) {
            // The team picks whether the ID is looked up among the user parties or the enemy
            // parties, and an unknown ID does nothing.
            var partyE = team == TeamType.User ? WorldInst.GetUserParty(partyID) : WorldInst.GetEnemyParty(partyID);
            if (partyE == null)
                return;
            // Negative eids in the member list are empty slots and are skipped.
            foreach (var eid in partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0)) {
                var unitE = _world.GetEntityWithId(eid);
                if (unitE != null)
                    CalcAndReplaceAllUIStats(unitE, partyID);
            }
        }

        /// <summary>
        /// Asks for the unit's UI stats to be worked out again in each party it is in (and Default), by the
        /// stat system.
        /// </summary>
        public void AddUpdateUIStatProxy(int eid) {
            // Membership is checked across every party entity, user and enemy alike, so a unit in
            // several parties gets one proxy per party.
            var partyIDs = _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities()
                .Where(p => p.worldPartyUnitEids.Value.Contains(eid)).Select(p => p.worldPartyID.Value).ToList();
            // Default is added only when absent, so it is never queued twice.
            if (!partyIDs.Contains(DefaultPartyID))
                partyIDs.Add(DefaultPartyID);
            foreach (var partyID in partyIDs) {
                var id = StatKey(eid, partyID);
                // A destroyed proxy goes back to the pool and may come back as another entity: only a live proxy of this ID is reused.
                if (!_uiStatProxies.TryGetValue(id, out var proxyE) || !proxyE.isEnabled || !proxyE.hasWorldProxyUpdateUIStat || proxyE.worldProxyUpdateUIStat.ID != id) {
                    proxyE = _world.CreateEntity();
                    _uiStatProxies[id] = proxyE;
                }
                // The component is replaced even on a reused proxy, so it always carries the
                // current key, eid and party.
                proxyE.ReplaceWorldProxyUpdateUIStat(id, eid, partyID);
            }
        }

        public void AddUpdateAccountPowerProxy() {
            // Setting the flag to false and then true removes and re-adds the flag component,
            // which raises it afresh on the one existing proxy instead of making a second one.
            var proxyE = _world.GetGroup(WorldMatcher.WorldProxyUpdateAccountPower).GetSingleEntity();
            if (proxyE != null)
                proxyE.isWorldProxyUpdateAccountPower = false;
            else
                proxyE = _world.CreateEntity();
            proxyE.isWorldProxyUpdateAccountPower = true;
        }

        /// <summary>
        /// Picks again the unit with the highest inner level of the family and faction as the base of the account
        /// power, and marks it for a power update.
        /// </summary>
        public void UpdateDefaultPowerBaseUnit(string family, Faction faction) {
            // The stored dictionary is edited in place and written back by the Replace call below.
            var data = _world.worldUnitDefaultPowerBaseUnits.Data;
            var best = GetPlayerUnits().GetEntities()
                .Where(u => u.worldGDUnit.GDUnit.family_s == family && u.worldGDUnit.GDUnit.Faction == faction)
                .OrderByDescending(GetInnerLevel).FirstOrDefault();
            if (!data.ContainsKey(family))
                data[family] = new Dictionary<Faction, Tuple<int, int>>();
            // The entry stores the unit's eid and its inner level, or null when no such unit
            // exists.
            data[family][faction] = best != null ? new Tuple<int, int>(best.id.Value, GetInnerLevel(best)) : null;
            if (best != null)
                best.isWorldUnitDefaultPowerUpdateDirty = true;
            // The same dictionary object is passed back to the Replace call, which sets the
            // component again.
            _world.ReplaceWorldUnitDefaultPowerBaseUnits(data);
        }

        // Power

        public long GetUnitDefaultPower(int eid) {
            var unitE = _world.GetEntityWithId(eid);
            // The cached power is used only while the unit is not marked dirty; otherwise it is
            // worked out from the Default party stats, and this method does not store the result.
            if (unitE.hasWorldUnitDefaultPower && !unitE.isWorldUnitDefaultPowerUpdateDirty)
                return unitE.worldUnitDefaultPower.Value;
            return CalcAndGetUnitPowerV3(unitE, DefaultPartyID);
        }

        public long GetPartyPower(WorldEntity partyE) {
            long power = 0;
            // Each member's power is worked out with that party's stats, so party effects count
            // toward the total.
            foreach (var eid in partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0)) {
                var unitE = _world.GetEntityWithId(eid);
                if (unitE != null)
                    power += CalcAndGetUnitPowerV3(unitE, partyE.worldPartyID.Value);
            }
            return power;
        }

        static float TableValue<T>(int key, Func<T, float> value) where T : Base {
            var row = Contexts.GameData.Get<T>(key);
            // A missing row adds 0 to the power.
            return row != null ? value(row) : 0f;
        }

        static float TableValue<T>(string key, Func<T, float> value) where T : Base {
            var row = Contexts.GameData.Get<T>(key);
            return row != null ? value(row) : 0f;
        }

        /// <summary>
        /// Stat power of the unit's UI stats in the party (attack, defence and a tenth of HP), scaled by the
        /// level correction, plus the active and upper passive skill terms and the power of its gear.
        /// </summary>
        public long CalcAndGetUnitPowerV3(WorldEntity unitE, string partyID) {
            var statE = GetUnitStatEntity(unitE.id.Value, partyID);
            // HP counts a tenth: AD 100, AP 50, AD defence 20, AP defence 30 and HP 1000 give 100
            // + 50 + 20 + 30 + 100 = 300 before the level correction.
            float statPower = statE.worldUIStatAD.Value + statE.worldUIStatAP.Value + statE.worldUIStatADDef.Value + statE.worldUIStatAPDef.Value + statE.worldUIStatHP.Value / 10f;
            int innerLevel = GetInnerLevel(unitE);
            float power = statPower * Contexts.GameData.GetPowerCorrectionValueByUnitLevel(innerLevel);
            // The active skill term is looked up through the follow level, while the correction
            // above uses the inner level.
            power += TableValue<PowerV3ActiveSkill>(Contexts.GameData.GetActiveSkillLevelByUnitLevel(unitE.worldUnitFollowLevel.Value), r => r.value_s);
            if (unitE.hasWorldUnitUpperPassiveSkillLevel)
                power += TableValue<PowerV3UpperPassiveSkill>((int)unitE.worldUnitUpperPassiveSkillLevel.Value, r => r.value_s);
            foreach (var gearGuid in GearGuids(unitE)) {
                var gearE = _world.GetEntityWithWorldGearGuid(gearGuid);
                if (gearE != null)
                    power += CalcAndGetGearPowerV3(gearE);
            }
            // The floor is taken once, after every term has been added.
            return (long)Math.Floor(power);
        }

        public long CalcAndGetMonsterPowerV3(WorldEntity unitE, string looksVer) {
            // looksVer is passed as the party ID, so the monster's stats are looked up and cached
            // under that key.
            return CalcAndGetUnitPowerV3(unitE, looksVer);
        }

        static IEnumerable<string> GearGuids(WorldEntity unitE) {
            // Only gear slots that carry a non-empty guid are yielded, in the order GA, GB, GC.
            if (unitE.hasWorldUnitGearPartGA && !string.IsNullOrEmpty(unitE.worldUnitGearPartGA.gearGuid)) yield return unitE.worldUnitGearPartGA.gearGuid;
            if (unitE.hasWorldUnitGearPartGB && !string.IsNullOrEmpty(unitE.worldUnitGearPartGB.gearGuid)) yield return unitE.worldUnitGearPartGB.gearGuid;
            if (unitE.hasWorldUnitGearPartGC && !string.IsNullOrEmpty(unitE.worldUnitGearPartGC.gearGuid)) yield return unitE.worldUnitGearPartGC.gearGuid;
        }

        /// <summary>
        /// The gear's stat effects at its upgrade, plus the magic-craft term of its grade when it carries a craft item.
        /// </summary>
        public long CalcAndGetGearPowerV3ByGDGear(GameData.JsonObject.Gear gdGear, int upgrade, string mcItemID) {
            float power = 0f;
            foreach (var effectID in gdGear.effectIDs)
                power += Contexts.GameData.GetGearPassiveEffectStatValue(gdGear, effectID, upgrade);
            if (!string.IsNullOrEmpty(mcItemID))
                power += TableValue<PowerV3GearMC>(GradeConvert.GearGradeToName(gdGear.grade).ToString(), r => r.value_s);
            return (long)Math.Floor(power);
        }

        public long CalcAndGetGearPowerV3(WorldEntity gearE) {
            return CalcAndGetGearPowerV3ByGDGear(gearE.worldGDGear.GDGear, gearE.worldGearUpgrade.Value, gearE.worldGearMCItemID.Value);
        }

        public long CalcAndGetColdGearPowerV3(WorldEntity coldGearE) {
            // Gear without a holder is counted at upgrade 0 and without a craft item.
            return CalcAndGetGearPowerV3ByGDGear(coldGearE.worldArmoryColdGearIDObj.GDGear, 0, null);
        }

        // Enemy bonus

        /// <summary>
        /// A stage's enemy: its rarity, attack and HP rates, and gear grade and upgrade override the unit's own.
        /// </summary>
        public void AppendEnemyBonusData(WorldEntity unitE, int rarity, float atkFactor, float hpFactor, int gearGrade, int gearUpgrade) {
            // These components are read by GetInnerLevel and CalcAndReplaceAllUIStats; the stats
            // are not worked out again here.
            unitE.ReplaceWorldUnitRarityOverride(rarity);
            unitE.ReplaceWorldUnitStageStatRate(atkFactor, hpFactor);
            unitE.ReplaceWorldUnitStageGearOverride(gearGrade, gearUpgrade);
        }

        public void AppendEnemyBonusData(WorldEntity unitE, int rarity, double atkFactor, double hpFactor, int gearGrade, int gearUpgrade) {
            // The double overload narrows both factors to float and otherwise does the same work.
            AppendEnemyBonusData(unitE, rarity, (float)atkFactor, (float)hpFactor, gearGrade, gearUpgrade);
        }

        // Skills

        public void UpdateCurrentActiveSkillID(WorldEntity unitE) {
            var gd = unitE.worldGDUnit.GDUnit;
            var ids = new List<string>();
            // The list holds one ID for each of the unit's active skill slots, in slot order.
            for (int i = 0; i < gd.ActiveSkillCount; i++)
                ids.Add(gd.UnitStat.GetActiveSkillID(i));
            unitE.ReplaceWorldUnitActiveSkillCurrentID(ids);
        }

        // Passive effects

        void DestroyInsts(IEnumerable<WorldEntity> instEs) {
            // The query is copied to a list before any flag is set, so the lazily filtered
            // sequence is not enumerated while entities change.
            foreach (var instE in instEs.ToList())
                instE.isWorldDestroyed = true;
        }

        IEnumerable<WorldEntity> InstsOfType(PassiveEffectParentType parentType) {
            return _world.GetEntitiesWithWorldPassiveEffectInstParentType(parentType).Where(e => !e.isWorldDestroyed);
        }

        /// <summary>Effects the unit's skills give: its own instances and those it gives its parties.</summary>
        IEnumerable<WorldEntity> InstsFromUnit(PassiveEffectParentType parentType, int eid) {
            // && binds tighter than ||: the unit's own instances that have no party info, or any
            // instance this unit gave to a party.
            return InstsOfType(parentType).Where(e => e.worldPassiveEffectInst.OwnerEid == eid && !e.hasWorldPassiveEffectPartyInfo
                || e.hasWorldPassiveEffectPartyInfo && e.worldPassiveEffectPartyInfo.PartyOwnerEid == eid);
        }

        void UpdateStatsOf(IEnumerable<int> eids) {
            foreach (var eid in eids.Where(eid => eid >= 0).Distinct())
                AddUpdateUIStatProxy(eid);
        }

        public void InitializeSelfUseTypeUnitHashtagPsvEffInsts(WorldEntity unitE) {
            var eid = unitE.id.Value;
            // Only SELF hashtag effects are rebuilt, and no stat update is queued here.
            DestroyInsts(InstsFromUnit(PassiveEffectParentType.HASHTAG, eid));
            foreach (var pe in unitE.worldGDUnit.GDUnit.HashtagEffects.Where(pe => pe.UseType == PsvEffUseType.SELF))
                WorldInst.CreateWorldInstPassiveEffectInstForUnit(eid, PassiveEffectParentType.HASHTAG, unitE.worldGDUnit.GDUnit.id_s, pe);
        }

        public void ResetAndCreatePsvEffForUnitByNewPassiveSkill(WorldEntity unitE) {
            var eid = unitE.id.Value;
            // Owners are gathered before the old instances are destroyed, so units that lose an
            // effect also get their stats updated.
            var owners = InstsFromUnit(PassiveEffectParentType.NEW_PASSIVE_SKILL, eid).Select(e => e.worldPassiveEffectInst.OwnerEid).ToList();
            DestroyInsts(InstsFromUnit(PassiveEffectParentType.NEW_PASSIVE_SKILL, eid));
            int unitLevel = unitE.worldUnitFollowLevel.Value;
            foreach (var psv in Contexts.GameData.GetAvailV3PassiveSkills(unitE.worldGDUnit.GDUnit.id_s, unitLevel)) {
                int openedLv = Contexts.GameData.GetPassiveSkillV3OpenLv(psv.skillNo_s, psv.skillLv_s);
                // Skills whose open level is above the unit's follow level make no instances.
                if (unitLevel < openedLv)
                    continue;
                foreach (var pe in psv.Effects)
                    foreach (var instE in WorldInst.CreateWorldInstPassiveEffectInstForUnit(eid, PassiveEffectParentType.NEW_PASSIVE_SKILL, psv.id_s, pe)) {
                        instE.AddWorldPassiveEffectOpenedLv(openedLv);
                        // Units that receive a new instance are added, so party members are
                        // updated along with the unit.
                        owners.Add(instE.worldPassiveEffectInst.OwnerEid);
                    }
            }
            // The unit itself is always queued, even when it had no instances before or after.
            owners.Add(eid);
            UpdateStatsOf(owners);
        }

        public void ResetAndCreatePsvEffForUnitByUpperPassiveSkill(WorldEntity unitE) {
            var eid = unitE.id.Value;
            var owners = InstsFromUnit(PassiveEffectParentType.UPPER_PASSIVE_SKILL, eid).Select(e => e.worldPassiveEffectInst.OwnerEid).ToList();
            DestroyInsts(InstsFromUnit(PassiveEffectParentType.UPPER_PASSIVE_SKILL, eid));
            int upperLv = unitE.worldUnitUpperPassiveSkillLevel.Value;
            string groupID = unitE.worldGDUnit.GDUnit.upperPassiveSkillID_s;
            // An upper level of 0 or an empty group ID gives no new effects, but the old instances
            // are still destroyed.
            var upper = upperLv > 0 && !string.IsNullOrEmpty(groupID) ? Contexts.GameData.GetUpperPassiveSkillV3(groupID, upperLv) : null;
            if (upper != null)
                foreach (var pe in upper.Effects)
                    owners.AddRange(WorldInst.CreateWorldInstPassiveEffectInstForUnit(eid, PassiveEffectParentType.UPPER_PASSIVE_SKILL, upper.id_s, pe).Select(e => e.worldPassiveEffectInst.OwnerEid));
            owners.Add(eid);
            UpdateStatsOf(owners);
        }

        /// <summary>
        /// Party effects of the members' skills are given again to the members of this party alone.
        /// </summary>
        void UpdatePartyEffects(WorldEntity partyE) {
            var partyID = partyE.worldPartyID.Value;
            // Only the skill-given party instances of this party are destroyed, so the effects
            // given to other parties stay as they are.
            DestroyInsts(_world.GetGroup(WorldMatcher.WorldPassiveEffectPartyInfo).GetEntities()
                .Where(e => e.worldPassiveEffectPartyInfo.PartyID == partyID && e.hasWorldPassiveEffectInst
                    && (e.worldPassiveEffectInst.ParentType == PassiveEffectParentType.NEW_PASSIVE_SKILL || e.worldPassiveEffectInst.ParentType == PassiveEffectParentType.UPPER_PASSIVE_SKILL)));
            var members = partyE.worldPartyUnitEids.Value.Where(eid => eid >= 0).Distinct().ToList();
            foreach (var eid in members) {
                var unitE = _world.GetEntityWithId(eid);
                if (unitE == null || !unitE.hasWorldGDUnit)
                    continue;
                int unitLevel = unitE.worldUnitFollowLevel.Value;
                foreach (var psv in Contexts.GameData.GetAvailV3PassiveSkills(unitE.worldGDUnit.GDUnit.id_s, unitLevel)) {
                    int openedLv = Contexts.GameData.GetPassiveSkillV3OpenLv(psv.skillNo_s, psv.skillLv_s);
                    if (unitLevel < openedLv)
                        continue;
                    // Effects with UseType SELF are left out, and the rest are created with this
                    // party's ID.
                    foreach (var pe in psv.Effects.Where(pe => pe.UseType != PsvEffUseType.SELF))
                        foreach (var instE in WorldInst.CreateWorldInstPassiveEffectInstForUnit(eid, PassiveEffectParentType.NEW_PASSIVE_SKILL, psv.id_s, pe, partyID))
                            instE.AddWorldPassiveEffectOpenedLv(openedLv);
                }
            }
            // Only the present members are queued for a stat update.
            UpdateStatsOf(members);
        }

        public void UpdatePassiveEffectByUserPartyMemberChange(WorldEntity partyE) {
            UpdatePartyEffects(partyE);
        }

        public void UpdatePassiveEffectByEnemyPartyMemberChange(WorldEntity partyE) {
            UpdatePartyEffects(partyE);
        }

        /// <summary>
        /// The gear's basic stat effects go to the unit wearing it, each with its value at the gear's upgrade.
        /// </summary>
        public void UpdateGearBasicPsvEffInst(WorldEntity gearE) {
            var gearGuid = gearE.worldGearGuid.Value;
            // The units that held this gear's effects are gathered before the instances are
            // destroyed, so an unequipped unit loses the stats.
            var oldOwners = InstsOfType(PassiveEffectParentType.GEAR).Where(e => e.worldPassiveEffectInst.ParentID == gearGuid).Select(e => e.worldPassiveEffectInst.OwnerEid).ToList();
            DestroyInsts(InstsOfType(PassiveEffectParentType.GEAR).Where(e => e.worldPassiveEffectInst.ParentID == gearGuid));
            var unitE = string.IsNullOrEmpty(gearE.worldGearUnitGuid.Value) ? null : _world.GetEntityWithWorldUnitGuid(gearE.worldGearUnitGuid.Value);
            // Gear that is unequipped, that names a missing unit or that is destroyed ends with no
            // instances.
            if (unitE != null && !gearE.isWorldDestroyed) {
                var gdGear = gearE.worldGDGear.GDGear;
                foreach (var effectID in gdGear.effectIDs) {
                    var pe = Contexts.GameData.GameData.GetPE(effectID);
                    if (pe == null)
                        continue;
                    // The first instance made for the wearer is the one that gets the basic stat
                    // value.
                    var instE = WorldInst.CreateWorldInstPassiveEffectInstForUnit(unitE.id.Value, PassiveEffectParentType.GEAR, gearGuid, pe).First();
                    instE.AddWorldPassiveEffectGearBasicStat(Contexts.GameData.GetGearPassiveEffectStatValue(gdGear, effectID, gearE.worldGearUpgrade.Value));
                }
                // The wearer is queued as well, so equipping gear updates the new holder.
                oldOwners.Add(unitE.id.Value);
            }
            UpdateStatsOf(oldOwners);
        }

        public void UpdateUnitAllGearPsvEffInst(WorldEntity unitE) {
            foreach (var gearGuid in GearGuids(unitE)) {
                var gearE = _world.GetEntityWithWorldGearGuid(gearGuid);
                if (gearE != null)
                    UpdateGearBasicPsvEffInst(gearE);
            }
        }

        List<WorldEntity> UserParties() {
            // Enemy parties get no party-wide effects.
            return _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities().Where(p => !p.isWorldPartyEnemy).ToList();
        }

        /// <summary>
        /// Effects that reach every user party (relics, relic sets, embassy, dungeon buffs) are made again.
        /// </summary>
        void ResetPartyWideEffects(PassiveEffectParentType parentType, Func<WorldEntity, bool> isOld, IEnumerable<(string parentID, GameData.JsonObject.PassiveEffect pe)> effects) {
            // isOld picks which instances of the parent type are replaced, and e => true replaces
            // all of them.
            var old = InstsOfType(parentType).Where(isOld).ToList();
            var owners = old.Select(e => e.worldPassiveEffectInst.OwnerEid).ToList();
            DestroyInsts(old);
            var parties = UserParties();
            foreach (var (parentID, pe) in effects)
                owners.AddRange(WorldInst.CreateWorldInstPassiveEffectInstForParties(parties, parentType, parentID, pe).Select(e => e.worldPassiveEffectInst.OwnerEid));
            UpdateStatsOf(owners);
        }

        public void ResetAndCreatePsvEffByUserRelicNew() {
            ResetPartyWideEffects(PassiveEffectParentType.RELIC, e => true,
                _world.GetUserRelicsDisplayed().SelectMany(r => r.worldGDRelic.Value.Effects.Select(pe => ((string)r.worldRelicGuid.Value, pe))).ToList());
        }

        /// <summary>
        /// A relic set is in effect when every relic of the set is displayed.
        /// </summary>
        public void UpdateUserRelicSetEffect(List<string> displayedUserRelicGuids) {
            // Holds the relic type IDs of the displayed relics, and guids with no relic entity are
            // skipped.
            var typeIDs = new HashSet<string>(displayedUserRelicGuids
                .Select(guid => _world.GetEntityWithWorldRelicGuid(guid)).Where(r => r != null).Select(r => (string)r.worldGDRelic.Value.id_s));
            var setIDs = Contexts.GameData.GetList<RelicSet>()
                .Where(set => set.RelicsInSet != null && set.RelicsInSet.Count > 0 && set.RelicsInSet.All(r => typeIDs.Contains(r.id_s)))
                .Select(set => set.id_s).ToList();
            // Only the active set IDs are recorded; ResetAndCreatePsvEffByUserRelicSetEffectNew
            // turns them into effects.
            _world.ReplaceWorldRelicUserSetEffect(setIDs);
        }

        public void ResetAndCreatePsvEffByUserRelicSetEffectNew() {
            ResetPartyWideEffects(PassiveEffectParentType.RELIC_SET, e => true,
                _world.worldRelicUserSetEffect.RelicSetIDs.Select(id => Contexts.GameData.Get<RelicSet>((string)id)).Where(set => set != null)
                    .SelectMany(set => set.Effects.Select(pe => ((string)set.id_s, pe))).ToList());
        }

        public void ResetAndCreatePsvEffByUserEmbassySkillNew(string region, string skill, int level) {
            // The parent ID joins region and skill with an underscore, so region "A" and skill "B"
            // give "A_B".
            var parentID = region + "_" + skill;
            var effects = level > 0
                ? Contexts.GameData.GetEmbassyRegionSkillEffectsActive(region, skill, level).Where(eff => eff.Effect != null).Select(eff => (parentID, eff.Effect)).ToList()
                : new List<(string, GameData.JsonObject.PassiveEffect)>();
            // Only this skill's instances are replaced, so other embassy skills keep theirs; level
            // 0 just removes them.
            ResetPartyWideEffects(PassiveEffectParentType.EMBASSY_SKILL, e => e.worldPassiveEffectInst.ParentID == parentID, effects);
        }

        public void UpdateUserAbyssEffects() {
            var abyssNo = _world.worldInfiDgnAbyss.Number;
            // A null buff list counts as empty, buffs at level 0 are skipped, and IDs with no
            // AbyssBuff row are dropped.
            var effects = (_world.worldInfiDgnAbyssBuff.Buffs ?? new List<FF.Res.RoomMgr.InfiDgn.Buff>())
                .Where(b => b.level > 0)
                .Select(b => Contexts.GameData.Get<AbyssBuff>(AbyssBuff.GetAbyssBuffID(abyssNo, b.spe, b.level))).Where(buff => buff != null)
                .SelectMany(buff => buff.Effects.Select(pe => ((string)buff.id_s, pe))).ToList();
            ResetPartyWideEffects(PassiveEffectParentType.ABYSS, e => true, effects);
        }

        public void UpdateUserNightmareEffects() {
            // An empty effect list means this call only destroys every NIGHTMARE instance and
            // updates the stats of the units that held them.
            ResetPartyWideEffects(PassiveEffectParentType.NIGHTMARE, e => true, new List<(string, GameData.JsonObject.PassiveEffect)>());
        }

        public void UpdateUserClashEffects() {
            // As with NIGHTMARE, every ASSAULT instance is removed and no new ones are created.
            ResetPartyWideEffects(PassiveEffectParentType.ASSAULT, e => true, new List<(string, GameData.JsonObject.PassiveEffect)>());
        }
    }
}
