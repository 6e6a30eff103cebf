using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;

namespace World
{
    /// <summary>
    /// Unit helper of the world context: the player's units, the displayed (UI) stats of a unit per
    /// party, unit/party/gear power, level-up costs and the current active skill.
    /// Stats are the game-data base values plus the per-level growth (base + up * (level - 1)),
    /// scaled by the stage stat rates that AppendEnemyBonusData puts on enemy units. Power is the plain sum of
    /// the combat stats (no passive-effect instances are built here: the passive-effect entry points
    /// queue a stat refresh of the units they touch).
    /// </summary>
    public class UnitHelperService
    {
        readonly Contexts _contexts;
        IGroup<WorldEntity> _playerUnits;

        public UnitHelperService(Contexts contexts)
        {
            _contexts = contexts;
        }

        WorldContext World => _contexts.world;

        public void InitializeCache()
        {
            _playerUnits = null;
        }

        /// <summary>The user's own units (unit game data, a guid, owned by the user).</summary>
        public IGroup<WorldEntity> GetPlayerUnits()
        {
            if (_playerUnits == null)
                _playerUnits = World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldGDUnit, WorldMatcher.WorldUnitGuid, WorldMatcher.WorldUserOwned));
            return _playerUnits;
        }

        /// <summary>The level the stats are read at: the follow (synced) level, else the body level.</summary>
        public int GetInnerLevel(WorldEntity unitE)
        {
            if (unitE.hasWorldUnitFollowLevel) return unitE.worldUnitFollowLevel.Value;
            if (unitE.hasWorldUnitBodyLevel) return unitE.worldUnitBodyLevel.Value;
            return 1;
        }

        public void AppendEnemyBonusData(WorldEntity worldInstUnitEntity, int rarity, double atkFactor, double hpFactor, int gearGrade, int gearUpgrade)
        {
            worldInstUnitEntity.ReplaceWorldUnitRarityOverride(rarity);
            worldInstUnitEntity.ReplaceWorldUnitStageStatRate((float)atkFactor, (float)hpFactor);
            worldInstUnitEntity.ReplaceWorldUnitStageGearOverride(gearGrade, gearUpgrade);
        }

        /// <summary>The stat entity of a unit in a party, made and filled on first use.</summary>
        public WorldEntity GetUnitStatEntity(int worldInstUnitEid, string worldInstPartyID)
        {
            foreach (var e in World.GetGroup(WorldMatcher.WorldUIStatInfo).GetEntities())
                if (e.worldUIStatInfo.OwnerUnitEID == worldInstUnitEid && e.worldUIStatInfo.PartyID == worldInstPartyID)
                    return e;
            var unitE = World.GetEntityWithId(worldInstUnitEid);
            if (unitE == null) return null;
            var statE = World.CreateEntity();
            statE.AddWorldUIStatInfo(worldInstUnitEid, worldInstPartyID);
            FillStats(statE, unitE);
            return statE;
        }

        public void CalcAndReplaceAllUIStats(WorldEntity unitE, string partyID)
        {
            var statE = GetUnitStatEntity(unitE.id.Value, partyID);
            if (statE != null) FillStats(statE, unitE);
        }

        public void CalcAndReplaceAllUIStatsInParty(string partyID, GameEnums.TeamType teamType)
        {
            CalcAndReplaceAllUIStatsInParty(partyID);
        }

        public void CalcAndReplaceAllUIStatsInParty(string partyID)
        {
            foreach (var e in World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldPartyID, WorldMatcher.WorldPartyUnitEids)).GetEntities())
            {
                if (e.worldPartyID.Value != partyID) continue;
                foreach (var eid in e.worldPartyUnitEids.Value)
                {
                    var unitE = World.GetEntityWithId(eid);
                    if (unitE != null) CalcAndReplaceAllUIStats(unitE, partyID);
                }
            }
        }

        public float CalcUnitUIHP(int eid, string partyID)
        {
            var statE = GetUnitStatEntity(eid, partyID);
            return statE != null && statE.hasWorldUIStatHP ? (float)statE.worldUIStatHP.Value : 0f;
        }

        void FillStats(WorldEntity statE, WorldEntity unitE)
        {
            var gd = unitE.worldGDUnit.GDUnit;
            int lv = GetInnerLevel(unitE);
            float atk = unitE.hasWorldUnitStageStatRate ? (float)unitE.worldUnitStageStatRate.AtkRate : 1f;
            float hp = unitE.hasWorldUnitStageStatRate ? (float)unitE.worldUnitStageStatRate.HPRate : 1f;
            Func<float, float, float> grow = (b, up) => b + up * (lv - 1);

            statE.ReplaceWorldUIStatHP(grow(gd.hp_s, gd.hp_up_s) * hp);
            statE.ReplaceWorldUIStatAD(grow(gd.ad_s, gd.ad_up_s) * atk);
            statE.ReplaceWorldUIStatAP(grow(gd.ap_s, gd.ap_up_s) * atk);
            statE.ReplaceWorldUIStatADDef(grow(gd.ad_def_s, gd.ad_def_up_s));
            statE.ReplaceWorldUIStatAPDef(grow(gd.ap_def_s, gd.ap_def_up_s));
            statE.ReplaceWorldUIStatADDod(grow(gd.ad_dod_s, gd.ad_dod_up_s));
            statE.ReplaceWorldUIStatAPDod(grow(gd.ap_dod_s, gd.ap_dod_up_s));
            statE.ReplaceWorldUIStatADHit(grow(gd.ad_hit_s, gd.ad_hit_up_s));
            statE.ReplaceWorldUIStatAPHit(grow(gd.ap_hit_s, gd.ap_hit_up_s));
            statE.ReplaceWorldUIStatHPRestore(gd.hp_restore_s);
            statE.ReplaceWorldUIStatCriRate(gd.criRate_s);
            statE.ReplaceWorldUIStatCriDmg(gd.criDmg_s);
            statE.ReplaceWorldUIStatMoveSpeed(gd.speed_s);
            statE.ReplaceWorldUIStatAtkRange(gd.atkRange_s);
            statE.ReplaceWorldUIStatAtkDelay(gd.atkDelay_s);
            statE.ReplaceWorldUIStatCooltime(gd.skillCooltime_s);
            statE.ReplaceWorldUIStatTotalAtk(statE.worldUIStatAD.Value + statE.worldUIStatAP.Value);
            statE.ReplaceWorldUIStatTotalDef(statE.worldUIStatADDef.Value + statE.worldUIStatAPDef.Value);
            statE.ReplaceWorldUIStatTotalDod(statE.worldUIStatADDod.Value + statE.worldUIStatAPDod.Value);
            statE.ReplaceWorldUIStatTotalHit(statE.worldUIStatADHit.Value + statE.worldUIStatAPHit.Value);
        }

        /// <summary>Sum of the combat stats of the unit's stat entity in the party.</summary>
        public long CalcAndGetUnitPowerV3(WorldEntity unitE, string partyID)
        {
            var s = GetUnitStatEntity(unitE.id.Value, partyID);
            if (s == null) return 0;
            double sum = s.worldUIStatHP.Value + s.worldUIStatAD.Value + s.worldUIStatAP.Value
                + s.worldUIStatADDef.Value + s.worldUIStatAPDef.Value + s.worldUIStatADDod.Value + s.worldUIStatAPDod.Value
                + s.worldUIStatADHit.Value + s.worldUIStatAPHit.Value;
            return (long)Math.Floor(sum);
        }

        public long CalcAndGetMonsterPowerV3(WorldEntity unitE, string looksVer)
        {
            CalcAndReplaceAllUIStats(unitE, looksVer);
            return CalcAndGetUnitPowerV3(unitE, looksVer);
        }

        public long GetUnitDefaultPower(int eid)
        {
            var unitE = World.GetEntityWithId(eid);
            if (unitE == null) return 0;
            if (unitE.hasWorldUnitDefaultPower && !unitE.isWorldUnitDefaultPowerUpdateDirty) return unitE.worldUnitDefaultPower.Value;
            return CalcAndGetUnitPowerV3(unitE, "Default");
        }

        public long GetPartyPower(WorldEntity partyE)
        {
            if (partyE == null || !partyE.hasWorldPartyUnitEids) return 0;
            string partyID = partyE.hasWorldPartyID ? partyE.worldPartyID.Value : "Default";
            long power = 0;
            foreach (var eid in partyE.worldPartyUnitEids.Value)
            {
                var unitE = World.GetEntityWithId(eid);
                if (unitE != null) power += CalcAndGetUnitPowerV3(unitE, partyID);
            }
            return power;
        }

        /// <summary>Sum of the gear's effect stat values at its upgrade.</summary>
        public long CalcAndGetGearPowerV3ByGDGear(GameData.JsonObject.Gear gdGear, int upgrade, string mcItemID)
        {
            if (gdGear == null || gdGear.effectIDs == null) return 0;
            double sum = 0;
            foreach (var effectID in gdGear.effectIDs)
                sum += _contexts.meta.metaGameDataService.instance.GetGearPassiveEffectStatValue(gdGear, effectID, upgrade, false);
            return (long)Math.Floor(sum);
        }

        public long CalcAndGetGearPowerV3(WorldEntity gearE) =>
            CalcAndGetGearPowerV3ByGDGear(gearE.worldGDGear.GDGear, gearE.hasWorldGearUpgrade ? (int)gearE.worldGearUpgrade.Value : 0, null);

        public long CalcAndGetColdGearPowerV3(WorldEntity coldGearE) =>
            CalcAndGetGearPowerV3ByGDGear(coldGearE.worldArmoryColdGearIDObj.GDGear, coldGearE.worldArmoryColdGearIDObj.CGIDObj.upgrade, coldGearE.worldArmoryColdGearIDObj.CGIDObj.mcItemID);

        /// <summary>Gold for a magic enchant with the given item: that item's listed price.</summary>
        public int GetGearMagicEnchantCostGold(string mcItemID)
        {
            var item = _contexts.meta.metaGameDataService.instance.Get<Item>(mcItemID);
            return item != null ? item.sellPriceAmt : 0;
        }

        // Level-up costs: the UnitLevel row of the level being left.
        UnitLevel LevelRow(int level) => _contexts.meta.metaGameDataService.instance.Get<UnitLevel>(level);
        public long GetUnitLevelUpCostCrystal(int level) => LevelRow(level)?.exp ?? 0;
        public long GetUnitLevelUpCostEssence(int level) => LevelRow(level)?.essence ?? 0;
        public long GetUnitLevelUpCostGold(int level) => LevelRow(level)?.gold ?? 0;
        public int GetUnitLevelUpCostHolyBranch(int level) => LevelRow(level)?.holyBranch ?? 0;

        /// <summary>For each active-skill group of the unit, the row of the highest unit level reached.</summary>
        public void UpdateCurrentActiveSkillID(WorldEntity unitE)
        {
            var stat = unitE.worldGDUnit.GDUnit.UnitStat;
            int lv = GetInnerLevel(unitE);
            var rows = _contexts.meta.metaGameDataService.instance.GetTable<UnitActiveSkill>().GetRows();
            var ids = new List<string>();
            for (int i = 0; i < stat.ActiveSkillCount; i++)
            {
                string group = stat.GetActiveSkillID(i);
                var row = rows.Where(r => r.groupID_s == group && r.unitLv_s <= lv).OrderByDescending(r => (int)r.unitLv_s).FirstOrDefault();
                if (row != null) ids.Add(row.id);
            }
            unitE.ReplaceWorldUnitActiveSkillCurrentID(ids);
        }

        public void AddUpdateUIStatProxy(int unitEid) => AddUpdateUIStatProxy(unitEid, "Default");

        void AddUpdateUIStatProxy(int unitEid, string partyID)
        {
            string id = unitEid + "/" + partyID;
            foreach (var e in World.GetGroup(WorldMatcher.WorldProxyUpdateUIStat).GetEntities())
                if (e.worldProxyUpdateUIStat.ID == id) return;
            World.CreateEntity().AddWorldProxyUpdateUIStat(id, unitEid, partyID);
        }

        public void AddUpdateAccountPowerProxy()
        {
            World.CreateEntity().isWorldProxyUpdateAccountPower = true;
        }

        /// <summary>Picks again the highest-level user unit of the family and faction as its default-power base.</summary>
        public void UpdateDefaultPowerBaseUnit(string family, GameEnums.Faction faction)
        {
            var best = GetPlayerUnits().GetEntities()
                .Where(e => e.worldGDUnit.GDUnit.family_s == family && e.worldGDUnit.GDUnit.Faction == faction)
                .OrderByDescending(GetInnerLevel).FirstOrDefault();
            var data = World.worldUnitDefaultPowerBaseUnits.Data;
            data[family][faction] = best == null ? null : new Tuple<int, int>(best.id.Value, GetInnerLevel(best));
            if (best != null) best.isWorldUnitDefaultPowerUpdateDirty = true;
        }

        // Passive-effect entry points: the effects change the units' stats, so their stats are refreshed.
        void RefreshParty(WorldEntity partyE)
        {
            if (partyE == null || !partyE.hasWorldPartyUnitEids) return;
            string partyID = partyE.hasWorldPartyID ? partyE.worldPartyID.Value : "Default";
            foreach (var eid in partyE.worldPartyUnitEids.Value) AddUpdateUIStatProxy(eid, partyID);
        }

        void RefreshPlayerUnits()
        {
            foreach (var e in GetPlayerUnits().GetEntities()) AddUpdateUIStatProxy(e.id.Value);
        }

        void RefreshGearOwner(WorldEntity gearE)
        {
            if (!gearE.hasWorldGearUnitGuid) return;
            var owner = GetPlayerUnits().GetEntities().FirstOrDefault(u => u.worldUnitGuid.Value == gearE.worldGearUnitGuid.Value);
            if (owner != null) AddUpdateUIStatProxy(owner.id.Value);
        }

        public void UpdatePassiveEffectByUserPartyMemberChange(WorldEntity partyE) => RefreshParty(partyE);
        public void UpdatePassiveEffectByEnemyPartyMemberChange(WorldEntity partyE) => RefreshParty(partyE);
        public void ResetAndCreatePsvEffForUnitByNewPassiveSkill(WorldEntity unitE) => AddUpdateUIStatProxy(unitE.id.Value);
        public void ResetAndCreatePsvEffForUnitByUpperPassiveSkill(WorldEntity unitE) => AddUpdateUIStatProxy(unitE.id.Value);
        public void InitializeSelfUseTypeUnitHashtagPsvEffInsts(WorldEntity unitE) => AddUpdateUIStatProxy(unitE.id.Value);
        public void UpdateUnitAllGearPsvEffInst(WorldEntity unitE) => AddUpdateUIStatProxy(unitE.id.Value);
        public void UpdateGearBasicPsvEffInst(WorldEntity gearE) => RefreshGearOwner(gearE);
        public void UpdateUserRelicSetEffect(List<string> displayedUserRelicGuids) => RefreshPlayerUnits();
        public void ResetAndCreatePsvEffByUserRelicNew() => RefreshPlayerUnits();
        public void ResetAndCreatePsvEffByUserRelicSetEffectNew() => RefreshPlayerUnits();
        public void ResetAndCreatePsvEffByUserEmbassySkillNew(string region, string skill, int level) => RefreshPlayerUnits();
        public void UpdateUserAbyssEffects() => RefreshPlayerUnits();
        public void UpdateUserNightmareEffects() => RefreshPlayerUnits();
        public void UpdateUserClashEffects() => RefreshPlayerUnits();
    }
}
