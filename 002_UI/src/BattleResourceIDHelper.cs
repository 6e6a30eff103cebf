/*
 * Create chooses a helper from the battle-name constant. For most battles it casts the start
 * response to that battle's response type and takes a spawn, a room id and a party type from it,
 * sometimes looking up the room in game data. RoomTypeBattleResourceIDHelper collects unit ids
 * from the user's party of that party type and from every wave of the spawn. Its backgrounds come
 * from the room's spawn table, or from the current main-dungeon zone when no room id is set.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameConsts;

namespace UI
{
    /// <summary>
    /// The unit and background IDs a battle needs loaded before it starts. Create picks the helper
    /// for the battle name, from the battle's start response where the battle has one.
    /// </summary>
    public abstract class BattleResourceIDHelper
    {
        public abstract IEnumerable<string> GetUnitIDs();

        public abstract IEnumerable<string> GetBGIDs();

        /// <summary>
        /// Every branch except the main battle uses a direct cast, so a response of the wrong type
        /// throws, and a null response fails on its first member access. The main battle falls back
        /// to the room helper instead.
        /// </summary>
        public static BattleResourceIDHelper Create(string battleName, FuncResBase startBattleRes = null)
        {
            switch (battleName)
            {
                case BattleNameConst.MainBattleName:
                    // The as cast yields null both when no response was given and when it has
                    // another type; either case takes the fallback.
                    var resField = startBattleRes as FieldStartBattle;
                    return resField != null
                        ? new MainBattleResourceIDHelper(resField.btlSpawn, resField.roomID, GameEnums.PartyType.Idle)
                        : new RoomTypeBattleResourceIDHelper(null, null, GameEnums.PartyType.Idle);
                case BattleNameConst.ArenaBattleName:
                    return new ArenaBattleResourceIDHelper();
                case BattleNameConst.TestBattleName:
                case BattleNameConst.PVPTestBattleName:
                    return new TestBattleResourceIDHelper();
                case BattleNameConst.ClashBattleName:
                    var resClash = (TDACStartClash)startBattleRes;
                    var gdRacClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resClash.racID);
                    return new ClashBattleResourceIDHelper(resClash.btlSpawn, gdRacClash.ClashRoom.id, GameEnums.PartyType.Clash);
                case BattleNameConst.AssaultBattleName:
                    var resAssault = (TDACStartAssault)startBattleRes;
                    var gdRacAssault = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resAssault.racID);
                    return new AssaultBattleResourceIDHelper(resAssault.btlSpawn, gdRacAssault.AssaultRoom.id, GameEnums.PartyType.Assault);
                case BattleNameConst.EclipseBattleName:
                    var resEclipse = (TDEclipseStart)startBattleRes;
                    var gdRoomEclipse = Contexts.GameData.Get<GameData.JsonObject.RoomEclipse>(resEclipse.eclipseGrade);
                    return new EclipseBattleResourceIDHelper(resEclipse.btlSpawn, gdRoomEclipse.Room.id_s, GameEnums.PartyType.Eclipse);
                case BattleNameConst.NightmareBattleName:
                    var resNightmare = (TDNightmareStart)startBattleRes;
                    // Stages are 1-based. With 5 rooms per group, stage 7 gives group index
                    // (7-1)/5 = 1 and room index (7-1)%5 = 1, which is the second room of the
                    // second group.
                    var roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
                    var gdNightmareGroup = Contexts.GameData.Get<GameData.JsonObject.NightmareSet>(Contexts.World.worldNightmareNightmare.Value.setID)
                        .Groups[(resNightmare.stage - 1) / roomCountPerGroup];
                    var gdNightmareRoom = gdNightmareGroup.Rooms[(resNightmare.stage - 1) % roomCountPerGroup];
                    return new NightmareBattleResourceIDHelper(resNightmare.btlSpawn, gdNightmareRoom.id, GameEnums.PartyType.Nightmare);
                case BattleNameConst.AbyssBattleName:
                    var resAbyss = (InfiDgnStartBattle)startBattleRes;
                    return new RoomTypeBattleResourceIDHelper(resAbyss.btlSpawn, resAbyss.roomID, GameEnums.PartyType.Abyss);
                case BattleNameConst.IncidentGoldBattleName:
                case BattleNameConst.IncidentCrystalBattleName:
                case BattleNameConst.IncidentEssenceBattleName:
                    var resIncident = (TDIncidentStartBattle)startBattleRes;
                    // Maps gold to IncidentDps and crystal to IncidentSlime; the essence name, the
                    // only other case label, gets IncidentDef.
                    var incidentPartyType = battleName == BattleNameConst.IncidentGoldBattleName ? GameEnums.PartyType.IncidentDps
                        : battleName == BattleNameConst.IncidentCrystalBattleName ? GameEnums.PartyType.IncidentSlime
                        : GameEnums.PartyType.IncidentDef;
                    return new RoomTypeBattleResourceIDHelper(resIncident.btlSpawn, resIncident.roomID, incidentPartyType);
                // Any name without a case, including names added later, quietly gets the
                // idle-party helper with no spawn.
                default:
                    // The idle battle and any other battle without a start response: the user's
                    // idle party on the current main-dungeon field.
                    return new RoomTypeBattleResourceIDHelper(null, null, GameEnums.PartyType.Idle);
            }
        }
    }

    /// <summary>
    /// A battle in a room: the user's party of the battle's party type plus every unit of the
    /// spawn, and the room's wave backgrounds (the current main-dungeon field's without a room).
    /// </summary>
    public class RoomTypeBattleResourceIDHelper : BattleResourceIDHelper
    {
        protected readonly BattleSpawn _battleSpawn;
        protected readonly string _roomID;
        protected readonly GameEnums.PartyType _partyType;

        public RoomTypeBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID, GameEnums.PartyType partyType)
        {
            _battleSpawn = battleSpawn;
            _roomID = roomID;
            _partyType = partyType;
        }

        /// <summary>
        /// Party units come first and spawn units after them; duplicates are removed only at the
        /// end.
        /// </summary>
        public override IEnumerable<string> GetUnitIDs()
        {
            var unitIDs = new List<string>();
            var userParty = Contexts.WorldInstService.GetUserParty(_partyType.ToString());
            if (userParty != null && userParty.hasWorldPartyUnitEids)
            {
                // Unit eids of 0 or below are skipped, so only eids greater than zero are resolved
                // through World.
                unitIDs.AddRange(userParty.worldPartyUnitEids.Value
                    .Where(eid => eid > 0)
                    .Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s));
            }

            if (_battleSpawn != null)
            {
                foreach (var waveSpawn in _battleSpawn.GetAllWaveSpawns())
                {
                    // Every wave of the spawn contributes its units; with a null spawn, only party
                    // units are returned.
                    unitIDs.AddRange(waveSpawn.GetAllUnitInfos().Select(unitInfo => unitInfo.UnitID));
                }
            }

            // Distinct is deferred over the finished list. For example, a unit that is both in the
            // party and in a wave is listed once.
            return unitIDs.Distinct();
        }

        public override IEnumerable<string> GetBGIDs()
        {
            // A null or empty room id takes the zone fallback below.
            if (!string.IsNullOrEmpty(_roomID))
            {
                var room = Contexts.GameData.Get<GameData.JsonObject.Room>(_roomID);
                // Uses the spawn-table entry that GetSelectForValue returns for 1, and gathers the
                // BG of every wave across all seasons, deduplicated.
                return room.ScaledSpawnTable.GetSelectForValue(1)
                    .WavesForAllSeasons
                    .Select(wave => wave.BG)
                    .Distinct();
            }

            // Without a room, the backgrounds are those of wave 1 of the zone the main dungeon
            // currently holds.
            var zone = Contexts.World.worldMainDungeonZone.Zone;
            return Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(zone, 1).arrBackgrounds.Distinct();
        }
    }
}
