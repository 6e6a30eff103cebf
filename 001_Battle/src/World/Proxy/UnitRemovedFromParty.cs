/*
 * Carries a party ID and an EidList of units removed from that party.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;

namespace World.Proxy
{

    [World]
    public class UnitRemovedFromParty : IComponent {
        public string PartyID;
        public List<int> EidList;
    }
}
