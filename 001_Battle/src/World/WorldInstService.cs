using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;

namespace World
{
    /// <summary>
    /// Makes, groups and destroys the world instances (units, parties, gear, relics, passive-effect
    /// instances) and applies the server's world-item changes (currencies, items, cold gear and
    /// relics, units, gear, relics, VIP) to them.
    /// Enemy parties share party IDs with user parties and carry the WorldPartyEnemy flag; a sub ID
    /// makes the enemy party ID "partyID/subID". Destroying flags the entity WorldDestroyed, which the
    /// world cleanup removes.
    /// </summary>
    public class WorldInstService : IWorldInstService
    {
        readonly Contexts _contexts;

        public WorldInstService(Contexts contexts)
        {
            _contexts = contexts;
        }

        WorldContext W => _contexts.world;
        Meta.GameDataService GD => _contexts.meta.metaGameDataService.instance;

        // Units

        WorldEntity NewUnit(string unitID, int level, FF.Res.Unit.Gears gears)
        {
            var e = W.CreateEntity();
            e.isWorldUnit = true;
            e.AddWorldGDUnit(GD.Get<GameData.JsonObject.Unit>(unitID));
            e.AddWorldUnitBodyLevel(level);
            e.AddWorldUnitFollowLevel(level);
            e.AddWorldUnitUpperPassiveSkillLevel(0);
            e.AddWorldUnitGearPartGA(gears?.GA ?? "");
            e.AddWorldUnitGearPartGB(gears?.GB ?? "");
            e.AddWorldUnitGearPartGC(gears?.GC ?? "");
            return e;
        }

        public WorldEntity CreateWorldInstUserUnit(FF.Res.Unit unit)
        {
            var e = NewUnit(unit.meta.typeID, unit.growth.level, unit.gears);
            e.AddWorldUnitGuid(unit.meta.guid);
            e.ReplaceWorldUnitUpperPassiveSkillLevel(unit.growth.upperPsvLv);
            e.AddWorldCreateDate(unit.createDate);
            e.AddWorldConfLocked(unit.conf != null && unit.conf.locked);
            e.AddWorldConfNewAdded(unit.conf != null && unit.conf.newAdded);
            e.isWorldUserOwned = true;
            return e;
        }

        public WorldEntity CreateWorldInstUnitMap(string unitID, int level, string partyType, List<string> activeIDs = null)
        {
            var e = NewUnit(unitID, level, null);
            e.AddWorldUnitMapId(unitID);
            return e;
        }

        public WorldEntity CreateWorldInstUserUnitForTestBattle(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null)
        {
            var e = NewUnit(unitID, level, gears);
            e.isWorldUserOwned = true;
            return e;
        }

        public WorldEntity CreateWorldInstEnemyUnit(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null)
        {
            return NewUnit(unitID, level, gears);
        }

        public WorldEntity CreateWorldInstTokenUnit(string unitID, int level, string partyID, GameEnums.TeamType team)
        {
            var e = NewUnit(unitID, level, null);
            if (GetUserParty(partyID) != null) JoinUserParty(e, partyID);
            else if (GetEnemyParty(partyID) != null) JoinEnemyParty(e, partyID);
            return e;
        }

        // Parties

        WorldEntity NewParty(string partyID, List<int> eids, bool initState, bool enemy)
        {
            var e = W.CreateEntity();
            e.AddWorldPartyID(partyID);
            e.AddWorldPartyUnitEids(eids);
            e.AddWorldPartyInitState(initState);
            e.isWorldPartyEnemy = enemy;
            return e;
        }

        static void Join(WorldEntity partyE, WorldEntity unitE)
        {
            if (partyE == null) return;
            var eids = new List<int>(partyE.worldPartyUnitEids.Value);
            if (eids.Contains(unitE.id.Value)) return;
            eids.Add(unitE.id.Value);
            partyE.ReplaceWorldPartyUnitEids(eids);
        }

        public WorldEntity CreateWorldInstUserParty(string partyID, List<string> unitGuids, bool initState)
        {
            var eids = (unitGuids ?? new List<string>())
                .Select(g => W.GetEntityWithWorldUnitGuid(g)).Where(u => u != null).Select(u => u.id.Value).ToList();
            return NewParty(partyID, eids, initState, false);
        }

