/*
 * Lists background IDs for a main dungeon battle. It looks up the field wave info for the world's
 * current zone and for each wave of the spawn.
 */
using FF.Res;
using System.Collections.Generic;
using Utilities;

namespace UI
{
    public class MainBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
    {
        public MainBattleResourceIDHelper(BattleSpawn battleSpawn, string roomID, GameEnums.PartyType partyType) : base(battleSpawn, roomID, partyType)
        {
        }

        public override IEnumerable<string> GetBGIDs()
        {
            List<string> bgs = new List<string>();
            int curZone = Contexts.World.worldMainDungeonZone.Zone;
            int waveCount = _battleSpawn.GetTotalWaveCount();
            var metaData = Contexts.Meta.GD;

            for (int i = 0; i < waveCount; i++)
            {
                // Waves are numbered from 1, so a spawn of 3 waves queries waves 1, 2 and 3.
                // Backgrounds are appended as they are, duplicates included.
                int curWave = i + 1;
                var fieldStage = metaData.GetFieldWaveInfoByZoneAndWave(curZone, curWave);
                bgs.AddRange(fieldStage.arrBackgrounds);
            }

            return bgs;
        }
    }
}
