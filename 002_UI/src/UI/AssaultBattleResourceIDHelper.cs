/*
 * Collects the distinct background IDs of every wave in an assault room's spawn table, picking the
 * table entry by a selector value read from the world context.
 */
using FF.Res;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace UI
{
    public class AssaultBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
    {
        public AssaultBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID ,GameEnums.PartyType partyType) : base(battleSpawn, roomID, partyType)
        {
        }

        public override IEnumerable<string> GetBGIDs()
        {
            var room = Contexts.GameData.Get<GameData.JsonObject.Room>(_roomID);
            int racSel = Contexts.World.GetRacSelValForBG();
            var ids = room.ScaledSpawnTable.GetSelectForValue(racSel)
                .WavesForAllSeasons
                .Select(wave => { return wave.BG; })
                .ToList();

            // Duplicates are dropped only after all waves are listed.
            return ids.Distinct();
        }
    }
}
