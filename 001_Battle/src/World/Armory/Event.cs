/*
 * Entitas components in the World context for armory cold gear: a string ID indexed for lookup,
 * its ID object with gear data, and a count.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.Types;

namespace World.Armory
{

    [World, Event(EventTarget.Any)]
    public class ColdGearIDComponent : IComponent
    {
        /// <summary>
        /// Primary index: at most one entity per ID value.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }
    [World]
    public class ColdGearIDObjComponent : IComponent
    {
        public FF.Types.ColdGearID CGIDObj;
        public GameData.JsonObject.Gear GDGear;
    }

    [World, Event(EventTarget.Self)]
    public class ColdGearCountComponent : IComponent
    {
        public int Value;
    }
}
