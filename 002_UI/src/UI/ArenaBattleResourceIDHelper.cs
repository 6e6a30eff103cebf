/*
 * Supplies the unit and background IDs to load for an arena battle. Units come from both arena
 * parties, and backgrounds come from every RoomStage in the game data.
 */
using FF.Res;
using GameData.JsonObject;
using Utilities;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    public class ArenaBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
    {
        public ArenaBattleResourceIDHelper() : base(null, null, GameEnums.PartyType.Arena)
        {

        }

        public override IEnumerable<string> GetUnitIDs()
        {
            // Eids of zero or less are skipped. Each remaining eid is resolved through the world
            // context to its unit string ID.
            List<string> playerParts = Contexts.WorldInstService.GetUserParty("Arena").worldPartyUnitEids.Value
                .Where(eid => eid > 0)
                .Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
                .Distinct()
                .ToList();

            List<string> enemyParts = Contexts.WorldInstService.GetEnemyParty("Arena").worldPartyUnitEids.Value
               .Where(eid => eid > 0)
               .Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
               .Distinct()
               .ToList();

            // combined is the player list itself, extended in place. Duplicates are removed per
            // side only, so a unit in both parties is listed twice.
            List<string> combined = playerParts;
			combined.AddRange(enemyParts);

			return combined;
        }

        public override IEnumerable<string> GetBGIDs()
        {
            return Contexts.Meta.GD.GetList<RoomStage>()
                .Select(item => item.bgs)
                .Distinct();
        }
    }
}
