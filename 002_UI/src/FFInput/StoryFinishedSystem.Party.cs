using System.Collections.Generic;
using System.Linq;

namespace FFInput {
    public partial class StoryFinishedSystem {
        /// <summary>
        /// Sends the party's new slot list through WorldContext.CallPartySetUnits ("party/setUnits"),
        /// which updates the party and reports it; empty slots (eid below 0) go as empty guids.
        /// </summary>
        static void CallPartySetUnits(WorldEntity partyEntity, List<int> unitEids) {
            var unitGuids = unitEids
                .Select(eid => eid >= 0 ? Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value : string.Empty)
                .ToList();
            Contexts.World.CallPartySetUnits(partyEntity.worldPartyID.Value, unitGuids);
        }
    }
}