        public WorldEntity CreateWorldInstEmptyUserPartyForTestBattle(string partyID) => NewParty(partyID, new List<int>(), false, false);

        public WorldEntity GetUserParty(string partyID) => W.GetUserParty(partyID);

        public bool IsUserPartyEmpty(string partyID)
        {
            var p = GetUserParty(partyID);
            return p == null || p.worldPartyUnitEids.Value.Count == 0;
        }

        public void JoinUserParty(WorldEntity unitE, string partyID) => Join(GetUserParty(partyID), unitE);

        public void ImmediateDestroyAllUserPartyWithType(string partyID)
        {
            foreach (var p in W.GetEntitiesWithWorldPartyID(partyID).Where(p => !p.isWorldPartyEnemy).ToList())
                p.Destroy();
        }

        public WorldEntity CreateWorldInstEnemyParty(string partyType, string subID = "")
        {
            string partyID = GetEnemyPartyID(partyType, subID);
            foreach (var old in W.GetEntitiesWithWorldPartyID(partyID).Where(p => p.isWorldPartyEnemy).ToList())
                DestroyEnemyParty(old);
            return NewParty(partyID, new List<int>(), false, true);
        }

        public void JoinEnemyParty(WorldEntity unitE, string partyID) => Join(GetEnemyParty(partyID), unitE);

        public WorldEntity GetEnemyParty(string partyID) => W.GetEntitiesWithWorldPartyID(partyID).FirstOrDefault(p => p.isWorldPartyEnemy);

        public string GetEnemyPartyID(string partyID, string subID) => string.IsNullOrEmpty(subID) ? partyID : partyID + "/" + subID;

        /// <summary>Enemy parties of the type (with any sub ID) go, and their units with them.</summary>
        public void ImmediateDestroyAllEnemyPartyWithType(string partyID)
        {
            foreach (var p in W.GetGroup(WorldMatcher.WorldPartyID).GetEntities()
                         .Where(p => p.isWorldPartyEnemy && (p.worldPartyID.Value == partyID || p.worldPartyID.Value.StartsWith(partyID + "/"))).ToList())
                DestroyEnemyParty(p);
        }

        void DestroyEnemyParty(WorldEntity partyE)
        {
            foreach (var eid in partyE.worldPartyUnitEids.Value)
            {
                var u = W.GetEntityWithId(eid);
                if (u != null && !u.isWorldUserOwned) u.isWorldDestroyed = true;
            }
            partyE.Destroy();
        }

        bool InUserParty(WorldEntity unitE, string partyID)
        {
            var p = GetUserParty(partyID);
            return p != null && p.worldPartyUnitEids.Value.Contains(unitE.id.Value);
        }

        public bool IsUnitInFieldParty(WorldEntity unitE) => InUserParty(unitE, GameEnums.PartyType.MainBattle.ToString());

        public bool IsUnitInIdleParty(WorldEntity unitE) => InUserParty(unitE, GameEnums.PartyType.Idle.ToString());

        public void LeaveFromAllButDefaultParty(WorldEntity unitE)
        {
            foreach (var p in W.GetGroup(WorldMatcher.WorldPartyID).GetEntities())
            {
                if (p.isWorldPartyEnemy || p.worldPartyID.Value == GameEnums.PartyType.Default.ToString()) continue;
                if (p.worldPartyUnitEids.Value.Contains(unitE.id.Value))
                    p.ReplaceWorldPartyUnitEids(p.worldPartyUnitEids.Value.Where(eid => eid != unitE.id.Value).ToList());
            }
        }

        public void UpdatePartyUnitEids(WorldEntity partyE, List<int> newUnitEids) => partyE.ReplaceWorldPartyUnitEids(newUnitEids);

        // Gear and relics

        public WorldEntity CreateWorldInstGear(FF.Res.Gear gear, bool isUserOwned)
        {
            var e = W.CreateEntity();
            e.AddWorldGearGuid(gear.guid);
            e.AddWorldGDGear(GD.Get<GameData.JsonObject.Gear>(gear.typeID));
            e.AddWorldGearUpgrade(gear.upgrade);
            e.AddWorldGearPoint(gear.point);
            e.AddWorldGearUnitGuid(gear.unitGuid ?? "");
            e.AddWorldGearMCItemID(gear.mcItemID ?? "");
            e.isWorldUserOwned = isUserOwned;
            return e;
        }

