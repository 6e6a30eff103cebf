/*
 * Request entity naming a unit Eid and a party for a UI stat update; indexed by ID and destroyed
 * at cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Proxy
{
    [World, Cleanup(CleanupMode.DestroyEntity)]
    public class UpdateUIStatComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string ID;

        public int UnitEid;
        public string PartyID;
    }
}
