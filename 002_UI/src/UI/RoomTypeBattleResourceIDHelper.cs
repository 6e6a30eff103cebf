using FF.Res;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    /// <summary>
    /// Resource IDs of a battle in a room: the user's party for the party type plus every unit the
    /// battle spawn brings, and the backgrounds of the room's spawn waves.
    /// </summary>
    public class RoomTypeBattleResourceIDHelper : BattleResourceIDHelper
    {
        protected BattleSpawn _battleSpawn;
        protected string _roomID;
        protected GameEnums.PartyType _partyType;

        public RoomTypeBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID, GameEnums.PartyType partyType)
        {
            _battleSpawn = battleSpawn;
            _roomID = roomID;
            _partyType = partyType;
        }

        public override IEnumerable<string> GetUnitIDs()
        {
            var unitIDs = GetPartyUnitIDs(_partyType.ToString());
            if (_battleSpawn != null)
            {
                unitIDs = unitIDs.Concat(_battleSpawn.GetAllWaveSpawns()
                    .SelectMany(waveSpawn => waveSpawn.Groups)
                    .SelectMany(group => group.Units));
            }

            return unitIDs.Distinct().ToList();
        }

        public override IEnumerable<string> GetBGIDs()
        {
            var room = Contexts.GameData.Get<GameData.JsonObject.Room>(_roomID);
            return room.ScaledSpawnTable.GetSelectForValue(1)
                .WavesForAllSeasons
                .Select(wave => wave.BG)
                .Distinct();
        }

        /// <summary>
        /// GD unit ids of the user's party; slots of 0 or below are empty.
        /// </summary>
        public static IEnumerable<string> GetPartyUnitIDs(string partyID)
        {
            var partyE = Contexts.WorldInstService.GetUserParty(partyID);
            if (partyE == null || partyE.hasWorldPartyUnitEids == false)
                return Enumerable.Empty<string>();

            return partyE.worldPartyUnitEids.Value
                .Where(eid => eid > 0)
                .Select(eid => Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
                .ToList();
        }
    }
}
