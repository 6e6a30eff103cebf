/*
 * Extends the world context with player-state helpers for gacha costs, gear and cold gear, hero
 * state flags, hero stats, hero growth, idle-reward stacking and inventory items. Most lookups are
 * get-or-create: a keyed entity is fetched through its index, and if it is missing it is created
 * with zero or false defaults, so reading a value can add an entity. Mutating calls usually change
 * the local entity first and then send the matching request through
 * Contexts.Start.Server.CallSeqNoAPI. On success, some callbacks feed the response into
 * ApplyChanges. Idle-reward figures combine zone config from Contexts.GameData with reward buffs
 * and the current VipLevel bonuses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

using FENVOLIA.Backend;
using FENVOLIA.Util;

using GameData.JsonObject;
using FF;
using FF.GameLog;
using FF.GameLog.LogData;
using FF.Backend;
using FF.Param;
using FF.Res;
using FF.Types;
using Valu = FF.Types.Valu;
using Gear = GameData.JsonObject.Gear;
using FieldUpdateIdleStack = FF.Res.FieldUpdateIdleStack;
using FieldGetFreeIdleStackInfo = FF.Res.FieldGetFreeIdleStackInfo;

public sealed partial class WorldContext : Entitas.Context<WorldEntity>, GameData.JsonObject.IUnlockState {

    /// <summary>
    /// Sums, over every unlocked train's menus and runs, the repeat count of each item-typed cost
    /// (Cost1 and Cost2 separately). Runs that share the same item each add that item's count
    /// again. Currency or other non-ITM costs and null costs are skipped.
    /// </summary>
    public long GetGachaAvailCountByItemCost() {
        List<GachaTrainType> trains = Contexts.GameData.GetList<GachaTrainType>();
        long rtn = 0;
        foreach (GachaTrainType train in trains) {
            // Locked trains contribute nothing, so their runs never count toward the total.
            if (IsUnlockTrain(train.id)) {
                foreach (GachaMenu menu in train.Menus) {
                    foreach (GachaRun run in menu.Runs) {
                        if (run.Cost1Valu != null && run.Cost1Valu.Category == Valu.Category.ITM)
                            rtn += Contexts.World.GetConsumableRepeatCount(run.Cost1Valu);
                        if (run.Cost2Valu != null && run.Cost2Valu.Category == Valu.Category.ITM)
                            rtn += Contexts.World.GetConsumableRepeatCount(run.Cost2Valu);
                    }
                }
            }
        }
        return rtn;
    }
    /// <summary>
    /// Only FREE_TRAIN and PICKUP_TRAIN map to an unlock key. Any other train ID leaves the key
    /// empty and is treated as unlocked.
    /// </summary>
    public bool IsUnlockTrain(string trainTypeId) {
        string unlockedInfoId = "";
        switch (trainTypeId) {
            case "FREE_TRAIN": unlockedInfoId = "station_friend_gatch"; break;
            case "PICKUP_TRAIN": unlockedInfoId = "station_pickup_gatch"; break;
        }
        if (string.IsNullOrEmpty(unlockedInfoId)) return true;
        return Contexts.World.IsUnlocked(unlockedInfoId);
    }

    /// <summary>
    /// Looks up the cold-gear entity by its string ID through the index, creating it on first use
    /// with a zero count and the new-added flag off. The parsed ID and its Gear config are stored
    /// alongside so later filters do not re-parse.
    /// </summary>
    public WorldEntity GetColdGearEntity(string cgID) {
        WorldEntity e = GetEntityWithWorldArmoryColdGearID(cgID);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldArmoryColdGearID(cgID);
            FF.Types.ColdGearID id = FF.Types.ColdGearID.ParseColdGearID(cgID);
            Gear gGear = Contexts.GameData.Get<Gear>(id.gearID);
            e.AddWorldArmoryColdGearIDObj(id, gGear);
            e.AddWorldArmoryColdGearCount(0);
            e.AddWorldConfNewAdded(false);
        }
        return e;
    }

    public List<WorldEntity> GetGearEsForSpecialtyOlderFirst(GameEnums.Specialty specialty) {
        // Filters all owned gear entities by the specialty of their gear config. The group's own
        // order is kept, and no sort is applied here.
        return Contexts.World.GetGroup(WorldMatcher.WorldGearGuid).GetEntities().Where(entity => entity.worldGDGear.GDGear.Specialty == specialty).ToList();
    }

    public List<WorldEntity> GetColdGearEsForSpecialty(GameEnums.Specialty specialty) {
        // Only cold-gear entries with a positive count are returned. Entities created by
        // GetColdGearEntity with a zero count are excluded.
        return Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID).GetEntities().Where(e => e.worldArmoryColdGearIDObj.GDGear.Specialty == specialty && e.worldArmoryColdGearCount.Value > 0).ToList();
    }

    /// <summary>
    /// Clears the new-added flag locally on every gear of the given part that had it set. The
    /// collected GUIDs are then sent to the server in one request.
    /// </summary>
    public void UnsetNewAddedForGearPart(string gearPart) {
        List<string> gearGuids = new List<string>();
        foreach (WorldEntity e in Contexts.World.GetGroup(WorldMatcher.WorldGearGuid).GetEntities()) {
            if (e.worldGDGear.GDGear.part == gearPart && e.hasWorldConfNewAdded && e.worldConfNewAdded.Value) {
                gearGuids.Add(e.worldGearGuid.Value);
                e.ReplaceWorldConfNewAdded(false);
            }
        }
        // With nothing cleared, no request is made.
        if (gearGuids.Count == 0) return;
        var param = new FF.Param.GearUnsetNewAdded() {
            gearGuids = gearGuids,
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.GearUnsetNewAdded>("gear/unsetNewAdded", param, (L3FuncRes l3FuncRes) => {
            var funcRes = l3FuncRes.FuncResFromL3Res<FuncResBase>();
        });
    }

    public int GetGearCountNotEquipped() {
        // Counts gear whose unit GUID is null or empty, that is, gear not attached to a unit.
        return Contexts.World.GetGroup(WorldMatcher.WorldGearGuid).GetEntities().Where(entity => string.IsNullOrEmpty(entity.worldGearUnitGuid.Value)).Count();
    }
    /// <summary>
    /// Get-or-create for a boolean hero-state key. A key never seen before reads as false.
    /// </summary>
    public WorldEntity GetHeroStateBoolEntity(string key) {
        WorldEntity e = GetEntityWithWorldHeroStateBoolKey(key);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldHeroStateBoolKey(key);
            e.AddWorldHeroStateBoolValue(false);
        }
        return e;
    }

    public bool GetHeroStateBoolValue(string key) {
        return GetHeroStateBoolEntity(key).worldHeroStateBoolValue.Value;
    }

    /// <summary>
    /// Same get-or-create scheme for integer hero-state keys, defaulting to 0.
    /// </summary>
    public WorldEntity GetHeroStateIntEntity(string key) {
        WorldEntity e = GetEntityWithWorldHeroStateIntKey(key);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldHeroStateIntKey(key);
            e.AddWorldHeroStateIntValue(0);
        }
        return e;
    }

    public long GetHeroStateIntValue(string key) {
        return GetHeroStateIntEntity(key).worldHeroStateIntValue.Value;
    }

    /// <summary>
    /// Slot-limit expansion entity keyed by slot-limit ID. A new entity starts with zero
    /// expansions.
    /// </summary>
    public WorldEntity GetSlotLimitEntity(string slotLimitID) {
        WorldEntity e = GetEntityWithWorldHeroSlotExpandSlotLimitID(slotLimitID);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldHeroSlotExpandSlotLimitID(slotLimitID);
            e.AddWorldHeroSlotExpandCount(0);
        }
        return e;
    }

    public WorldEntity GetHeroHighEntity(string key) {
        WorldEntity e = GetEntityWithWorldHeroHighKey(key);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldHeroHighKey(key);
            e.AddWorldHeroHighValue(0);
        }
        return e;
    }

    public long GetHeroHighValue(string key) {
        return GetHeroHighEntity(key).worldHeroHighValue.Value;
    }

    /// <summary>
    /// Writes the value locally before the server call, so the UI sees it at once. An unchanged
    /// value returns early and sends nothing. cbFail is handed to the server call for the failure
    /// path.
    /// </summary>
    public void SetHeroStateBool(string key, bool value, L2CBFail cbFail = null) {
        WorldEntity e = Contexts.World.GetHeroStateBoolEntity(key);
        if (e.worldHeroStateBoolValue.Value == value) return;
        e.ReplaceWorldHeroStateBoolValue(value);
        PlayerSetHeroStateBool param = new PlayerSetHeroStateBool() {
            hstKey = key,
            valBool = value,
        };
        Contexts.Start.Server.CallSeqNoAPI<PlayerSetHeroStateBool>("player/setHeroStateBool", param, (L3FuncRes l3FuncRes) => {
            var funcRes = l3FuncRes.FuncResFromL3Res<FuncResBase>();
            ApplyChanges(funcRes);
        }, cbFail);
    }

    /// <summary>
    /// Integer counterpart of SetHeroStateBool, with the same local-first write and early return on
    /// an unchanged value.
    /// </summary>
    public void SetHeroStateInt(string key, int value, L2CBFail cbFail = null) {
        WorldEntity e = Contexts.World.GetHeroStateIntEntity(key);
        if (e.worldHeroStateIntValue.Value == value) return;
        e.ReplaceWorldHeroStateIntValue(value);
        PlayerSetHeroStateInt param = new PlayerSetHeroStateInt() {
            hstKey = key,
            valInt = value,
        };
        Contexts.Start.Server.CallSeqNoAPI<PlayerSetHeroStateInt>("player/setHeroStateInt", param, (L3FuncRes l3FuncRes) => {
            var funcRes = l3FuncRes.FuncResFromL3Res<FuncResBase>();
            ApplyChanges(funcRes);
        }, cbFail);
    }

    /// <summary>
    /// Returns 0 when the slot ID has no SlotLimit config. Otherwise it takes the entity's current
    /// slot count and adds the VIP unit-slot bonus when a VIP level exists. For example, 20 slots
    /// with a VIP bonus of 5 gives 25.
    /// </summary>
    public int GetHeroSlotLimitCurr(string slotID) {
        var slotLimitConf = Contexts.GameData.Get<SlotLimit>(slotID);
        if (slotLimitConf == null) return 0;
        int slotCount = GetSlotLimitEntity(slotLimitConf.id).GetCurrSlotLimitCount();
        VipLevel vip = Contexts.World.VipLevel;
        if (vip != null) slotCount += vip.UnitSlotBonus;
        return slotCount;
    }

    /// <summary>
    /// Maps the current main-dungeon zone to its area number through FieldZoneV2 config.
    /// </summary>
    public int GetArea() {
        int zone = this.worldMainDungeonZone.Zone;
        FieldZoneV2 confZone = Contexts.GameData.Get<FieldZoneV2>(zone);
        return confZone.AreaNo;
    }

    /// <summary>
    /// Zero and negative amounts are ignored, so the stacked experience only grows.
    /// </summary>
    public void AddHeroExpStacked(int value) {
        if (value <= 0) return;
        int exp = worldHeroGrowthExpStacked.Value;
        ReplaceWorldHeroGrowthExpStacked(exp + value);
    }

    /// <summary>
    /// Simulates level-ups from the current level using current plus stacked experience. It spends
    /// each level's wxp while enough remains and a next level is configured. For example, level 3
    /// with 50 exp and 200 stacked, wxp(3)=100 and wxp(4)=120, gives 250 → level 4 with 150 → level
    /// 5 with 30. It stops at 5 if level 6 has no config.
    /// </summary>
    public int GetHeroLevelUpMaxAvail() {
        int newLv = worldHeroGrowthLevel.Value;
        int newExp = worldHeroGrowthExp.Value + worldHeroGrowthExpStacked.Value;
        while (true) {
            var conf = Contexts.GameData.Get<HeroLevel>(newLv+1);
            // Checking for the next level first caps the result at the highest configured level,
            // whatever experience is left over.
            if (conf == null) break;
            var conf2 = Contexts.GameData.Get<HeroLevel>(newLv);
            if (newExp < conf2.wxp) break;
            newLv += 1;
            newExp -= conf2.wxp;
        }
        return newLv;
    }
    public bool HasHeroExpStacked() {
        return worldHeroGrowthExpStacked.Value > 0;
    }
    /// <summary>
    /// Returns false without a request when there is no stacked experience. Otherwise it sends the
    /// old level, the predicted new level and all stacked experience to the server.
    /// </summary>
    public bool CallLevelUpHero(System.Action<FF.Res.FieldLevelUpHero> callback) {
        if (!HasHeroExpStacked()) return false;
        int oldLvServer = worldHeroGrowthLevel.Value;
        int newLv = GetHeroLevelUpMaxAvail();
        int expToUse = worldHeroGrowthExpStacked.Value;
        // Reduce currHeroExpStacked;
        ReplaceWorldHeroGrowthExpStacked(0);
        var param = new FF.Param.FieldLevelUpHero() {
            oldLv = oldLvServer,
            newLv = newLv,
            expToUse = expToUse,
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FieldLevelUpHero>("field/levelUpHero", param, (L3FuncRes l3FuncRes) => {
            var funcRes = l3FuncRes.FuncResFromL3Res<FF.Res.FieldLevelUpHero>();
            if (funcRes.IsOK) {
                Contexts.World.ApplyChanges(funcRes);
                callback?.Invoke(funcRes);
                // Log Growth;
                if (funcRes.heroGrowth.oldLv != funcRes.heroGrowth.newLv) {
                    GameLog.Log<common_player_level>(new common_player_level(funcRes.heroGrowth.oldLv, funcRes.heroGrowth.newLv));
                }
            }
        });
        // The return value compares the old level's wxp with the captured stacked amount plus
        // current experience, telling the caller whether at least one level-up was reachable.
        return Contexts.GameData.Get<HeroLevel>(oldLvServer).wxp <= expToUse + worldHeroGrowthExp.Value;
    }
    /// <summary>
    /// Takes the level and experience from the server's growth result as-is; no recomputation
    /// happens here.
    /// </summary>
    public void UpdateHeroGrowth(FF.Res.FieldLevelUpHero.HeroGrowth heroGrowth) {
        this.ReplaceWorldHeroGrowthLevel(heroGrowth.newLv);
        this.ReplaceWorldHeroGrowthExp(heroGrowth.newExp);
    }

    // Portrait
    public void CallSetUserPortrait(string portrait, Action callback) {        
        // The portrait is set on the local user entity before the request. The callback runs only
        // after a successful response.
        Contexts.World.GetUserSelf().ReplaceWorldUserPortrait(portrait);
        FF.Param.PlayerSetPortrait param = new FF.Param.PlayerSetPortrait() {
            portrait = portrait,
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.PlayerSetPortrait>("player/setPortrait", param, (L3FuncRes l3FuncRes) => {
            var funcRes = l3FuncRes.FuncResFromL3Res<FuncResBase>();
            if (funcRes.IsOK) {
                Contexts.World.ApplyChanges(funcRes);
                callback?.Invoke();
            }
        });
    }

    // HeroStats
    public WorldEntity GetHeroStatsItemCatEntity(string category) {
        WorldEntity e = GetEntityWithWorldHeroStatsItemCat(category);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsItemCat(category);
            e.AddWorldHeroStatsItemCatValues(new FF.Res.Hero.Stats.ItemCat.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsRegionEntity(string regionID) {
        WorldEntity e = GetEntityWithWorldHeroStatsRegion(regionID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsRegion(regionID);
            e.AddWorldHeroStatsRegionValues(new FF.Res.Hero.Stats.Region.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsGradeEntity(string gradeName) {
        WorldEntity e = GetEntityWithWorldHeroStatsGrade(gradeName);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsGrade(gradeName);
            e.AddWorldHeroStatsGradeValues(new FF.Res.Hero.Stats.Grade.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsSpecialtyEntity(string specialty) {
        WorldEntity e = GetEntityWithWorldHeroStatsSpecialty(specialty);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsSpecialty(specialty);
            e.AddWorldHeroStatsSpecialtyValues(new FF.Res.Hero.Stats.Specialty.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFactionEntity(string faction) {
        WorldEntity e = GetEntityWithWorldHeroStatsFaction(faction);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFaction(faction);
            e.AddWorldHeroStatsFactionValues(new FF.Res.Hero.Stats.Faction.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsUnitEntity(string unitID) {
        WorldEntity e = GetEntityWithWorldHeroStatsUnit(unitID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsUnit(unitID);
            e.AddWorldHeroStatsUnitValues(new FF.Res.Hero.Stats.Unit.Values());
        }
        return e;
    }

    /// <summary>
    /// This stats table is keyed by integer unit level rather than by string.
    /// </summary>
    public WorldEntity GetHeroStatsUnitLvEntity(int level) {
        WorldEntity e = GetEntityWithWorldHeroStatsUnitLv(level);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsUnitLv(level);
            e.AddWorldHeroStatsUnitLvValues(new FF.Res.Hero.Stats.UnitLv.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFamilyEntity(string familyID) {
        WorldEntity e = GetEntityWithWorldHeroStatsFamily(familyID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFamily(familyID);
            e.AddWorldHeroStatsFamilyValues(new FF.Res.Hero.Stats.Family.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFamGrEntity(string famgr) {
        WorldEntity e = GetEntityWithWorldHeroStatsFamGr(famgr);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFamGr(famgr);
            e.AddWorldHeroStatsFamGrValues(new FF.Res.Hero.Stats.FamGr.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFamGrFacEntity(string famgrfac) {
        WorldEntity e = GetEntityWithWorldHeroStatsFamGrFac(famgrfac);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFamGrFac(famgrfac);
            e.AddWorldHeroStatsFamGrFacValues(new FF.Res.Hero.Stats.FamGrFac.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsRelicEntity(string relicID) {
        WorldEntity e = GetEntityWithWorldHeroStatsRelic(relicID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsRelic(relicID);
            e.AddWorldHeroStatsRelicValues(new FF.Res.Hero.Stats.Relic.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsRegionFamEntity(string regionID) {
        WorldEntity e = GetEntityWithWorldHeroStatsRegionFam(regionID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsRegionFam(regionID);
            e.AddWorldHeroStatsRegionFamValues(new FF.Res.Hero.Stats.RegionFam.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsRegionGrEntity(string regiongr) {
        WorldEntity e = GetEntityWithWorldHeroStatsRegionGr(regiongr);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsRegionGr(regiongr);
            e.AddWorldHeroStatsRegionGrValues(new FF.Res.Hero.Stats.RegionGr.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFacFamEntity(string faction) {
        WorldEntity e = GetEntityWithWorldHeroStatsFacFam(faction);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFacFam(faction);
            e.AddWorldHeroStatsFacFamValues(new FF.Res.Hero.Stats.FacFam.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsGradeSetEntity(string gradeName) {
        WorldEntity e = GetEntityWithWorldHeroStatsGradeSet(gradeName);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsGradeSet(gradeName);
            e.AddWorldHeroStatsGradeSetValues(new FF.Res.Hero.Stats.GradeSet.Values());
        }
        return e;
    }

    public WorldEntity GetHeroStatsFamSetEntity(string familyID) {
        WorldEntity e = GetEntityWithWorldHeroStatsFamSet(familyID);
        if (e == null) {
            e = CreateEntity();
            e.AddWorldHeroStatsFamSet(familyID);
            e.AddWorldHeroStatsFamSetValues(new FF.Res.Hero.Stats.FamSet.Values());
        }
        return e;
    }

    /// <summary>
    /// Returns every family-set stats entity currently in the group, including any created empty by
    /// GetHeroStatsFamSetEntity.
    /// </summary>
    public WorldEntity[] GetHeroSTatsFamSetEntities() {
        return Contexts.World.GetGroup(WorldMatcher.WorldHeroStatsFamSet).GetEntities();
    }

    public long GetHeroStatUnitGet(string unitID) {
        // Reading the stat for an unknown unit creates an empty stats entity for it.
        return Contexts.World.GetHeroStatsUnitEntity(unitID).worldHeroStatsUnitValues.Value.get;
    }

    /// <summary>
    /// Base per-clear-time drop of the given currency for a zone, returning 0 for an unknown zone.
    /// With buffed set, every positive bonus that applies to this currency is summed as a
    /// percentage. For example, a base of 100 with bonuses of 20 and 10 gives 100 × 1.3 = 130.
    /// </summary>
    public double GetIdleRewardDropCrnPerClearTime(CrnType crnT, int zone, bool buffed = true) {
        var zoneConf = Contexts.GameData.Get<FieldZoneV2>(zone);
        if (zoneConf == null) return 0;
        double crn = zoneConf.IdleRewardDrop.GetCrnValue(crnT);
        double crnBonus = 0;
        if (buffed) {
            var buffs = Contexts.World.CalcRewardBuffs(GameEnums.PsvEffRewardFeature.IDLE);
            var vip = Contexts.World.VipLevel;
            // The VIP buff is stored under the "VIP" source key, replacing any entry already under
            // that key in the buff map.
            if (vip != null) buffs["VIP"] = vip.IdleRewardBuff;
            var sourceKeys = buffs.Keys;
            foreach (string sourceKey in sourceKeys) {
                var buff = buffs[sourceKey];
                var effKeys = buff.Keys;
                foreach (string effRewKey in effKeys) {
                    GameEnums.PsvEffRewardType effRew;
                    // Effect keys that do not parse as a PsvEffRewardType are skipped rather than
                    // failing.
                    if (!Enum.TryParse<GameEnums.PsvEffRewardType>(effRewKey, out effRew))
                        continue;
                    if (GameEnums.PsvEffRewardUtil.IsPsvEffIdleRewardForCrn(effRew, crnT) && buff[effRewKey] > 0)
                        crnBonus += buff[effRewKey];
                }
            }
        }
        return crn * (1 + crnBonus / 100);
    }

    /// <summary>
    /// Adds idle-reward values into the stacked-reward entities. A stackable value is merged into
    /// the first entity it is mergeable with. A non-stackable or unmatched value gets its own new
    /// entity.
    /// </summary>
    public void AddValusIntoIdleStackMerging(IEnumerable<Valu.ValuObj> valuObjs) {
        var entities = Contexts.World.GetGroup(WorldMatcher.WorldIdleStackValu);
        foreach (var valuObj in valuObjs) {
            bool merged = false;
            if (valuObj.IsStackable) {
                // The group's entities are re-read for every value, so a value created earlier in
                // the same batch can absorb a later mergeable one.
                foreach (var entity in entities.GetEntities()) {
                    var other = entity.worldIdleStackValu.Value;
                    if (other.IsMergableWith(valuObj)) {
                        other.AddInto(valuObj);
                        // AddInto changes the stored object in place. The Replace call re-assigns
                        // it so the component replacement is registered on the entity.
                        entity.ReplaceWorldIdleStackValu(other);
                        merged = true;
                        break;
                    }
                }
            }
            if (!merged) {
                Contexts.World.CreateEntity().AddWorldIdleStackValu(valuObj);
            }
        }
    }
    /// <summary>
    /// Falls back to the last config entry when the area has none. An empty config list would make
    /// the index -1 and throw.
    /// </summary>
    public static GameData.JsonObject.IdleRewardMaxStackTime GetIdleStackMaxCountForArea(int area) {
        var conf = Contexts.GameData.Get<GameData.JsonObject.IdleRewardMaxStackTime>(area);
        if (conf != null) return conf;
        var confs = Contexts.GameData.GetList<GameData.JsonObject.IdleRewardMaxStackTime>();
        return confs[confs.Count - 1];
    }
    public int GetIdleStackMaxCountBaseForCurrArea() {        
        var conf = GetIdleStackMaxCountForArea(GetArea());
        return conf.maxStackCount;
    }
    /// <summary>
    /// Base stack cap for the current area plus the VIP stack-count bonus, when a VIP level exists.
    /// </summary>
    public int GetIdleStackMaxCountForCurrArea() {
        int count = GetIdleStackMaxCountBaseForCurrArea();
        var vip = Contexts.World.VipLevel;
        if (vip != null) {
            count += vip.IdleRewardBonus_StackCount;
        }
        return count;
    }
    /// <summary>
    /// Maximum idle time is the per-clear time constant multiplied by the stack cap. For example, a
    /// constant of 60 and a cap of 12 give 720.
    /// </summary>
    public double GetIdleStackMaxTimeForCurrArea() {        
        double timePerClear = Contexts.GetConstant<double>("IDLE_REW_CLEAR_TIME");
        return timePerClear * GetIdleStackMaxCountForCurrArea();
    }

	/// <summary>
	/// A null update is ignored. Otherwise the scalar stack fields are overwritten with the
	/// server's values, while the added reward values are merged into the existing stack rather
	/// than replacing it.
	/// </summary>
	public void ApplyIdleStackUpdate(FieldUpdateIdleStack.IdleStackUpdate idleStackUpdate)
	{
        if (idleStackUpdate == null)
            return;

        ReplaceWorldIdleStackLastStackTime(idleStackUpdate.lastStackTime);
		ReplaceWorldIdleStackStackSeconds(idleStackUpdate.stackSeconds);
		ReplaceWorldIdleStackStackCount(idleStackUpdate.stackCount);
        ReplaceWorldIdleStackHeroExp(idleStackUpdate.heroExp);
        AddValusIntoIdleStackMerging(idleStackUpdate.valusAdded);

        var entities = Contexts.World.GetGroup(WorldMatcher.WorldIdleStackValu).GetEntities();
	}

    /// <summary>
    /// A null update is ignored. The buy count, free count, diamond number and quick-stack hero
    /// experience are overwritten from the server.
    /// </summary>
    public void ApplyQuickStackUpdate(FieldGetFreeIdleStackInfo.GetFreeIdleStack quickStackUpdate) {
        if (quickStackUpdate == null)
            return;

        // If the server side IdleRewardTime is 0, keep the game time value in the provider;
        if (quickStackUpdate.idleRewardTime > 0)
        {
            ReplaceWorldIdleStackIdleRewardTime(quickStackUpdate.idleRewardTime);
        }

        ReplaceWorldIdleStackBuyCount(quickStackUpdate.buyCount);
        ReplaceWorldIdleStackFreeCount(quickStackUpdate.freeCount);
        ReplaceWorldIdleStackDiamondNum(quickStackUpdate.diamondNum);
        ReplaceWorldIdleStackQuickHeroExp(quickStackUpdate.quickHeroExpAdded);
        Debug.Log("quickStackUpdate.idleRewardTime  的值是 ：  " + quickStackUpdate.idleRewardTime);
        Debug.Log("quickStackUpdate.buyCount            的值是 ：  " + quickStackUpdate.buyCount);
        Debug.Log("quickStackUpdate.freeCount            的值是 ：  " + quickStackUpdate.freeCount);
    }

    /// <summary>
    /// Get-or-create for an inventory item. On creation the item's config category decides whether
    /// it is flagged as an inventory item, and the count, last-add date and new-added flag start at
    /// zero or false.
    /// </summary>
    public WorldEntity GetItemEntity(string itemID) {
        WorldEntity e = GetEntityWithWorldInvenItemID(itemID);
        if (e == null) {
            e = this.CreateEntity();
            e.AddWorldInvenItemID(itemID);

            // Creation reads the Item config by ID, so the ID must exist in game data for a new
            // entity to be built.
            bool isInven = GameEnums.ItemCatInfo.IsForInven(Contexts.GameData.Get<Item>(itemID).Category);
            e.isWorldInvenItemForInven = isInven;
            e.AddWorldInvenItemCount(0);
            e.AddWorldLastAddDate(0d);
            e.AddWorldConfNewAdded(false);
        }
        return e;
    }

    public int GetInvenItemCount(string itemID) {
        return Contexts.World.GetItemEntity(itemID).worldInvenItemCount.Value;
    }

    public int GetColdGearCount(string gearID) {
        // The plain gear ID is first converted to its cold-gear ID string, which is the index key
        // used by GetColdGearEntity.
        string cgID = FF.Types.ColdGearID.FromGearID(gearID).ToString();
        return Contexts.World.GetColdGearEntity(cgID).worldArmoryColdGearCount.Value;
    }

    public int GetColdRelicCount(string relicID) {
        string crID = new FF.Types.ColdRelicID(relicID).ToString();
        return Contexts.World.GetColdRelicEntity(crID).worldDepotColdRelicCount.Value;
    }

    /// <summary>
    /// Finds held items with a time limit whose remaining time has gone negative. Their whole count
    /// is spent locally, then one removal request is sent for all of them.
    /// </summary>
    public void RemoveInvenExpiredItems() {
        List<string> itemIDs = new List<string>();
        // ToList copies the group first, so lazily created entities do not alter the collection
        // being looped over.
        foreach (WorldEntity e in Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities().ToList()) {
            Item confItem = Contexts.GameData.GetItem(e.worldInvenItemID.Value);
            if (confItem.timeLimitSec > 0 && e.worldInvenItemCount.Value > 0) {
                if (GetInvenItemExpireTimeLeft(confItem.id) < 0) {
                    itemIDs.Add(confItem.id);
                }
            }
        }
        if (itemIDs.Count == 0) return;
        // Assume there will not be excution error so we pre-remove the items;
        foreach (string itemID in itemIDs) {
            // Spending the full current count brings the local count to 0 before the server
            // confirms.
            Contexts.World.PreSpendItem(itemID, Contexts.World.GetInvenItemCount(itemID));
        }
        var param = new InvenRemoveItems() {
            itemIDs = itemIDs,
        };
        string eventName = "inven/removeItems";
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.InvenRemoveItems>(eventName, param, (L3FuncRes l3FuncRes) => {
            if (l3FuncRes.IsOK()) {
                var funcRes = l3FuncRes.FuncResFromL3Res<FuncResBase>();
                Contexts.World.ApplyChanges(funcRes);
            }
        });
    }

    /// <summary>
    /// Remaining time is last-add time plus the time limit minus the start-context game time. For
    /// example, 1000 + 3600 − 4700 = −100, which is expired. Items with no limit return 0 and so
    /// never count as expired in RemoveInvenExpiredItems.
    /// </summary>
    public double GetInvenItemExpireTimeLeft(string itemID) {
        Item itemConf = Contexts.GameData.GetItem(itemID);
        if (itemConf.timeLimitSec == 0) {
            return 0;
        }
        double now = Contexts.Start.startGameTime.Value;
        return Contexts.World.GetItemEntity(itemID).worldLastAddDate.Value + itemConf.timeLimitSec - now;
    }

    /// <summary>
    /// Optimistic local add that returns the new count. For example, holding 5 and adding 3 stores
    /// and returns 8.
    /// </summary>
    public int PreAddItem(string itemID, int cnt) {
        Item itemConf = Contexts.GameData.GetItem(itemID);
        WorldEntity itemE = Contexts.World.GetItemEntity(itemID);
        int now = itemE.worldInvenItemCount.Value + cnt;
        ReplaceWorldInvenItemCount(itemE, (int)itemConf.Category, itemID, cnt, now);
        return now;
    }

    /// <summary>
    /// Optimistic local spend that also clears the new-added flag. The result is not clamped, so it
    /// is the held count minus cnt.
    /// </summary>
    public int PreSpendItem(string itemID, int cnt) {
        Item itemConf = Contexts.GameData.GetItem(itemID);
        WorldEntity itemE = Contexts.World.GetItemEntity(itemID);
        int now = itemE.worldInvenItemCount.Value - cnt;
        ReplaceWorldInvenItemCount(itemE, (int)itemConf.Category, itemID, -cnt, now);
        itemE.ReplaceWorldConfNewAdded(false);
        return now;
    }

    /// <summary>
    /// A zero delta leaves the component untouched, so no replacement is recorded on the entity.
    /// </summary>
    private void ReplaceWorldInvenItemCount(WorldEntity itemE, int category, string itemId, int delta, int now) {
        if (delta == 0) return;
        itemE.ReplaceWorldInvenItemCount(now);
    }

    /// <summary>
    /// Wraps the single item ID in a list and passes null for the gear and relic lists, so only the
    /// item list is used.
    /// </summary>
    public void UnsetNewAddedForInvenItem(string itemID) {
        List<string> itemIDs = new List<string>();
        itemIDs.Add(itemID);
        UnsetNewAddedForInvenItems(itemIDs, null, null);
    }

    /// <summary>
    /// The cold-gear ID is cast to its string form and sent as the gear list, with the item and
    /// relic lists left null.
    /// </summary>
    public void UnsetNewAddedForColdGear(FF.Types.ColdGearID cgID) {
        List<string> gearIDs = new List<string>();
        gearIDs.Add((string)cgID);
        UnsetNewAddedForInvenItems(null, gearIDs, null);
    }

    /// <summary>
    /// The cold-relic ID is cast to its string form and sent as the relic list, with the item and
    /// gear lists left null.
    /// </summary>
    public void UnsetNewAddedForColdRelic(FF.Types.ColdRelicID crID) {
        List<string> relicIDs = new List<string>();
        relicIDs.Add((string)crID);
        UnsetNewAddedForInvenItems(null, null, relicIDs);
    }    
}
