/*
 * Collects the distinct background IDs of every wave in a clash room's spawn table.
 */
using GameData.JsonObject;
using FF.Res;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    public class ClashBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
    {
        public ClashBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID, GameEnums.PartyType partyType) : base(battleSpawn, roomID, partyType)
        {
        }

        public override IEnumerable<string> GetBGIDs()
        {
            var room = Contexts.GameData.Get<GameData.JsonObject.Room>(_roomID);
            // Always reads the table entry for selector 1, independent of world state.
            int racSel = 1;
            var ids = room.ScaledSpawnTable.GetSelectForValue(racSel)
                .WavesForAllSeasons
                .Select(wave => { return wave.BG; })
                .ToList();

            return ids.Distinct();
        }
    }
}