        public WorldEntity CreateWorldInstRelic(FF.Res.Relic relic, bool isUserOwned)
        {
            var e = W.CreateEntity();
            e.AddWorldRelicGuid(relic.guid);
            e.AddWorldGDRelic(GD.Get<GameData.JsonObject.Relic>(relic.typeID));
            e.AddWorldUnitFollowLevel(relic.level);
            e.AddWorldRelicEffectIDs((relic.effectIDs ?? new List<string>()).Select(id => (ObscuredString)id).ToList());
            e.AddWorldRelicMCItemID(relic.mcItemID ?? "");
            e.AddWorldCreateDate(relic.createDate);
            e.AddWorldConfLocked(relic.conf != null && relic.conf.locked);
            e.AddWorldConfNewAdded(relic.conf != null && relic.conf.newAdded);
            e.isWorldUserOwned = isUserOwned;
            return e;
        }

        // Passive-effect instances

        WorldEntity NewPsvEffInst(int ownerEid, GameEnums.PassiveEffectParentType parentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect)
        {
            var e = W.CreateEntity();
            e.AddWorldPassiveEffectInst(parentType, parentID, ownerEid);
            e.AddWorldPassiveEffectData(gdPassiveEffect.PassiveEffectType, gdPassiveEffect);
            return e;
        }

        public List<WorldEntity> CreateWorldInstPassiveEffectInstForUnit(int ownerEid, GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect, string onlyForPartyID = null)
        {
            var e = NewPsvEffInst(ownerEid, passiveEffectParentType, parentID, gdPassiveEffect);
            if (onlyForPartyID != null) e.AddWorldPassiveEffectPartyInfo(onlyForPartyID, ownerEid);
            return new List<WorldEntity> { e };
        }

        public List<WorldEntity> CreateWorldInstPassiveEffectInstForParties(List<WorldEntity> partyEs, GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect)
        {
            var list = new List<WorldEntity>();
            foreach (var p in partyEs)
            {
                var e = NewPsvEffInst(p.id.Value, passiveEffectParentType, parentID, gdPassiveEffect);
                e.AddWorldPassiveEffectPartyInfo(p.worldPartyID.Value, p.id.Value);
                list.Add(e);
            }
            return list;
        }

        public WorldEntity CreateWorldInstPassiveEffectInstForGlobal(GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect)
            => NewPsvEffInst(-1, passiveEffectParentType, parentID, gdPassiveEffect);

        // Destroy

        public void DestroyWorldInstUnit(WorldEntity wiUnitE)
        {
            foreach (var p in W.GetGroup(WorldMatcher.WorldPartyUnitEids).GetEntities())
                if (p.worldPartyUnitEids.Value.Contains(wiUnitE.id.Value))
                    p.ReplaceWorldPartyUnitEids(p.worldPartyUnitEids.Value.Where(eid => eid != wiUnitE.id.Value).ToList());
            wiUnitE.isWorldDestroyed = true;
        }

        public void DestroyWorldInstAllGearsInUnit(WorldEntity wiUnitE)
        {
            foreach (var guid in new[] { wiUnitE.worldUnitGearPartGA.gearGuid, wiUnitE.worldUnitGearPartGB.gearGuid, wiUnitE.worldUnitGearPartGC.gearGuid })
            {
                var g = string.IsNullOrEmpty(guid) ? null : W.GetEntityWithWorldGearGuid(guid);
                if (g != null) DestroyWorldInstGear(g);
            }
        }

        public void DestroyWorldInstGear(WorldEntity wiGearE) => wiGearE.isWorldDestroyed = true;

        public void DestroyWorldInstRelic(WorldEntity wiRelicE) => wiRelicE.isWorldDestroyed = true;

        // Server changes

