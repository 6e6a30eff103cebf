/*
 * Keeps the world context's entities for units, parties, gear, relics and passive-effect instances
 * in step with each other and with the server's data. Parties hold member entity IDs, not
 * references, so every step from a party to its units goes back through the world by ID or guid.
 * Removal mostly flags entities and their passive-effect instances as destroyed, while destroying
 * parties by type removes them at once. ApplyChanges routes each server change by its first key,
 * either to create, update or remove a unit, gear or relic, or to replace a value on a keyed or
 * singleton entity.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;

namespace World {
    /// <summary>
    /// Creates, groups and destroys the world-side entities of units, parties, gear, relics and passive effects,
    /// and applies the server's world-instance changes to them. A unit carries its guid, its game-data row, its
    /// body level (the server's) and follow level (the one in effect), its gear slots and its flags; a party
    /// carries its ID and the entity IDs of its members in slot order (an empty slot is -1); an enemy party's ID
    /// is its type, followed by "_" and its sub ID when it has one.
    /// </summary>
    public class WorldInstService : IWorldInstService {
        /// <summary>
        /// Marks an empty party slot; it doubles as the owner entity ID of a global passive effect.
        /// </summary>
        const int EmptySlot = -1;
        readonly WorldContext _world;
        /// <summary>
        /// Counts the tokens this service has made and is never reset; it goes into each token's
        /// guid prefix, so the first token's guid starts with "TOKEN1_".
        /// </summary>
        int _tokenCount;

        /// <summary>
        /// Only the world context is held; game data and the unit helper service are read through
        /// Contexts' static members at each call.
        /// </summary>
        public WorldInstService(Contexts contexts) {
            _world = contexts.world;
        }

        // Unit

        WorldEntity CreateUnit(string guid, string unitID, int level, int upperPsvLv, FF.Res.Unit.Gears gears, bool isUserOwned) {
            // Both levels start at the given level; in this class ApplyUnit later replaces only
            // the body level, never the follow level.
            var unitE = _world.CreateEntity();
            unitE.AddWorldUnitGuid(guid);
            unitE.AddWorldGDUnit(Contexts.GameData.GetUnit(unitID));
            unitE.AddWorldUnitBodyLevel(level);
            unitE.AddWorldUnitFollowLevel(level);
            unitE.AddWorldUnitUpperPassiveSkillLevel(upperPsvLv);
            // Null gears, as for map and token units, leave all three slots as empty strings,
            // which DestroyWorldInstAllGearsInUnit reads as no gear.
            unitE.AddWorldUnitGearPartGA(gears?.GA ?? "");
            unitE.AddWorldUnitGearPartGB(gears?.GB ?? "");
            unitE.AddWorldUnitGearPartGC(gears?.GC ?? "");
            unitE.AddWorldUnitGearPartGABetterAvail(false);
            unitE.AddWorldUnitGearPartGBBetterAvail(false);
            unitE.AddWorldUnitGearPartGCBetterAvail(false);
            unitE.AddWorldUnitAscendAvail(true, false);
            // This flag decides whether DestroyPartiesWithType destroys the unit with its party or
            // only drops the party.
            unitE.isWorldUserOwned = isUserOwned;
            unitE.isWorldUnit = true;
            // made now (a player's unit takes the server's date): every unit is ordered by it (the content test's team)
            unitE.AddWorldCreateDate(Contexts.Start.GameTime);
            // its current active skills at once, as the level's system would set them next frame: a unit spawned
            // as it is made (the test battle's) reads them
            Contexts.WorldUnitHelperService.UpdateCurrentActiveSkillID(unitE);
            return unitE;
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so the kind "MAP" yields "MAP_"
        /// followed by 32 hex characters.
        /// </summary>
        static string NewGuid(string kind) {
            return kind + "_" + System.Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The creation date set from game time in CreateUnit is overwritten right after, so that
        /// replace must stay after CreateUnit.
        /// </summary>
        public WorldEntity CreateWorldInstUserUnit(FF.Res.Unit unit) {
            var unitE = CreateUnit(unit.meta.guid, unit.meta.typeID, unit.growth.level, unit.growth.upperPsvLv, unit.gears, true);
            // A null conf reads as unlocked and not newly added.
            unitE.AddWorldConfLocked(unit.conf != null && unit.conf.locked);
            unitE.AddWorldConfNewAdded(unit.conf != null && unit.conf.newAdded);
            unitE.ReplaceWorldCreateDate(unit.createDate);
            return unitE;
        }

        /// <summary>
        /// A fresh guid, no upper passive level, no gears and not user-owned, so destroying its
        /// party by type destroys it too.
        /// </summary>
        public WorldEntity CreateWorldInstUnitMap(string unitID, int level, string partyType, List<string> activeIDs = null) {
            return CreateUnit(NewGuid("MAP"), unitID, level, 0, null, false);
        }

        /// <summary>
        /// Built like a map unit but keeps the given gears.
        /// </summary>
        public WorldEntity CreateWorldInstUserUnitForTestBattle(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null) {
            return CreateUnit(NewGuid("TEST"), unitID, level, 0, gears, false);
        }

        // User Party

        WorldEntity CreateParty(string partyID, List<int> unitEids, bool initState, bool isEnemy) {
            // The given list becomes the component's value; JoinParty and UpdatePartyUnitEids
            // always swap in a new list rather than change this one.
            var partyE = _world.CreateEntity();
            partyE.AddWorldPartyID(partyID);
            partyE.AddWorldPartyInitState(initState);
            partyE.isWorldPartyEnemy = isEnemy;
            partyE.AddWorldPartyUnitEids(unitEids);
            return partyE;
        }

        /// <summary>
        /// Each guid becomes its unit's entity ID; a null or empty guid, or one with no unit yet,
        /// becomes an empty slot, so positions are kept. With only "a" known, ["a", "", "b"] gives
        /// [idA, -1, -1], so units must exist before their party. A null list gives a party with no
        /// slots.
        /// </summary>
        public WorldEntity CreateWorldInstUserParty(string partyID, List<string> unitGuids, bool initState) {
            var unitEids = (unitGuids ?? new List<string>()).Select(guid => {
                var unitE = string.IsNullOrEmpty(guid) ? null : _world.GetEntityWithWorldUnitGuid(guid);
                return unitE != null ? unitE.id.Value : EmptySlot;
            }).ToList();
            return CreateParty(partyID, unitEids, initState, false);
        }

        public WorldEntity CreateWorldInstEmptyUserPartyForTestBattle(string partyID) {
            return CreateParty(partyID, new List<int>(), false, false);
        }

        /// <summary>
        /// Skips destroyed parties and those of the other side; if several live ones share the ID,
        /// the first one returned wins, and null comes back when none does.
        /// </summary>
        WorldEntity GetParty(string partyID, bool isEnemy) {
            return _world.GetEntitiesWithWorldPartyID(partyID).FirstOrDefault(e => e.isWorldPartyEnemy == isEnemy && !e.isWorldDestroyed);
        }

        public WorldEntity GetUserParty(string partyID) {
            return GetParty(partyID, false);
        }

        /// <summary>
        /// A missing party counts as empty, as does one with only -1 slots or no slots at all,
        /// since All is true on an empty list.
        /// </summary>
        public bool IsUserPartyEmpty(string partyID) {
            var partyE = GetUserParty(partyID);
            return partyE == null || partyE.worldPartyUnitEids.Value.All(eid => eid == EmptySlot);
        }

        /// <summary>
        /// The member is appended at the end rather than put into an empty slot, so [5, -1] becomes
        /// [5, -1, 9]; a null unit appends an empty slot. The list is copied and replaced so the
        /// component's listeners are told.
        /// </summary>
        void JoinParty(WorldEntity partyE, WorldEntity unitE) {
            var unitEids = new List<int>(partyE.worldPartyUnitEids.Value);
            unitEids.Add(unitE != null ? unitE.id.Value : EmptySlot);
            partyE.ReplaceWorldPartyUnitEids(unitEids);
        }

        public void JoinUserParty(WorldEntity unitE, string partyID) {
            JoinParty(GetUserParty(partyID), unitE);
        }

        /// <summary>
        /// Destroys at once the user parties of this type (its ID alone or with a sub ID) and the units that
        /// were made for them (not the player's own).
        /// </summary>
        public void ImmediateDestroyAllUserPartyWithType(string partyID) {
            DestroyPartiesWithType(partyID, false);
        }

        /// <summary>
        /// A party matches on its exact ID or the ID followed by "_", so "Raid" matches "Raid" and
        /// "Raid_2" but not "Raid2". The group is copied to a list first because destroying
        /// entities changes it. Parties and the units made for them are destroyed at once here, not
        /// flagged, while those units' passive effects are only flagged.
        /// </summary>
        void DestroyPartiesWithType(string partyType, bool isEnemy) {
            var partyEs = _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities()
                .Where(e => e.isWorldPartyEnemy == isEnemy && (e.worldPartyID.Value == partyType || e.worldPartyID.Value.StartsWith(partyType + "_")))
                .ToList();
            foreach (var partyE in partyEs) {
                foreach (var eid in partyE.worldPartyUnitEids.Value) {
                    // Empty slots are skipped, and an ID with no entity gives null.
                    var unitE = eid == EmptySlot ? null : _world.GetEntityWithId(eid);
                    if (unitE != null && !unitE.isWorldUserOwned) {
                        DestroyPassiveEffectInsts(unitE.id.Value);
                        unitE.Destroy();
                    }
                }
                partyE.Destroy();
            }
        }

        // Enemy Unit

        public WorldEntity CreateWorldInstEnemyUnit(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null) {
            return CreateUnit(NewGuid("ENEMY"), unitID, level, 0, gears, false);
        }

        // Enemy Party

        public WorldEntity CreateWorldInstEnemyParty(string partyType, string subID = "") {
            // The party starts with no slots and init state false; members are added through
            // JoinEnemyParty.
            return CreateParty(GetEnemyPartyID(partyType, subID), new List<int>(), false, true);
        }

        public void JoinEnemyParty(WorldEntity unitE, string partyID) {
            JoinParty(GetEnemyParty(partyID), unitE);
        }

        public WorldEntity GetEnemyParty(string partyID) {
            return GetParty(partyID, true);
        }

        /// <summary>
        /// A null or empty sub ID leaves the type as it is; ("Boss", "2") gives "Boss_2".
        /// </summary>
        public string GetEnemyPartyID(string partyID, string subID) {
            return string.IsNullOrEmpty(subID) ? partyID : partyID + "_" + subID;
        }

        public void ImmediateDestroyAllEnemyPartyWithType(string partyID) {
            DestroyPartiesWithType(partyID, true);
        }

        // Unit Helper

        bool IsUnitInUserParty(WorldEntity unitE, System.Func<string, bool> isPartyID) {
            return _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities()
                .Any(p => !p.isWorldPartyEnemy && isPartyID(p.worldPartyID.Value) && p.worldPartyUnitEids.Value.Contains(unitE.id.Value));
        }

        public bool IsUnitInFieldParty(WorldEntity unitE) {
            // The default party's ID is the enum member's name as text.
            return IsUnitInUserParty(unitE, id => id == GameEnums.PartyType.Default.ToString());
        }

        public bool IsUnitInIdleParty(WorldEntity unitE) {
            return IsUnitInUserParty(unitE, id => id == "Idle");
        }

        /// <summary>
        /// Every other user party holding the unit gets -1 in that slot, so positions are kept and
        /// the removal is reported through UpdatePartyUnitEids; enemy parties are left alone.
        /// </summary>
        public void LeaveFromAllButDefaultParty(WorldEntity unitE) {
            var defaultID = GameEnums.PartyType.Default.ToString();
            // Replacing only the member list leaves the group's membership as it is while it is
            // iterated.
            foreach (var partyE in _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities()) {
                if (partyE.isWorldPartyEnemy || partyE.worldPartyID.Value == defaultID || !partyE.worldPartyUnitEids.Value.Contains(unitE.id.Value))
                    continue;
                UpdatePartyUnitEids(partyE, partyE.worldPartyUnitEids.Value.Select(eid => eid == unitE.id.Value ? EmptySlot : eid).ToList());
            }
        }

        /// <summary>
        /// Members that leave the party are reported through a WorldProxyUnitRemovedFromParty entity, so their
        /// stats are worked out again without the party's effects.
        /// </summary>
        public void UpdatePartyUnitEids(WorldEntity partyE, List<int> newUnitEids) {
            // Read before the replace, since it needs the old list: going from [3, 7, -1] to [3,
            // -1, -1] gives removed [7]. Added members are not reported, and no entity is made
            // when nothing left.
            var removed = partyE.worldPartyUnitEids.Value.Where(eid => eid != EmptySlot && !newUnitEids.Contains(eid)).ToList();
            partyE.ReplaceWorldPartyUnitEids(newUnitEids);
            if (removed.Count > 0)
                _world.CreateEntity().AddWorldProxyUnitRemovedFromParty(partyE.worldPartyID.Value, removed);
        }

        // Gear

        public WorldEntity CreateWorldInstGear(FF.Res.Gear gear, bool isUserOwned) {
            // The guid and game data are set once; the rest goes through UpdateGear, which
            // ApplyGear shares for later changes.
            var gearE = _world.CreateEntity();
            gearE.AddWorldGearGuid(gear.guid);
            gearE.AddWorldGDGear(Contexts.GameData.Get<GameData.JsonObject.Gear>(gear.typeID));
            UpdateGear(gearE, gear);
            gearE.isWorldUserOwned = isUserOwned;
            return gearE;
        }

        /// <summary>
        /// Replace adds a missing component, so the same steps serve a new entity and an existing
        /// one; a null unit guid or item ID becomes an empty string.
        /// </summary>
        static void UpdateGear(WorldEntity gearE, FF.Res.Gear gear) {
            gearE.ReplaceWorldGearUpgrade(gear.upgrade);
            gearE.ReplaceWorldGearPoint(gear.point);
            gearE.ReplaceWorldGearUnitGuid(gear.unitGuid ?? "");
            gearE.ReplaceWorldGearMCItemID(gear.mcItemID ?? "");
        }

        // Relic

        public WorldEntity CreateWorldInstRelic(FF.Res.Relic relic, bool isUserOwned) {
            // The creation date is set only here; later changes go through UpdateRelic, which
            // leaves it unchanged.
            var relicE = _world.CreateEntity();
            relicE.AddWorldRelicGuid(relic.guid);
            relicE.AddWorldGDRelic(Contexts.GameData.Get<GameData.JsonObject.Relic>(relic.typeID));
            relicE.AddWorldCreateDate(relic.createDate);
            UpdateRelic(relicE, relic);
            relicE.isWorldUserOwned = isUserOwned;
            return relicE;
        }

        static void UpdateRelic(WorldEntity relicE, FF.Res.Relic relic) {
            // A null effect list becomes empty; each ID is converted to ObscuredString. The
            // relic's level is kept in the same follow-level component units use.
            relicE.ReplaceWorldRelicEffectIDs((relic.effectIDs ?? new List<string>()).Select(id => (ObscuredString)id).ToList());
            relicE.ReplaceWorldUnitFollowLevel(relic.level);
            relicE.ReplaceWorldRelicMCItemID(relic.mcItemID ?? "");
            relicE.ReplaceWorldConfLocked(relic.conf != null && relic.conf.locked);
            relicE.ReplaceWorldConfNewAdded(relic.conf != null && relic.conf.newAdded);
        }

        // Passive Effect

        WorldEntity CreatePassiveEffectInst(int ownerEid, GameEnums.PassiveEffectParentType parentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect) {
            // Only the PassiveEffect_STAT subtype also gets a stat index component; every other
            // effect has just the instance and data components.
            var instE = _world.CreateEntity();
            instE.AddWorldPassiveEffectInst(parentType, parentID, ownerEid);
            instE.AddWorldPassiveEffectData(gdPassiveEffect.GetPassiveEffectType(), gdPassiveEffect);
            var statPE = gdPassiveEffect as GameData.JsonObject.PassiveEffect_STAT;
            if (statPE != null)
                instE.AddWorldPassiveEffectStatIndex(statPE.StatType);
            return instE;
        }

        /// <summary>
        /// An effect for the unit itself is one instance owned by the unit. An effect for its party goes to
        /// every member of each user party the unit is in (or of onlyForPartyID alone), each instance naming
        /// the party and the unit it comes from.
        /// </summary>
        public List<WorldEntity> CreateWorldInstPassiveEffectInstForUnit(int ownerEid, GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect, string onlyForPartyID = null) {
            // A self effect gets party info only when a party is named, with the unit itself as
            // the source. A party effect has no such filter on side or destroyed flag; it goes to
            // every party whose slots hold the owner. Distinct gives one instance per member per
            // party: with owner 4 in A [4, 6, -1] and B [4], that is three instances. An owner in
            // no party gets an empty list.
            var instEs = new List<WorldEntity>();
            if (gdPassiveEffect.UseType == GameEnums.PsvEffUseType.SELF) {
                var instE = CreatePassiveEffectInst(ownerEid, passiveEffectParentType, parentID, gdPassiveEffect);
                if (onlyForPartyID != null)
                    instE.AddWorldPassiveEffectPartyInfo(onlyForPartyID, ownerEid);
                instEs.Add(instE);
                return instEs;
            }
            var partyEs = _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities()
                .Where(p => (onlyForPartyID == null || p.worldPartyID.Value == onlyForPartyID) && p.worldPartyUnitEids.Value.Contains(ownerEid));
            foreach (var partyE in partyEs) {
                foreach (var memberEid in partyE.worldPartyUnitEids.Value.Where(eid => eid != EmptySlot).Distinct()) {
                    var instE = CreatePassiveEffectInst(memberEid, passiveEffectParentType, parentID, gdPassiveEffect);
                    instE.AddWorldPassiveEffectPartyInfo(partyE.worldPartyID.Value, ownerEid);
                    instEs.Add(instE);
                }
            }
            return instEs;
        }

        /// <summary>
        /// The source recorded is the party's own entity ID, not a unit's; a party listed twice
        /// gives its members two instances each.
        /// </summary>
        public List<WorldEntity> CreateWorldInstPassiveEffectInstForParties(List<WorldEntity> partyEs, GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect) {
            var instEs = new List<WorldEntity>();
            foreach (var partyE in partyEs) {
                foreach (var memberEid in partyE.worldPartyUnitEids.Value.Where(eid => eid != EmptySlot).Distinct()) {
                    var instE = CreatePassiveEffectInst(memberEid, passiveEffectParentType, parentID, gdPassiveEffect);
                    instE.AddWorldPassiveEffectPartyInfo(partyE.worldPartyID.Value, partyE.id.Value);
                    instEs.Add(instE);
                }
            }
            return instEs;
        }

        /// <summary>
        /// A global effect belongs to no unit: its owner is the world itself (entity ID -1).
        /// </summary>
        public WorldEntity CreateWorldInstPassiveEffectInstForGlobal(GameEnums.PassiveEffectParentType passiveEffectParentType, string parentID, GameData.JsonObject.PassiveEffect gdPassiveEffect) {
            // The instance gets no party info.
            return CreatePassiveEffectInst(EmptySlot, passiveEffectParentType, parentID, gdPassiveEffect);
        }

        // Token

        public WorldEntity CreateWorldInstTokenUnit(string unitID, int level, string partyID, GameEnums.TeamType team) {
            // The counter is raised before use, so no two tokens share a prefix. The named party
            // must already exist, since joining reads it, and the token is appended after its
            // members.
            var unitE = CreateUnit(NewGuid("TOKEN" + (++_tokenCount)), unitID, level, 0, null, false);
            if (team == GameEnums.TeamType.User)
                JoinUserParty(unitE, partyID);
            else
                JoinEnemyParty(unitE, partyID);
            return unitE;
        }

        // Destroy

        void DestroyPassiveEffectInsts(int ownerEid) {
            // Instances are only flagged; the index is copied to a list before the flags change.
            foreach (var instE in _world.GetEntitiesWithWorldPassiveEffectInstOwnerEid(ownerEid).ToList())
                instE.isWorldDestroyed = true;
        }

        /// <summary>
        /// The unit leaves every party, its passive effects go, and it is flagged to be destroyed (listeners
        /// hear WillBeDestroyed first); the cleanup system removes it at the end of the frame.
        /// </summary>
        public void DestroyWorldInstUnit(WorldEntity wiUnitE) {
            // Every party holding the unit, enemy or destroyed ones too, gets -1 in each slot
            // where it stood, which also reports the removal.
            var eid = wiUnitE.id.Value;
            foreach (var partyE in _world.GetGroup(WorldMatcher.WorldPartyID).GetEntities())
                if (partyE.worldPartyUnitEids.Value.Contains(eid))
                    UpdatePartyUnitEids(partyE, partyE.worldPartyUnitEids.Value.Select(e => e == eid ? EmptySlot : e).ToList());
            DestroyPassiveEffectInsts(eid);
            wiUnitE.isWorldUnitWillBeDestroyed = true;
            wiUnitE.isWorldDestroyed = true;
        }

        /// <summary>
        /// Empty slots and guids with no gear entity are skipped; the unit's own slot values are
        /// left as they are.
        /// </summary>
        public void DestroyWorldInstAllGearsInUnit(WorldEntity wiUnitE) {
            foreach (var gearGuid in new[] { wiUnitE.worldUnitGearPartGA.gearGuid, wiUnitE.worldUnitGearPartGB.gearGuid, wiUnitE.worldUnitGearPartGC.gearGuid }) {
                var gearE = string.IsNullOrEmpty(gearGuid) ? null : _world.GetEntityWithWorldGearGuid(gearGuid);
                if (gearE != null)
                    DestroyWorldInstGear(gearE);
            }
        }

        /// <summary>
        /// Only passive effects whose parent is GEAR and whose parent ID equals this gear's guid
        /// are flagged.
        /// </summary>
        public void DestroyWorldInstGear(WorldEntity wiGearE) {
            DestroyPassiveEffectsOfParent(GameEnums.PassiveEffectParentType.GEAR, wiGearE.worldGearGuid.Value);
            wiGearE.isWorldDestroyed = true;
        }

        public void DestroyWorldInstRelic(WorldEntity wiRelicE) {
            DestroyPassiveEffectsOfParent(GameEnums.PassiveEffectParentType.RELIC, wiRelicE.worldRelicGuid.Value);
            wiRelicE.isWorldDestroyed = true;
        }

        /// <summary>
        /// Found by the parent type index first, then filtered by ID; the result is copied to a
        /// list before the flags change.
        /// </summary>
        void DestroyPassiveEffectsOfParent(GameEnums.PassiveEffectParentType parentType, string parentID) {
            foreach (var instE in _world.GetEntitiesWithWorldPassiveEffectInstParentType(parentType).Where(e => e.worldPassiveEffectInst.ParentID == parentID).ToList())
                instE.isWorldDestroyed = true;
        }

        // Apply Change

        /// <summary>
        /// Each change names its target by keys[0] (and keys[1]): a unit, gear or relic is made, updated, or
        /// removed when the server sends it empty; currencies, items and messages take their new values; the
        /// armory's and the depot's stored counts (coldGear, coldRelic) take their delta; the VIP level and points,
        /// an activity's count, a unit map entry, a message's state, the shop's subscriptions, passes, products
        /// and pass requirements, the badges' alerts (badge), deferred contents (cont), play counters and a content-open
        /// instance's play count and mission count (coInst) take their new values.
        /// </summary>
        public void ApplyChanges(List<WIChange> wiChanges) {
            // A null list does nothing, a change with no keys is skipped, and an unknown first key
            // is ignored. The currency, item and play cases read keys[1], so they need two keys.
            if (wiChanges == null)
                return;
            foreach (var wic in wiChanges) {
                if (wic.keys == null || wic.keys.Count == 0)
                    continue;
                switch (wic.keys[0]) {
                    case "unit":
                        // A second key names the target when present; otherwise the value's own
                        // guid does, so a removal that sends no value needs the key.
                        ApplyUnit(wic.keys.Count > 1 ? wic.keys[1] : wic.valUnit?.meta?.guid, wic.valUnit);
                        break;
                    case "gear":
                        ApplyGear(wic.keys.Count > 1 ? wic.keys[1] : wic.valGear?.guid, wic.valGear);
                        break;
                    case "relic":
                        ApplyRelic(wic.keys.Count > 1 ? wic.keys[1] : wic.valRelic?.guid, wic.valRelic);
                        break;
                    case "currency":
                        // A key that does not parse to a CrnType is ignored; the whole now, added
                        // and spent triple is replaced with the server's values, not added to.
                        if (wic.deltaCrn != null && System.Enum.TryParse<CrnType>(wic.keys[1], out var crnType))
                            _world.GetVaultCrnEntity(crnType).ReplaceWorldVaultValue(new VaultCrn() { now = wic.deltaCrn.crn.now, added = wic.deltaCrn.crn.added, spent = wic.deltaCrn.crn.spent });
                        break;
                    case "item":
                        if (wic.deltaItem != null) {
                            var itemE = _world.GetItemEntity(wic.keys[1]);
                            // The count becomes the server's current value, along with its
                            // new-added flag and last add date.
                            itemE.ReplaceWorldInvenItemCount(wic.deltaItem.item.now);
                            itemE.ReplaceWorldConfNewAdded(wic.deltaItem.item.newAdded);
                            itemE.ReplaceWorldLastAddDate(wic.deltaItem.item.lastAddDate);
                        }
                        break;
                    case "msg":
                        if (wic.valMsg != null)
                            Message.ValueComponent.ReplaceFromMessage(_world.GetMessageEntity(wic.valMsg.guid), wic.valMsg);
                        break;
                    case "play":
                        _world.GetWSPlayEntity(wic.keys[1]).ReplaceWorldWSPlayCount(wic.ValInt64);
                        break;
                    case "coldGear": {
                        var coldGearE = _world.GetColdGearEntity(wic.deltaColdGear.cgID);
                        // The delta is added to the stored count, so 5 with a delta of -2 gives 3,
                        // and repeated changes add up.
                        coldGearE.ReplaceWorldArmoryColdGearCount(coldGearE.worldArmoryColdGearCount.Value + wic.deltaColdGear.delta);
                        break;
                    }
                    case "coldRelic": {
                        var coldRelicE = _world.GetColdRelicEntity(wic.deltaColdRelic.crID);
                        coldRelicE.ReplaceWorldDepotColdRelicCount(coldRelicE.worldDepotColdRelicCount.Value + wic.deltaColdRelic.delta);
                        break;
                    }
                    case "vip":
                        // Points and level are replaced one after the other, so listeners hear two
                        // separate changes.
                        _world.ReplaceWorldHeroShopVipPoint(wic.valVip.newPt);
                        _world.ReplaceWorldHeroShopVipLevel(wic.valVip.newLv);
                        break;
                    case "activity":
                        _world.GetActivityEntity(wic.valObj.id).ReplaceWorldActivityCount(wic.valObj.num);
                        break;
                    case "unitMap":
                        ApplyUnitMap(wic.mapObj);
                        break;
                    case "msgState":
                        _world.GetMsgStateEntity(wic.valMsgSt.msgID).ReplaceWorldMsgMgrMsgState(wic.valMsgSt.readT, wic.valMsgSt.rcvT, wic.valMsgSt.delT);
                        break;
                    case "shopSubscr":
                        _world.GetShopSubscrEntity(wic.valShopSubscr.id).ReplaceWorldShopSubscr(wic.valShopSubscr);
                        break;
                    case "shopPass":
                        _world.GetShopPassEntity(wic.valShopPass.index).ReplaceWorldShopPass(wic.valShopPass);
                        break;
                    case "shopPrd":
                        _world.GetShopShopPrdEntity(wic.valShopPrd.id).ReplaceWorldShopShopPrd(wic.valShopPrd);
                        break;
                    case "shopPassReq":
                        _world.GetShopPassEntity(wic.valCOSPR.passIndex).ReplaceWorldShopPassReq(wic.valCOSPR);
                        break;
                    case "badge":
                        // The badge ID is wrapped in a TargetID to find its entity.
                        _world.GetBadgeEntity(new UI.Badge.TargetID(wic.valBadgeAlert.id)).ReplaceWorldBadgeAlertOn(wic.valBadgeAlert.on);
                        break;
                    case "cont":
                        _world.GetBadgeEntity(new UI.Badge.TargetID(wic.valBadgeContDefer.id)).ReplaceWorldBadgeContDefer(wic.valBadgeContDefer.on);
                        break;
                    case "coInst": {
                        // as WorldInstInitSystem takes the login's instances: its play count, and its mission count
                        var coInstE = _world.GetCOInstEntity(wic.valCOInst.openID);
                        coInstE.ReplaceWorldContOpenPlayCount(wic.valCOInst.playCount);
                        // Only the "asmtMisCnt" value is read; other keys are skipped, and if it
                        // appears twice the last one stays.
                        foreach (var instVal in wic.valCOInst.instVals)
                            if (instVal.key == "asmtMisCnt")
                                coInstE.ReplaceWorldContOpenAsmtMisCnt(instVal.val);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The hero map entry of the same ID takes the new state (a new ID is added); the list is replaced so its
        /// listeners hear of it.
        /// </summary>
        void ApplyUnitMap(WIChange.UnitMap mapObj) {
            // The list is copied but its entries are shared, so an existing entry is also changed
            // in the old list. With IDs [1, 2], a change for ID 3 appends a new entry.
            var heroMapList = new List<FF.Res.UnitMap>(_world.worldUnitMap.HeroMapList);
            var entry = heroMapList.FirstOrDefault(m => m.id == mapObj.id);
            if (entry == null)
                heroMapList.Add(entry = new FF.Res.UnitMap() { id = mapObj.id });
            entry.active = mapObj.active;
            entry.receive = mapObj.receive;
            _world.ReplaceWorldUnitMap(heroMapList);
        }

        void ApplyUnit(string guid, FF.Res.Unit unit) {
            // A null or invalid unit means removal, and a guid not found then does nothing. A
            // valid unit not found is created user-owned under its own meta guid. Otherwise only
            // fields that differ are replaced, so unchanged ones raise no events; null gears or a
            // null conf leave those fields as they are, unlike creation, where a null conf gives
            // false.
            var unitE = string.IsNullOrEmpty(guid) ? null : _world.GetEntityWithWorldUnitGuid(guid);
            if (unit == null || !unit.IsValid) {
                if (unitE != null)
                    DestroyWorldInstUnit(unitE);
                return;
            }
            if (unitE == null) {
                CreateWorldInstUserUnit(unit);
                return;
            }
            // A changed type is found by comparing the game data's id_s with the new type ID.
            if (unitE.worldGDUnit.GDUnit.id_s != unit.meta.typeID)
                unitE.ReplaceWorldGDUnit(Contexts.GameData.GetUnit(unit.meta.typeID));
            if (unitE.worldUnitBodyLevel.Value != unit.growth.level)
                unitE.ReplaceWorldUnitBodyLevel(unit.growth.level);
            if (unitE.worldUnitUpperPassiveSkillLevel.Value != unit.growth.upperPsvLv)
                unitE.ReplaceWorldUnitUpperPassiveSkillLevel(unit.growth.upperPsvLv);
            if (unit.gears != null) {
                if (unitE.worldUnitGearPartGA.gearGuid != (unit.gears.GA ?? "")) unitE.ReplaceWorldUnitGearPartGA(unit.gears.GA ?? "");
                if (unitE.worldUnitGearPartGB.gearGuid != (unit.gears.GB ?? "")) unitE.ReplaceWorldUnitGearPartGB(unit.gears.GB ?? "");
                if (unitE.worldUnitGearPartGC.gearGuid != (unit.gears.GC ?? "")) unitE.ReplaceWorldUnitGearPartGC(unit.gears.GC ?? "");
            }
            if (unit.conf != null) {
                unitE.ReplaceWorldConfLocked(unit.conf.locked);
                unitE.ReplaceWorldConfNewAdded(unit.conf.newAdded);
            }
        }

        /// <summary>
        /// A gear with no type ID counts as a removal; a new gear from the server is always
        /// user-owned.
        /// </summary>
        void ApplyGear(string guid, FF.Res.Gear gear) {
            var gearE = string.IsNullOrEmpty(guid) ? null : _world.GetEntityWithWorldGearGuid(guid);
            if (gear == null || string.IsNullOrEmpty(gear.typeID)) {
                if (gearE != null)
                    DestroyWorldInstGear(gearE);
                return;
            }
            if (gearE == null)
                CreateWorldInstGear(gear, true);
            else
                UpdateGear(gearE, gear);
        }

        /// <summary>
        /// Same rules as ApplyGear: no type ID means removal, and a new relic is user-owned.
        /// </summary>
        void ApplyRelic(string guid, FF.Res.Relic relic) {
            var relicE = string.IsNullOrEmpty(guid) ? null : _world.GetEntityWithWorldRelicGuid(guid);
            if (relic == null || string.IsNullOrEmpty(relic.typeID)) {
                if (relicE != null)
                    DestroyWorldInstRelic(relicE);
                return;
            }
            if (relicE == null)
                CreateWorldInstRelic(relic, true);
            else
                UpdateRelic(relicE, relic);
        }
    }
}
