using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Proxy {
    /// <summary>Particular entity for data processing that does not merit a new world.</summary>
    [World, Event(EventTarget.Any, EventType.Added, -1), Cleanup(CleanupMode.DestroyEntity)]
    public class ServerResp : IComponent {
        /// <summary>
        /// Added-only event at priority -1; the entity is destroyed at cleanup, so handlers must
        /// not keep it.
        /// </summary>
        public string ApiCmd;
        public FF.FuncResBase Resp;
    }
}