        public void ApplyChanges(List<WIChange> wiChanges)
        {
            if (wiChanges == null) return;
            foreach (var c in wiChanges)
            {
                string kind = c.keys != null && c.keys.Count > 0 ? c.keys[0] : "";
                string key = c.keys != null && c.keys.Count > 1 ? c.keys[1] : "";
                if (c.deltaCrn != null && c.deltaCrn.crn != null && Enum.TryParse<CrnType>(key, out var crnT))
                    W._SetCrnBaseForWIService(crnT, c.deltaCrn.crn.now, c.deltaCrn.crn.added, c.deltaCrn.crn.spent);
                else if (c.deltaItem != null && c.deltaItem.item != null && kind == "item")
                {
                    var itemE = W.GetItemEntity(key);
                    itemE.ReplaceWorldInvenItemCount(c.deltaItem.item.now);
                    itemE.ReplaceWorldLastAddDate(c.deltaItem.item.lastAddDate);
                    itemE.ReplaceWorldConfNewAdded(c.deltaItem.item.newAdded);
                }
                else if (c.deltaColdGear != null)
                {
                    var cgE = W.GetColdGearEntity(c.deltaColdGear.cgID);
                    cgE.ReplaceWorldArmoryColdGearCount(cgE.worldArmoryColdGearCount.Value + c.deltaColdGear.delta);
                }
                else if (c.deltaColdRelic != null)
                {
                    var crE = W.GetColdRelicEntity(c.deltaColdRelic.crID);
                    crE.ReplaceWorldDepotColdRelicCount(crE.worldDepotColdRelicCount.Value + c.deltaColdRelic.delta);
                }
                else if (c.valUnit != null) ApplyUnit(c.valUnit, key);
                else if (c.valGear != null) ApplyGear(c.valGear, key);
                else if (c.valRelic != null) ApplyRelic(c.valRelic, key);
                else if (c.valVip != null)
                {
                    W.ReplaceWorldHeroShopVipLevel(c.valVip.newLv);
                    W.ReplaceWorldHeroShopVipPoint(c.valVip.newPt);
                }
            }
        }

        // A unit, gear or relic without a type ID is gone on the server.
        void ApplyUnit(FF.Res.Unit unit, string key)
        {
            string guid = unit.meta != null && !string.IsNullOrEmpty(unit.meta.guid) ? unit.meta.guid : key;
            var e = W.GetEntityWithWorldUnitGuid(guid);
            if (!unit.IsValid) { if (e != null) DestroyWorldInstUnit(e); return; }
            if (e == null) { CreateWorldInstUserUnit(unit); return; }
            var gd = GD.Get<GameData.JsonObject.Unit>(unit.meta.typeID);
            if (e.worldGDUnit.GDUnit != gd) e.ReplaceWorldGDUnit(gd);
            e.ReplaceWorldUnitBodyLevel(unit.growth.level);
            e.ReplaceWorldUnitFollowLevel(unit.growth.level);
            e.ReplaceWorldUnitUpperPassiveSkillLevel(unit.growth.upperPsvLv);
            e.ReplaceWorldUnitGearPartGA(unit.gears?.GA ?? "");
            e.ReplaceWorldUnitGearPartGB(unit.gears?.GB ?? "");
            e.ReplaceWorldUnitGearPartGC(unit.gears?.GC ?? "");
            if (unit.conf != null) { e.ReplaceWorldConfLocked(unit.conf.locked); e.ReplaceWorldConfNewAdded(unit.conf.newAdded); }
        }

        void ApplyGear(FF.Res.Gear gear, string key)
        {
            var e = W.GetEntityWithWorldGearGuid(string.IsNullOrEmpty(gear.guid) ? key : gear.guid);
            if (string.IsNullOrEmpty(gear.typeID)) { if (e != null) DestroyWorldInstGear(e); return; }
            if (e == null) { CreateWorldInstGear(gear, true); return; }
            e.ReplaceWorldGearUpgrade(gear.upgrade);
            e.ReplaceWorldGearPoint(gear.point);
            e.ReplaceWorldGearUnitGuid(gear.unitGuid ?? "");
            e.ReplaceWorldGearMCItemID(gear.mcItemID ?? "");
        }

        void ApplyRelic(FF.Res.Relic relic, string key)
        {
            var e = W.GetEntityWithWorldRelicGuid(string.IsNullOrEmpty(relic.guid) ? key : relic.guid);
            if (string.IsNullOrEmpty(relic.typeID)) { if (e != null) DestroyWorldInstRelic(e); return; }
            if (e == null) { CreateWorldInstRelic(relic, true); return; }
            e.ReplaceWorldUnitFollowLevel(relic.level);
            e.ReplaceWorldRelicMCItemID(relic.mcItemID ?? "");
            if (relic.conf != null) { e.ReplaceWorldConfLocked(relic.conf.locked); e.ReplaceWorldConfNewAdded(relic.conf.newAdded); }
        }
    }
}
