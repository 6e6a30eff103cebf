/*
 * Unique World component with the current Nightmare room data, raising an any-entity event when
 * replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Nightmare {
    [World, Unique, Event(EventTarget.Any)]
    public sealed class NightmareComponent : IComponent
    {
        public FF.Res.RoomMgr.Nightmare Value;
    }
}
