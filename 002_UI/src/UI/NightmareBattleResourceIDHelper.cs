/*
 * Collects the distinct background IDs of every wave in a nightmare room's spawn table, picking
 * the table entry by a selector value read from the world context.
 */
using GameData.JsonObject;
using FF.Res;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    public class NightmareBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
    {
        public NightmareBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID, GameEnums.PartyType partyType) : base(battleSpawn, roomID, partyType)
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
