using System.Collections.Generic;
using System.Linq;

namespace FFInput {
    public partial class StoryFinishedSystem {
        /// <summary>
        /// Sets the party's members to the given units (empty places, eid 0 or below, are left
        /// out) through the world's party request.
        /// </summary>
        private static void CallPartySetUnits(WorldEntity partyEntity, List<int> unitEids) {
            var unitGuids = unitEids
                .Where(eid => eid > 0)
                .Select(eid => Contexts.World.GetEntityWithId(eid))
                .Where(unitE => unitE != null && unitE.hasWorldUnitGuid)
                .Select(unitE => unitE.worldUnitGuid.Value)
                .ToList();
            Contexts.World.CallPartySetUnits(partyEntity.worldPartyID.Value, unitGuids);
        }
    }
}
