/*
 * Incident room components: a room ID with a primary index for lookup, an add entry with an open
 * ID and count, and a record number, each raising any-entity events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Incident
{

    [World, Event(EventTarget.Any)]
    public sealed class IDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string RoomID;
    }

    [World, Event(EventTarget.Any)]
    public sealed class AddComponent : IComponent
    {
        public string OpenID;
        public int Count;
    }

    [World, Event(EventTarget.Any)]
    public sealed class RecordComponent : IComponent
    {
        public int Record;
    }

}
